using System;
using garvoVo.Logic.ABV.Model;

public class ABVChatWindowManager : ChatWindowManagerBase<Game, Player, Statistics>
{
    protected override int PlayerIndex(Guid accountId)
    {
        var game = GameHolderBase<Game, Player, Statistics>.Instance.GetCurrentGameData().Data;
        return game.Players[game.PlayerOneID].Id == accountId ? game.PlayerOneID : game.PlayerTwoID;
    }
}
