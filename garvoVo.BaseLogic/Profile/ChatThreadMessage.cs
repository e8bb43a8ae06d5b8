using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.Profile
{
    [Serializable]
    public class ChatThreadMessage
    {
        public ChatThreadMessage()
        {
            TimeUTC = DateTime.UtcNow;
        }

        public Guid Sender { get; set; }

        public string ChatThreadId { get; set; }

        public string Message { get; set; }

        public DateTime TimeUTC { get; set; }

        // set when the message carries a notification, e.g. a game invite
        public garvoVoMessageBase Notification { get; set; }
    }
}
