using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyAchievementUnlocked : garvoVoMessageBase
    {
        public NotifyAchievementUnlocked()
        {
            MessageType = typeof(NotifyAchievementUnlocked).ToString();
        }

        public Guid UserId { get; set; }

        public string AchievementType { get; set; }
    }
}
