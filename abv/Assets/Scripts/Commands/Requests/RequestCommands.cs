using System;
using _GarvoVoSharedScripts.Helpers;
using Assets.Scripts.GameScreen;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Games;
using garvoVo.Logic.ABV.Model;
using Promises;

namespace Assets.Scripts.Commands.Requests
{
    public class RequestBackToMenuCommand : ICommand
    {
        private readonly bool toRunningGames;

        public RequestBackToMenuCommand(bool toRunningGames)
        {
            this.toRunningGames = toRunningGames;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            MainGameScreenManager._.EndGame(toRunningGames);
            def.Resolve();
            return def.Promise();
        }
    }

    public class RequestChangeGameCommand : ICommand
    {
        private readonly Guid gameId;

        public RequestChangeGameCommand(Guid chosenGameGuid)
        {
            gameId = chosenGameGuid;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            MessageManager.GameHub.Game(new GameSignal { GameId = gameId }).Done(reply =>
            {
                MainGameScreenManager._.ShowGame(reply.Game).Done(() =>
                {
                    MainGameScreenManager._.SkipAnimations = false;
                    def.Resolve();
                });
            }).Fail(reply =>
            {
                MainGameScreenManager._.SkipAnimations = false;
                LoadingBlockerManager._.HideBlock();
                def.Reject(reply);
            });
            return def.Promise();
        }
    }

    public class RequestSurrenderCommand : ICommand
    {
        private readonly Guid surrenderId, gameId;

        public RequestSurrenderCommand(Guid surrenderId, Guid gameId)
        {
            this.surrenderId = surrenderId;
            this.gameId = gameId;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            MessageManager.GameHub.Surrender(new GuidSignal(surrenderId) { GameId = gameId }).Done(() =>
            {
                if (GameHolder._.CurrentGameGuid == gameId)
                    MainGameScreenManager._.EndGame(true);
                else
                    MenuScreenManagerBase<Game, Player, Statistics>.Instance.UpdateGame(gameId);
                NetHelpers.CheckForOpenGamesWhereItIsMyTurn();
                def.Resolve();
            }).Fail(reply => def.Reject(reply));
            return def.Promise();
        }
    }
}
