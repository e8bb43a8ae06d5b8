using System;
using ABV.Example;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.Logic.ABV.Model;
using Xunit;
using static ClientFixture;
using static Remote;

public class MatchmakingTests
{
    [Fact]
    public void RankedQueueWaitsUntilASecondPlayerMakesTheGame()
    {
        Remote me = new Remote(), other = new Remote();
        Start(me.Device);
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Ranked");
        Host.Click("Play/Join/JoinButton");
        Assert.Contains("Play/InQueue: Waiting in the ranked queue", Shown("Play/InQueue"));
        other.JoinQueue();
        Host.Wait(1.5f);
        Host.Settle();
        string screen = Screen();
        Assert.DoesNotContain("Play/InQueue", screen);
        Assert.Contains("Menu/OpenGames: 1", screen);
        Host.Click("Menu/RunningButton");
        Assert.NotNull(Entry("Opponent: " + other.Name, "Status: Your turn"));
    }

    [Fact]
    public void FastQueueJoinsByItsButtonAndLeavesWhenTheAppPauses()
    {
        var me = new Remote();
        Start(me.Device);
        Host.Gui("JoinFastQueue");
        Assert.True(me.Call<StringSignal, BoolSignal>("abv/IsInRankedQueue", new StringSignal("abv")).Value);
        Host.Pause();
        Assert.False(me.Call<StringSignal, BoolSignal>("abv/IsInRankedQueue", new StringSignal("abv")).Value);
    }

    [Fact]
    public void CancelledMatchShowsTheBlocker()
    {
        var me = new Remote();
        Start(me.Device);
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Ranked");
        Host.Click("Play/Join/Close");
        // a disabled matchmaking manager stops listening until it is enabled again
        var matchMaking = MatchMakingManagerBase<Game, Player, Statistics>.Instance;
        matchMaking.enabled = false;
        Push(me.Id, Msg("BaseLogic.garvoVoMessaging.MatchMaking.MatchmakingCanceledStreamMessage", "\"GameId\":\"" + Guid.NewGuid() + "\""));
        Assert.DoesNotContain("Blocker/Text", Screen());
        matchMaking.enabled = true;
        Push(me.Id, Msg("BaseLogic.garvoVoMessaging.MatchMaking.MatchmakingCanceledStreamMessage", "\"GameId\":\"" + Guid.NewGuid() + "\""));
        Assert.Contains("Blocker/Text: Your opponent cancelled.", Screen());
        Host.Click("Blocker/Button");
        Assert.DoesNotContain("Blocker/Text", Screen());
    }
}
