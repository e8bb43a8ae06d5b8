/*
 * Fetches the profile's game statistics from the server by ID. It writes won, lost and played
 * counts for normal and friendly matches plus the ELO score into text fields, and passes the
 * result to the shared statistics manager.
 */
using Assets._GarvoVoLibs.Net;
using garvoVo.BaseLogic;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Statistics;
using garvoVo.Logic.ABV.Model;

public class ABVProfileManager : ProfileManagerBase
{
    protected override void LoadStatistics()
    {
        // The manager is cleared before the request so figures from an earlier profile are not
        // kept while it loads.
        StatisticsManager<Statistics>.Instance.Clear();
        MessageManager.GameHub.Statistics(new garvoVo.BaseLogic.garvoVoMessaging.Signals.GuidSignal(ID))
            .Done((signal) =>
            {
                GamesLostText.text = signal.GameStatistics.LostMatches.ToString();
                GamesPlayedText.text = signal.GameStatistics.PlayedMatches.ToString();
                GamesWonText.text = signal.GameStatistics.WonMatches.ToString();
                FriendlyGamesLostText.text = signal.GameStatistics.LostFriendlyMatches.ToString();
                FriendlyGamesPlayedText.text = signal.GameStatistics.PlayedFriendlyMatches.ToString();
                FriendlyGamesWonText.text = signal.GameStatistics.WonFriendlyMatches.ToString();
                ELOText.text = signal.GameStatistics.CurrentELOScore.ToString();
                StatisticsManager<Statistics>.Instance.Init((Statistics)signal.GameStatistics);
            })
            .Fail((reply) =>
            {
                // On failure an error blocker appears; its Ok button both hides the blocker and
                // calls ProfileClicked.
                LoadingBlockerManager.Instance.ShowBlock("An error occured", "Ok", () =>
                {
                    LoadingBlockerManager.Instance.HideBlock();
                    ProfileClicked();
                }, 0, false);
            });
    }
}
