using System;
using System.Collections.Generic;

namespace garvoVo.BaseLogic.Profile
{
    [Serializable]
    public class ChatThread
    {
        public ChatThread()
        {
            ChatMessages = new List<ChatThreadMessage>();
        }

        public List<ChatThreadMessage> ChatMessages { get; set; }
    }
}
