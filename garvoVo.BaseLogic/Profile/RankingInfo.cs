using System;

namespace garvoVo.BaseLogic.Profile
{
    [Serializable]
    public class RankingInfo
    {
        // e.g. "Rank3"
        public string MyRankName { get; set; }
    }
}
