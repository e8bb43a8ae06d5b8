using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using ABV.Example;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.garvoVoApiCommands.Replys;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Games;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Matchmaking;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Social;
using garvoVo.Logic.ABV.Model;
using Newtonsoft.Json;
using Xunit;
using static ClientFixture;
using static Remote;

public class GameTests
{
    [Fact]
    public void RunningGameOpensWithNamesAndRoundAndMenuButtonGoesBack()
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        Host.Click(Entry("Opponent: Ben", "Turn: Round 5", "Status: Your turn"));
        string game = Screen();
        Assert.Contains("Game/PlayerOne: Anna", game);
        Assert.Contains("Game/PlayerTwo: Ben", game);
        Assert.Contains("Game/Round: Round 5", game);
        Host.Click("Game/Back");
        string menu = Screen();
        Assert.DoesNotContain("Game/PlayerOne", menu);
        Assert.Contains("[Menu/RunningButton]", menu);
        Assert.Contains("Play/Title: New game", menu);
    }

    [Fact]
    public void NextGameButtonOpensTheOtherGameWhereItIsMyTurn()
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        // a local game is not counted: the server knows none of them
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Local");
        Host.Click("Game/Back");
        Host.Click("Menu/RunningButton");
        Host.Click(Entry("Opponent: Ben", "Turn: Round 5"));
        Assert.Contains("Game/Next/Count: 1", Screen());
        Host.Click("Game/Next");
        string game = Screen();
        Assert.Contains("Game/PlayerTwo: Clara", game);
        Assert.Contains("Game/Round: Round 2", game);
    }

    [Fact]
    public void ChatMessageTypedInGameReachesTheOtherPlayerWhoseNotificationOpensTheChat()
    {
        var (me, other, _) = MatchedPair();
        Start(me.Device);
        Host.Click("Menu/RunningButton");
        Host.Click(Entry("Opponent: " + other.Name));
        Host.Type("Game/Chat/Input", "");
        Host.Type("Game/Chat/Input", "Hello");
        Assert.Contains("Game/Chat/Content/Chat1(Clone): " + me.Name + ": Hello", Screen());
        Start(other.Device);
        Host.Click("Menu/RunningButton");
        // in the menu: notified and marked; the empty text was never sent
        string screen = Shown("Notification/Text");
        foreach (var line in new[] { "Notification/Text: " + me.Name + ": Hello", "Menu/MessagesNew: new messages", "TopPanel/NewMessages: new messages" })
        {
            Assert.Contains(line, screen);
        }
        Host.Click("Notification");
        screen = Screen();
        Assert.Contains("Messages/ChatTitle: " + me.Name, screen);
        Assert.Contains("Messages/Content/Message(Clone): Hello", screen);
        Assert.DoesNotContain("MessagesNew", screen);
    }

    [Fact]
    public void SurrenderFromTheRunningListEndsTheGame()
    {
        var (me, other, gameId) = MatchedPair();
        Start(me.Device);
        Host.Click("Menu/RunningButton");
        Host.Click(Entry("Opponent: " + other.Name, "Status: Your turn") + "/Surrender");
        Assert.NotNull(Entry("Opponent: " + other.Name, "Status: Game over"));
        Assert.True(other.Call<GameSignal, GameReplySignal<Game>>("abv/Game", new GameSignal { GameId = gameId }).Game.MetaGameInfos.GameEnded);
    }

    [Fact]
    public void ReplayControlsPauseStepAndPlayAdvanceTheReplay()
    {
        Start("device-" + Guid.NewGuid());
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Local");
        MessageManager._.DisplayReplayGame(new GameReplayData());
        Host.Wait(3);
        Assert.Contains("[Game/ReplayPause]", Screen());
        Host.Click("Game/ReplayPause");
        Assert.DoesNotContain("[Game/ReplayPause]", Screen());
        Host.Click("Game/ReplayStep");
        Assert.Equal(1, ReplayManager._.TurnStepIndex);
        Host.Click("Game/ReplayPlay");
        Assert.Equal(2, ReplayManager._.TurnStepIndex);
        Assert.Contains("[Game/ReplayPause]", Screen());
    }

    [Fact]
    public void QueuedCommandsRunDisplaysThenInteractionsThenRequestsAndEmptyQueuesDropsThem()
    {
        Start("device-" + Guid.NewGuid());
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Local");
        // the start display still runs: the request (as Game/Back), the interaction and the later display wait for it
        MessageManager._.RequestBackToMenu(false);
        MessageManager._.InteractionAdvanceReplay();
        MessageManager._.DisplayReplayGame(new GameReplayData());
        Assert.Contains("StartOverlay/PlayerOne: You", Screen());
        Assert.False(ReplayManager._.ReplayActive);
        Host.Wait(3);
        Assert.Equal(1, ReplayManager._.TurnStepIndex);
        Assert.False(ReplayManager._.ReplayActive);
        Assert.DoesNotContain("Game/", Screen());
        Assert.True(MessageManager._.AreQueuesEmpty());
        Host.Click("Play/Local");
        MessageManager._.RequestBackToMenu(false);
        MessageManager._.EmptyQueues();
        MessageManager._.DisplayReplayGame(new GameReplayData());
        Assert.True(ReplayManager._.ReplayActive);
        Host.Wait(3);
        Assert.Contains("Game/PlayerOne", Screen());
    }
}

// Another account's side over HTTP (device login, hub calls), push messages and lookups on the screen.
public class Remote
{
    static readonly HttpClient Http = new HttpClient();
    public readonly string Device = "device-" + Guid.NewGuid(), Id, Token, Name;

    public Remote()
    {
        string body = "{\"DeviceId\":\"" + Device + "\",\"GamePrefix\":\"abv\"}";
        var reply = JsonConvert.DeserializeObject<LoginApiReply>(Http.PostAsync(Url + "api/DeviceLoginApiCommand", new StringContent(body)).Result.Content.ReadAsStringAsync().Result, WebServiceHelper.JsonSettings);
        (Id, Token) = (reply.AccountId.ToString(), reply.Token);
        Name = Call<EmptySignal, AccountInfoSignal>("social/MyProfile", new EmptySignal()).AccountInfo.DisplayName;
    }

    public R Call<T, R>(string method, T signal) where T : garvoVoBaseSignal<T>, new() where R : garvoVoBaseSignal<R>, new()
    {
        var s = WebServiceHelper.JsonSettings;
        var request = new HttpRequestMessage(HttpMethod.Post, Url + "hubs/" + method) { Content = new StringContent(JsonConvert.SerializeObject(signal.Pack(x => JsonConvert.SerializeObject(x, s)), s)) };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", Token);
        var reply = JsonConvert.DeserializeObject<R>(Http.SendAsync(request).Result.Content.ReadAsStringAsync().Result, s).Unpack(json => JsonConvert.DeserializeObject<R>(json, s));
        Assert.Null(reply.Error);
        return reply;
    }

    public void JoinQueue()
    {
        Call<JoinQueueSignal, EmptySignal>("abv/JoinQueue", new JoinQueueSignal { GameRequestCount = 1 });
    }

    // two fresh accounts matched by the ranked queue; the first one is to move
    public static (Remote, Remote, Guid) MatchedPair()
    {
        Remote me = new Remote(), other = new Remote();
        me.JoinQueue();
        other.JoinQueue();
        return (me, other, me.Call<EmptySignal, MyGamesReplySignal<Game>>("abv/MyGames", new EmptySignal()).Games.Single().Id);
    }

    public static string Msg(string type, string fields)
    {
        return "{\"MessageType\":\"garvoVo." + type + "\",\"GamePrefix\":\"abv\"," + fields + "}";
    }

    public static string Friend(string id, string name, bool accepted = true)
    {
        return "\"FriendInfo\":{\"garvoVoAccountID\":\"" + id + "\",\"DisplayName\":\"" + name + "\",\"AcceptedOther\":" + (accepted ? "true" : "false") + "}";
    }

    // runs frames until the screen shows the text (or the time is up) and returns the screen
    public static string Shown(string text, float seconds = 8)
    {
        for (float t = 0; t < seconds && !Screen().Contains(text); t += 0.25f)
        {
            Host.Wait(0.25f);
        }
        return Screen();
    }
}
