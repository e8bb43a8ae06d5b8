using System;
using garvoVo.BaseLogic.Profile;
using garvoVo.Logic.ABV.Model;

public class ABVMatchMakingManager : MatchMakingManagerBase<Game, Player, Statistics>
{
    public override void InvitePlayerForGame(string playerid)
    {
        MenuScreenManagerBase<Game, Player, Statistics>.Instance.StartCustomGame(new[]
        {
            new MenuPlayer(),
            new MenuPlayer { FriendInfo = new FriendInfo { garvoVoAccountID = new Guid(playerid) } }
        });
    }
}
