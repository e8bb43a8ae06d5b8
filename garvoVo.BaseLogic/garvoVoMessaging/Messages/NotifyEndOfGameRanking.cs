using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.Mechanics.ELO_Rating;
using garvoVo.Logic.Base.garvoVoMessaging;

namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    [Serializable]
    public class NotifyEndOfGameRanking : garvoVoMessageBase
    {
        public NotifyEndOfGameRanking()
        {
            MessageType = typeof(NotifyEndOfGameRanking).ToString();
        }

        public List<ELOMatchResult> EloRanks { get; set; }
    }
}
