using System;
using garvoVo.BaseLogic.Profile;

namespace garvoVo.Logic.Base.garvoVoMessaging
{
    [Serializable]
    public class NotifyFriendRequest : garvoVoMessageBase
    {
        public NotifyFriendRequest()
        {
            MessageType = typeof(NotifyFriendRequest).ToString();
        }

        public FriendInfo FriendInfo { get; set; }
    }
}
