using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.MatchMaking
{
    [Serializable]
    public class StartGameStreamMessage : garvoVoMessageBase
    {
        public StartGameStreamMessage()
        {
            MessageType = typeof(StartGameStreamMessage).ToString();
        }
    }
}
