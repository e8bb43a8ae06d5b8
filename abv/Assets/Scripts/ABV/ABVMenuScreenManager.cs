using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.Logic.ABV.Model;

public class ABVMenuScreenManager : MenuScreenManagerBase<Game, Player, Statistics>
{
    public List<string> SelectedBuildings = new List<string>();

    protected override void AdditionalSetup()
    {
    }

    protected override IAdditionalGameData CreateAdditionalGameData()
    {
        return new ABVAdditionalGameData { SelectedBuildings = new List<string>(SelectedBuildings) };
    }
}
