using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyClientLoadedAGameMessage : garvoVoMessageBase
    {
        public NotifyClientLoadedAGameMessage()
        {
            MessageType = typeof(NotifyClientLoadedAGameMessage).ToString();
        }

        public Guid SessionId { get; set; }
    }
}
