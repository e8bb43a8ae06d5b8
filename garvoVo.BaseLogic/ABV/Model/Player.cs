using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;

namespace garvoVo.Logic.ABV.Model
{
    [Serializable]
    public class Player : IBasePlayer<Player, Statistics>
    {
        public Player()
        {
            Farm = new Farm();
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string ImageUrl { get; set; }

        public Farm Farm { get; set; }
    }

    [Serializable]
    public class Farm
    {
        public Farm()
        {
            PlacedAnimals = new Dictionary<AnimalType, int>();
            foreach (AnimalType type in Enum.GetValues(typeof(AnimalType)))
            {
                PlacedAnimals[type] = 0;
            }
        }

        public Dictionary<AnimalType, int> PlacedAnimals { get; set; }
    }
}
