using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyCustomTwoplayerGameAnswerStremMessage : garvoVoMessageBase
    {
        public NotifyCustomTwoplayerGameAnswerStremMessage()
        {
            MessageType = typeof(NotifyCustomTwoplayerGameAnswerStremMessage).ToString();
        }

        public bool Answer { get; set; }
    }
}
