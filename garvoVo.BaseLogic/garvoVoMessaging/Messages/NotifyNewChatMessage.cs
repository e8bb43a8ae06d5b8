using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyNewChatMessage : garvoVoMessageBase
    {
        public NotifyNewChatMessage()
        {
            MessageType = typeof(NotifyNewChatMessage).ToString();
        }

        public ChatParticipant Sender { get; set; }

        public ChatParticipant Receiver { get; set; }

        public string ChatMessage { get; set; }
    }
}
