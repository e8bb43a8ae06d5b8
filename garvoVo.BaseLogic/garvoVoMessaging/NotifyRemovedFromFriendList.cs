using System;
using garvoVo.BaseLogic.Profile;

namespace garvoVo.Logic.Base.garvoVoMessaging
{
    [Serializable]
    public class NotifyRemovedFromFriendList : garvoVoMessageBase
    {
        public NotifyRemovedFromFriendList()
        {
            MessageType = typeof(NotifyRemovedFromFriendList).ToString();
        }

        public FriendInfo FriendInfo { get; set; }
    }
}
