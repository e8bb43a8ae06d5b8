using System;
using System.Collections.Generic;
using System.Linq;
using ABV.Example;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Matchmaking;
using garvoVo.BaseLogic.Profile;
using garvoVo.BaseLogic.Social;
using Xunit;
using static ClientFixture;
using static Remote;

public class CustomGameTests
{
    static Guid Invite(Remote creator, Remote invitee)
    {
        var game = new CustomGameDescription { Invitees = new List<FriendInfo> { null, new FriendInfo { garvoVoAccountID = new Guid(invitee.Id) } } };
        return creator.Call<CustomGameSignal, GuidSignal>("abv/CustomGame", new CustomGameSignal(game)).Guid;
    }

    [Fact]
    public void CustomGameWithAFriendReachesTheFriendWhoAcceptsIt()
    {
        Remote me = new Remote(), friend = new Remote();
        Start(me.Device);
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Friend");
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendRequest", Friend(friend.Id, friend.Name)));
        Host.Click("Play/Friend");
        Assert.Contains("Play/FriendName: " + friend.Name, Screen());
        Host.Click("Play/Custom");
        Assert.Contains("Game/PlayerOne: " + me.Name, Screen());
        Assert.Contains("Game/PlayerTwo: " + friend.Name, Screen());

        Start(friend.Device);
        Host.Click("Menu/MessagesButton");
        string messages = Shown("Notification/Text: " + me.Name + " invited you to a game.");
        Assert.Contains("Notification/Text: " + me.Name + " invited you to a game.", messages);
        Assert.Single(Host.Screen(), l => l.EndsWith("/Text: " + me.Name + " invites you to play ABV."));
        Host.Click("Messages/Content/Invite(Clone)/Accept");
        Assert.NotNull(Entry("Opponent: " + me.Name, "Turn: Round 1", "Status: Waiting for opponent"));

        Start(me.Device);
        Host.Click("Menu/RunningButton");
        Assert.NotNull(Entry("Opponent: " + friend.Name, "Turn: Round 1", "Status: Your turn"));
    }

    [Fact]
    public void CustomGameTheServerRefusesShowsTheRestoreTextAndTheDlcScreen()
    {
        Remote me = new Remote();
        Start(me.Device);
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Friend");
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendRequest", Friend(Guid.NewGuid().ToString(), "Gone")));
        Host.Click("Play/Friend");
        Host.Click("Play/Custom");
        string screen = Screen();
        Assert.Contains("Blocker/Text: The game could not be started.", screen);
        Assert.Contains("DLC/List: abv_pics - free", screen);
        Assert.DoesNotContain("Game/PlayerOne", screen);
    }

    [Fact]
    public void InviteRejectedInTheMessagesLeavesTheMessagesAndTheRunningList()
    {
        Remote me = new Remote(), friend = new Remote();
        Invite(me, friend);
        Start(friend.Device);
        Host.Click("Menu/MessagesButton");
        Host.Click("Messages/Content/Invite(Clone)/Reject");
        Assert.DoesNotContain("Messages/Content/Invite", Screen());
        Start(friend.Device);
        Host.Click("Menu/MessagesButton");
        Assert.DoesNotContain("Messages/Content/Invite", Screen());
        Host.Click("Menu/RunningButton");
        Assert.Null(Entry("Opponent: " + me.Name));
    }

    [Fact]
    public void RejectedInvitesLeaveTheInviteesAndTheCreatorsLists()
    {
        Remote me = new Remote(), friend = new Remote();
        Invite(me, friend);
        Start(friend.Device);
        Host.Click("Menu/RunningButton");
        string invite = Entry("Opponent: " + me.Name, "Status: " + me.Name + " invited you to a game.");
        Host.Click(invite + "/Reject");
        Assert.Null(Entry("Opponent: " + me.Name));

        Guid second = Invite(me, friend);
        Start(me.Device);
        Host.Click("Menu/RunningButton");
        Assert.Single(Host.Screen(), l => l.EndsWith("/Opponent: " + friend.Name));
        friend.Call<CustomGameReplySignal, EmptySignal>("abv/CustomGameReply", new CustomGameReplySignal(false, second));
        Host.Wait(1.5f);
        Host.Settle();
        Assert.Null(Entry("Opponent: " + friend.Name));
    }
}
