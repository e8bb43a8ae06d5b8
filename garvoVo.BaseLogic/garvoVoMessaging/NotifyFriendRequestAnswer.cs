using System;
using garvoVo.BaseLogic.Profile;

namespace garvoVo.Logic.Base.garvoVoMessaging
{
    [Serializable]
    public class NotifyFriendRequestAnswer : garvoVoMessageBase
    {
        public NotifyFriendRequestAnswer()
        {
            MessageType = typeof(NotifyFriendRequestAnswer).ToString();
        }

        public FriendInfo FriendInfo { get; set; }
    }
}
