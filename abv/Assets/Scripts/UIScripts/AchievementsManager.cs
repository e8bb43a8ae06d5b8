using System;
using Assets.Scripts.UIScripts;
using I2.Loc;

public class AchievementsManager : zfMonoBehaviourSingleton<AchievementsManager>
{
    private void Start()
    {
        ReportBugManager.Instance.AchievementTestAction = () =>
            UnlockAchievement(AccountInformationHolder.Instance.Id, AchievementsDisplayManager.Instance.AchievementIconsList[0].Name, false);
    }

    public void UnlockAchievement(Guid userId, string achievementType, bool silent)
    {
        AchievementsDisplayManager.Instance.SetAchievementIcon(true, achievementType);
        if (!silent)
        {
            NotificationsManager.Instance.NewNotification(string.Format(ScriptLocalization.Get("NotificationAchievement"), ScriptLocalization.Get(achievementType)));
        }
    }
}
