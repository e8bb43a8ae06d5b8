using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;

namespace garvoVo.Logic.ABV.Model
{
    [Serializable]
    public class Game : IBaseGame<Game, Player, Statistics>
    {
        public Game()
        {
            MetaGameInfos = new MetaGameInfos();
            Players = new Dictionary<int, Player>();
            AllBuildings = new Dictionary<BuildingType, int>();
            PlayerTwoID = 1;
        }

        public Guid Id { get; set; }

        public MetaGameInfos MetaGameInfos { get; set; }

        public Guid CurrentPlayer { get; set; }

        public Dictionary<int, Player> Players { get; set; }

        public int PlayerOneID { get; set; }

        public int PlayerTwoID { get; set; }

        // -1 while the game has not started
        public int CurrentRound { get; set; }

        // the first seven are the standard buildings, the rest come from expansions
        public Dictionary<BuildingType, int> AllBuildings { get; set; }

        public Guid GetId()
        {
            return Id;
        }
    }

    [Serializable]
    public class MetaGameInfos
    {
        public GameType GameType { get; set; }

        public bool GameEnded { get; set; }

        public int TurnTimeInMinutes { get; set; }

        public DateTime LastTurnUTC { get; set; }
    }
}
