using System;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class ChatParticipant
    {
        // an account, or a game for in-game chat
        public Guid Id { get; set; }

        public string DisplayName { get; set; }
    }
}
