using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;

namespace garvoVo.Logic.ABV.Model
{
    [Serializable]
    public class Statistics : IGameStatistics
    {
        public Statistics()
        {
            RessourceCollected = new Dictionary<RessourceType, int>();
            AnimalGathered = new Dictionary<AnimalType, int>();
            foreach (RessourceType type in Enum.GetValues(typeof(RessourceType)))
            {
                RessourceCollected[type] = 0;
            }
            foreach (AnimalType type in Enum.GetValues(typeof(AnimalType)))
            {
                AnimalGathered[type] = 0;
            }
        }

        public int PlayedMatches { get; set; }
        public int WonMatches { get; set; }
        public int LostMatches { get; set; }
        public int HighestELOScore { get; set; }
        public int CurrentELOScore { get; set; }
        public int PlayedFriendlyMatches { get; set; }
        public int WonFriendlyMatches { get; set; }
        public int LostFriendlyMatches { get; set; }

        public Dictionary<RessourceType, int> RessourceCollected { get; set; }

        public Dictionary<AnimalType, int> AnimalGathered { get; set; }
    }
}
