using System;
using System.Collections.Generic;

namespace garvoVo.BaseLogic.Profile
{
    [Serializable]
    public class GamesInfo
    {
        public GamesInfo()
        {
            LastOnlineSpecificGameUTC = new Dictionary<string, DateTime>();
        }

        public DateTime LastOnlineGlobalUTC { get; set; }

        // key: game prefix
        public Dictionary<string, DateTime> LastOnlineSpecificGameUTC { get; set; }
    }
}
