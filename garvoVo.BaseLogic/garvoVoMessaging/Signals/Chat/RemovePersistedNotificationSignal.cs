using System;

namespace garvoVo.BaseLogic.garvoVoMessaging.Signals.Chat
{
    public class RemovePersistedNotificationSignal : garvoVoBaseSignal<RemovePersistedNotificationSignal>
    {
        public RemovePersistedNotificationSignal()
        {
        }

        public RemovePersistedNotificationSignal(Guid messageId, Guid creatorId)
        {
            MessageId = messageId;
            CreatorId = creatorId;
        }

        public Guid MessageId { get; set; }

        public Guid CreatorId { get; set; }
    }
}
