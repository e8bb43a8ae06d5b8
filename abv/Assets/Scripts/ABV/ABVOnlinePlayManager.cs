/*
 * Loads and refreshes the player's online games. UpdateGame fetches one game from the server and
 * stores it in the shared game holder. MyGamesAPICall logs in, fetches the user's games and
 * notifications thread, and merges the games into allgames. It then hands games, duo games and
 * matching notifications to the Fill coroutine along with the id to focus. AddGame registers a
 * game in the holder and creates at most one running-game card for it, and RefitGame is the
 * per-game hook run before a game is stored.
 */
using Assets._GarvoVoLibs.Net;
using Assets.Scripts.ABVHubs;
using garvoVo.BaseLogic;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.garvoVoMessaging;
using garvoVo.BaseLogic.Profile;
using garvoVo.Logic.ABV.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ABVOnlinePlayManager : OnlinePlayManagerBase<Game, Player, Statistics>
{
    public override void UpdateGame(Guid gameid)
    {
        // Only games already in the holder are refreshed; an unknown id is logged and no request
        // is sent.
        if (!GameHolderBase<Game, Player, Statistics>.Instance.Games.ContainsKey(gameid))
        {
            _GarvoVoLibs.Db.LogError("OnlinePlayManagerBase::UpdateGame with GameId that is not in gameslist.");
            return;
        }
        MessageManager.GameHub.Game(new garvoVo.BaseLogic.garvoVoMessaging.Signals.Games.GameSignal { GameId = gameid })
            .Done((reply) => 
            {
                // The check repeats inside the callback because the game can leave the holder
                // while the request is in flight; without it the indexer below would throw.
                if (!GameHolderBase<Game, Player, Statistics>.Instance.Games.ContainsKey(gameid))
                {
                    _GarvoVoLibs.Db.Log("OnlinePlayManagerBase::UpdateGame::MessageManager.GameHub.Game::Done with GameId that is not in gameslist: " + gameid);
                    return;
                }
                RefitGame(reply.Game);
                GameHolderBase<Game, Player, Statistics>.Instance.Games[gameid].Data = reply.Game;
                base.UpdateGame(gameid);
                // The next-game manager is refreshed only when some game is currently open,
                // signalled by a non-empty CurrentGameGuid.
                if (GameHolder.Instance.CurrentGameGuid != Guid.Empty)
                {
                    GoToNextGameManager.Instance.UpdateData();
                }
            });
    }

    public override void MyGamesAPICall(Guid focusid)
    {
        garvoVoIdentityManager.Instance.RegisterOrLogin()
            .Done(() =>
            {
                // The blocker stays up while the list loads; its Cancel button restarts the whole
                // app.
                LoadingBlockerManager.Instance.ShowBlock(I2.Loc.LocalizationManager.GetTermTranslation("Loading running games"), I2.Loc.LocalizationManager.GetTermTranslation("Cancel"), () =>
                {
                    MessageManager._.RestartApp();
                }, 7f, false);
                MessageManager.GameHub.MyGames(new garvoVo.BaseLogic.garvoVoMessaging.Signals.EmptySignal())
                    .Done((mygamessignal) =>
                    {
                        Net.Social.RequestNotificationsThreadForUser(new garvoVo.BaseLogic.garvoVoMessaging.Signals.StringSignal(garvoVoIdentityManager._.GamePrefix))
                        .Done((chatThreadSignal) =>
                        {
                            // Server time is kept in UTC, and the local account id comes from this
                            // reply; AddGame compares player ids against that value.
                            ServerTimeHolder.Instance.Time = mygamessignal.ServerTime.ToUniversalTime();
                            AccountInformationHolder.Instance.Id = mygamessignal.UserId;
                            //Order matters. If-true goes first => Turn-Based-Games
                            Guid tempid = garvoVoIdentityManager._.garvoVoId;
                            List<Game> unarchivedendedgames = mygamessignal.UnarchivedEndedGames;
                            // Ended games are dropped here, so the only ended games that get shown
                            // come from UnarchivedEndedGames.
                            List<Game> turnbasedgames = mygamessignal.Games.Where((game) => !game.MetaGameInfos.GameEnded).OrderByDescending((game) => game.CurrentPlayer == tempid).ToList();
                            // A null list from the server is replaced by an empty one so the
                            // Concat below still works.
                            if(unarchivedendedgames == null)
                            {
                                unarchivedendedgames = new List<Game>();
                            }
                            List<Game> duoGames = new List<Game>();
                            // Duo games are collected from allgames as it stands before this
                            // reply's games are written into it below.
                            foreach(var aktGame in allgames.Values)
                            {
                                if(aktGame.MetaGameInfos.GameType == GameType.DUO)
                                {
                                    duoGames.Add(aktGame);
                                }
                            }
                            // Unarchived ended games come first; an Id appearing twice overwrites
                            // its allgames entry, and the later one wins.
                            List<Game> games = new List<Game>(unarchivedendedgames.Concat(turnbasedgames));
                            foreach (var game in games)
                            {
                                RefitGame(game);
                                allgames[game.Id] = game;
                            }
                            List<NotifyCustomTwoPlayerGameCreated> notifications = new List<NotifyCustomTwoPlayerGameCreated>();
                            foreach (var message in chatThreadSignal.ChatThread.ChatMessages)
                            {
                                // Only custom two-player game creation notifications are kept,
                                // matched by the full type name string, and then only those whose
                                // GamePrefix equals this game's prefix.
                                if (message.Notification == null || message.Notification.MessageType != "garvoVo.BaseLogic.garvoVoMessaging.NotifyCustomTwoPlayerGameCreated")
                                    continue;
                                var notification = message.Notification as NotifyCustomTwoPlayerGameCreated;
                                if (notification.GamePrefix != ParameterHolder._.Prefix)
                                    continue;
                                notifications.Add(notification);
                            }
                            StartCoroutine(Fill(games, duoGames, notifications, focusid));
                        });
                    }).Always(() =>
                    {
                        // The blocker is hidden when the MyGames request settles, on success or
                        // failure, so it can close before the notifications request returns.
                        LoadingBlockerManager.Instance.HideBlock();
                    });
            });
    }

    protected override void RefitGame(Game g)
    {
        //do nothing for now
    }

    protected override void AddGame(Game game, Guid focusid)
    {
        GameHolderBase<Game, Player, Statistics>.Instance.Games[game.Id] = new GameData<Game, Player, Statistics>();
        GameHolderBase<Game, Player, Statistics>.Instance.Games[game.Id].Data = game;
        RefitGame(game);
        // Counts the players with an empty id seen so far in the loop.
        int empty = 0;
        foreach (var player in game.Players)
        {
            if (player.Value.Id == Guid.Empty)
                empty++;
            // A card is made for the first player that is the local account, or once a second
            // empty-id player is seen, or at the first player of a duo game. For example, a game
            // whose two seats are both empty gets its card at the second seat. The break keeps it
            // to one card per game.
            if (player.Value.Id != AccountInformationHolder.Instance.Id && empty != 2 && game.MetaGameInfos.GameType != GameType.DUO)
                continue;
            GameObject running = Instantiate(RunningGamePrefab);
            ABVRunningGame runninggame = running.GetComponent<ABVRunningGame>();
            runninggame.Init(game, game.Id == focusid);
            running.transform.SetParent(RunningGamesContent);
            running.transform.localScale = new Vector3(1, 1, 1);
            running.transform.localPosition = new Vector3(0, 0, 0);
            // The scroll view is reset to its bottom-left position after a short delay.
            Run.After(0.1f, () =>
            {
                RunningGamesRect.normalizedPosition = new Vector2(0, 0);
            });
            break;
        }
    }
}
