using System;

namespace garvoVo.Logic.Base.garvoVoMessaging
{
    [Serializable]
    public abstract class garvoVoMessageBase
    {
        public virtual Guid GameId { get; set; }

        public virtual Guid MessageID { get; set; }

        public virtual string MessageType { get; set; }

        public string GamePrefix { get; set; }

        public virtual string MessageAsText()
        {
            return MessageType;
        }
    }
}
