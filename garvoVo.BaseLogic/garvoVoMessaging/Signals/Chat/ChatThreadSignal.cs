using garvoVo.BaseLogic.Profile;

namespace garvoVo.BaseLogic.garvoVoMessaging.Signals.Chat
{
    public class ChatThreadSignal : garvoVoBaseSignal<ChatThreadSignal>
    {
        public ChatThreadSignal()
        {
        }

        public ChatThread ChatThread { get; set; }
    }
}
