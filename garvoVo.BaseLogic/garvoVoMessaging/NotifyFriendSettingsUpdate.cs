using System;
using garvoVo.BaseLogic.Profile;

namespace garvoVo.Logic.Base.garvoVoMessaging
{
    [Serializable]
    public class NotifyFriendSettingsUpdate : garvoVoMessageBase
    {
        public NotifyFriendSettingsUpdate()
        {
            MessageType = typeof(NotifyFriendSettingsUpdate).ToString();
        }

        public FriendInfo FriendInfo { get; set; }
    }
}
