using System;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.MatchMaking
{
    [Serializable]
    public class MatchmakingCanceledStreamMessage : garvoVoMessageBase
    {
        public MatchmakingCanceledStreamMessage()
        {
            MessageType = typeof(MatchmakingCanceledStreamMessage).ToString();
        }
    }
}
