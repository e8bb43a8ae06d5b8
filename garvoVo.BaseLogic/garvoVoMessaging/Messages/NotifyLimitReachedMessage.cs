using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyLimitReachedMessage : garvoVoMessageBase
    {
        public NotifyLimitReachedMessage()
        {
            MessageType = typeof(NotifyLimitReachedMessage).ToString();
        }

        public LimitCodes ErrorCode { get; set; }

        public int Limit { get; set; }
    }
}
