using garvoVo.BaseLogic.Profile;

namespace garvoVo.BaseLogic.garvoVoMessaging.Signals.Chat
{
    public class ChatInGameSignal : garvoVoBaseSignal<ChatInGameSignal>
    {
        public ChatInGameSignal()
        {
        }

        public ChatThreadMessage ChatThreadMessage { get; set; }
    }
}
