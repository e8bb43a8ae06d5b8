using System;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.Logic.ABV.Model;
using I2.Loc;
using Newtonsoft.Json;
using Promises;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.GameScreen
{
    public class MainGameScreenManager : zfMonoBehaviourSingleton<MainGameScreenManager>
    {
        public Text PlayerOneName, PlayerTwoName, RoundText;
        public RawImage PlayerOneImage, PlayerTwoImage;
        public bool SkipAnimations;

        public Promise ShowGame(Game game)
        {
            GameHolder._.Games[game.Id] = new GameData<Game, Player, Statistics> { Data = game };
            GameHolder._.CurrentGameGuid = game.Id;
            LPManager.Instance.CurrentGameID = game.Id;
            return ShowGame();
        }

        public Promise ShowGame()
        {
            Game game = GameHolder._.GetCurrentGameData().Data;
            Player one = game.Players[game.PlayerOneID], two = game.Players[game.PlayerTwoID];
            PlayerOneName.text = one.Name;
            PlayerTwoName.text = two.Name;
            ProfileManagerBase.GetProfileImage(one.ImageUrl ?? "abv_std").Done(texture => PlayerOneImage.texture = texture);
            ProfileManagerBase.GetProfileImage(two.ImageUrl ?? "abv_std").Done(texture => PlayerTwoImage.texture = texture);
            RoundText.text = ScriptLocalization.Get("Turn") + " " + (game.CurrentRound + 1);
            Guid me = AccountInformationHolder.Instance.Id;
            int index = two.Id == me ? game.PlayerTwoID : game.PlayerOneID;
            GameChatManager._.Clear();
            GameChatManager._.Setup(game.Players[index].Name, game.Id, index, game.MetaGameInfos.GameType == GameType.Player, me);
            GoToNextGameManager._.UpdateData();
            LoadingBlockerManager._.HideBlock();
            var def = new Deferred();
            zfTransitionQueueManager.Instance.Play("EnterGame", () => def.Resolve());
            return def.Promise();
        }

        public void EndGame(bool toRunning)
        {
            SaveLocalGame();
            Guid gameid = GameHolder._.CurrentGameGuid;
            GameHolder._.CurrentGameGuid = Guid.Empty;
            LPManager.Instance.CurrentGameID = Guid.Empty;
            SkipAnimations = false;
            ReplayManager._.ToggleControls(false);
            zfTransitionQueueManager.Instance.Play("ExitGame", () =>
            {
                LoadingBlockerManager._.HideBlock();
                var menu = MenuScreenManagerBase<Game, Player, Statistics>.Instance;
                menu.FullyLoaded(!toRunning);
                if (toRunning)
                    menu.RunningClicked(gameid);
            });
        }

        public void SaveLocalGame()
        {
            var data = GameHolder._.GetCurrentGameData();
            if (data != null && data.Data.MetaGameInfos.GameType != GameType.Player)
                PlayerPrefs.SetString("LocalGame", JsonConvert.SerializeObject(data.Data));
        }
    }
}
