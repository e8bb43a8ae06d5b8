using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyServerException : garvoVoMessageBase
    {
        public NotifyServerException()
        {
            MessageType = typeof(NotifyServerException).ToString();
        }

        public string ErrorMessage { get; set; }
    }
}
