using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyEndGameBecauseOfTimeOutStreamMessage : garvoVoMessageBase
    {
        public NotifyEndGameBecauseOfTimeOutStreamMessage()
        {
            MessageType = typeof(NotifyEndGameBecauseOfTimeOutStreamMessage).ToString();
        }

        public int WinnerId { get; set; }
    }
}
