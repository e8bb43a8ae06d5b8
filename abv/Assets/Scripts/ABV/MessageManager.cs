using System;
using _GarvoVoSharedScripts.MessageManagerNamespace;
using Assets._GarvoVoLibs.Net.SignalRHubs;
using Assets.Scripts.ABVHubs;
using Assets.Scripts.GameScreen;
using garvoVo.Logic.ABV.Model;
using I2.Loc;

public class MessageManager : ClientMessageManagerBase<Game, Player, Statistics, MessageManager>
{
    public static ABVGameHub GameHub = new ABVGameHub();

    protected override void SetSpecificGameReferences()
    {
    }

    protected override void RegisterListeners()
    {
    }

    public override void DisplayEndGameBecauseOfDueTime(int winnerid, Guid gameid, bool priority)
    {
        GameHolder._.Games[gameid].Data.MetaGameInfos.GameEnded = true;
        GameOverlaysManager._.DoEndGameAnimation().Done(() =>
            LoadingBlockerManager._.ShowBlock(ScriptLocalization.Get("NotificationsTimeout"), ScriptLocalization.Get("ok"), () => MainGameScreenManager._.EndGame(true)));
    }

    public override IGameHubBase GetGameHub()
    {
        return GameHub;
    }
}
