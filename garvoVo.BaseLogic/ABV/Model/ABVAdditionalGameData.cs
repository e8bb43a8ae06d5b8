using System;
using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;

namespace garvoVo.Logic.ABV.Model
{
    [Serializable]
    public class ABVAdditionalGameData : IAdditionalGameData
    {
        public ABVAdditionalGameData()
        {
            SelectedBuildings = new List<string>();
        }

        // names of BuildingType values chosen from the expansions
        public List<string> SelectedBuildings { get; set; }
    }
}
