using System;
using System.Collections.Generic;
using Assets.Scripts.GameScreen;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.Mechanics.ELO_Rating;
using garvoVo.Logic.ABV.Model;
using I2.Loc;
using Promises;

namespace Assets.Scripts.Commands.Display
{
    public class DisplaySurrenderCommand : ICommand
    {
        private readonly Guid gameId;

        public DisplaySurrenderCommand(Guid surrenderId, Guid gameId)
        {
            this.gameId = gameId;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            GameHolder._.Games[gameId].Data.MetaGameInfos.GameEnded = true;
            GameOverlaysManager._.DoEndGameAnimation().Done(() =>
            {
                LoadingBlockerManager._.ShowBlock(ScriptLocalization.Get("NotificationSurrender"), ScriptLocalization.Get("ok"), () => MainGameScreenManager._.EndGame(true));
                def.Resolve();
            });
            return def.Promise();
        }
    }

    public class DisplayEndOfGameRankingCommand : ICommand
    {
        private readonly List<ELOMatchResult> eloRanks;

        public DisplayEndOfGameRankingCommand(List<ELOMatchResult> eloRanks, Guid gameId)
        {
            this.eloRanks = eloRanks;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            string text = ScriptLocalization.Get("NotificationRanking");
            ELOMatchResult mine = eloRanks.Find(result => result.AccountId == AccountInformationHolder.Instance.Id);
            if (mine != null)
                text += " ELO: " + mine.RankingPoints;
            LoadingBlockerManager._.ShowBlock(text, ScriptLocalization.Get("ok"), () => MainGameScreenManager._.EndGame(true));
            def.Resolve();
            return def.Promise();
        }
    }

    public class DisplayStartGameCommand : ICommand
    {
        private readonly Game game = new Game();

        public DisplayStartGameCommand(bool local, GameType gameType, Guid[] aiplayers, TwoPlayerGameParameters tpgp, Guid[] localplayers, Guid gameid, int turntimeminutes, IAdditionalGameData additionalGameData)
        {
            game.Id = gameid;
            game.CurrentPlayer = tpgp.Id1;
            game.MetaGameInfos.GameType = gameType;
            game.MetaGameInfos.TurnTimeInMinutes = turntimeminutes;
            game.MetaGameInfos.LastTurnUTC = DateTime.UtcNow;
            game.Players[game.PlayerOneID] = new Player { Id = tpgp.Id1, Name = tpgp.Name1, ImageUrl = tpgp.Pic1 ?? "abv_std" };
            game.Players[game.PlayerTwoID] = new Player { Id = tpgp.Id2, Name = tpgp.Name2, ImageUrl = tpgp.Pic2 ?? "abv_std" };
            for (int i = 0; i < 7; i++)
                game.AllBuildings[(BuildingType)i] = 0;
            var data = additionalGameData as ABVAdditionalGameData;
            if (data != null)
                foreach (string building in data.SelectedBuildings)
                    game.AllBuildings[(BuildingType)Enum.Parse(typeof(BuildingType), building)] = 0;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            MainGameScreenManager._.ShowGame(game).Done(() =>
            {
                Player one = game.Players[game.PlayerOneID], two = game.Players[game.PlayerTwoID];
                if (MainGameScreenManager._.SkipAnimations)
                    def.Resolve();
                else
                    GameOverlaysManager._.DoStartAnimation(one.Name, two.Name, one.ImageUrl, two.ImageUrl).Done(() => def.Resolve());
            });
            return def.Promise();
        }
    }

    public class DisplayReadyToPlayCommand : ICommand
    {
        private readonly Guid gameId;

        public DisplayReadyToPlayCommand(Guid gameId)
        {
            this.gameId = gameId;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            MainGameScreenManager screen = MainGameScreenManager._;
            if (screen.SkipAnimations || GameHolder._.CurrentGameGuid != gameId)
            {
                def.Resolve();
                return def.Promise();
            }
            Game game = GameHolder._.Games[gameId].Data;
            bool first = game.CurrentPlayer == game.Players[game.PlayerOneID].Id;
            GameOverlaysManager._.DoTurnAnimation(game.Players[first ? game.PlayerOneID : game.PlayerTwoID].Name, (first ? screen.PlayerOneImage : screen.PlayerTwoImage).texture)
                .Done(() => def.Resolve());
            return def.Promise();
        }
    }

    public class DisplayReloadGameCommand : ICommand
    {
        private readonly Game game;

        public DisplayReloadGameCommand(IBaseGameBase game, bool local)
        {
            this.game = (Game)game;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            MainGameScreenManager._.ShowGame(game).Done(() => def.Resolve());
            return def.Promise();
        }
    }

    public class DisplayReplayGameCommand : ICommand
    {
        public DisplayReplayGameCommand(GameReplayData data)
        {
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            ReplayManager replay = ReplayManager._;
            replay.TurnStepIndex = 0;
            replay.ActionIndex = 0;
            replay.Playing = true;
            replay.ToggleControls(true);
            def.Resolve();
            return def.Promise();
        }
    }

    public class DisplayUnlockReloadCommand : ICommand
    {
        private readonly Action displayAction;
        private readonly DateTime timeleft;

        public DisplayUnlockReloadCommand(Action displayAction, DateTime timeleft)
        {
            this.displayAction = displayAction;
            this.timeleft = timeleft;
        }

        public Promise<object> Execute()
        {
            var def = new Deferred();
            Run.After((float)Math.Max(0, (timeleft - DateTime.UtcNow).TotalSeconds), () =>
            {
                displayAction();
                def.Resolve();
            });
            return def.Promise();
        }
    }
}
