using System;
using System.Net.Sockets;
using System.Text;
using ABV.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ClientFixture;
using static Remote;

public class UiTests
{
    const string Limit = "BaseLogic.garvoVoMessaging.Messages.NotifyLimitReachedMessage";

    // the server stand-in serves one request at a time: a request whose body never comes holds it
    static TcpClient Stall()
    {
        var url = new Uri(Url);
        var hold = new TcpClient(url.Host, url.Port);
        hold.GetStream().Write(Encoding.ASCII.GetBytes("POST /api/x HTTP/1.1\r\nHost: " + url.Authority + "\r\nContent-Length: 1\r\n\r\n"));
        return hold;
    }

    [Fact]
    public void SlowRunningListShowsItsCancelButtonOnlyAfterTheDelayAndCancelRestarts()
    {
        Start("device-" + Guid.NewGuid());
        Host.Click("Menu/RunningButton");
        Host.Click("Menu/PlayButton");
        using (Stall())
        {
            Host.Find("Menu/RunningButton").GetComponent<Button>().onClick.Invoke();
            Host.Wait(5);
            string loading = Screen();
            Assert.Contains("Blocker/Text: Loading your games...", loading);
            Assert.DoesNotContain("Blocker/Button", loading);
            Host.Wait(2.5f);
            Assert.Contains("[Blocker/Button] Cancel", Screen());
            Host.Click("Blocker/Button");
        }
        Host.Settle();
        string menu = Screen();
        Assert.DoesNotContain("Blocker/", menu);
        Assert.DoesNotContain("Running/Title", menu);
        Assert.Contains("Play/Title: New game", menu);
    }

    [Fact]
    public void BlockerForcedOnTopRefusesOthersUntilItsButtonIsClicked()
    {
        var me = new Remote();
        Start(me.Device);
        Host.Click("Menu/RunningButton");
        Push(me.Id, Msg("BaseLogic.garvoVoMessaging.Messages.NotifyServerException", "\"ErrorMessage\":\"db down\""));
        Push(me.Id, Msg(Limit, "\"ErrorCode\":\"FRIENDS\",\"Limit\":50"));
        Assert.Contains("Blocker/Text: Something went wrong.", Screen());
        Host.Click("Blocker/Button");
        Assert.DoesNotContain("Blocker/Text", Screen());
    }

    [Fact]
    public void NotificationsShowOneAfterAnotherEachForItsTimeAndClickRunsTheAction()
    {
        var me = new Remote();
        Start(me.Device);
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendRequestAnswer", Friend(Ben, "Ben")));
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendRequest", Friend(Clara, "Clara")));
        Host.Click("Menu/ProfileButton");
        Assert.Contains("Notification/Text: Ben accepted your friend request.", Shown("Notification/Text"));
        Host.Wait(1.5f);
        Assert.Contains("Notification/Text: Ben accepted your friend request.", Screen());
        var note = Host.Find("Notification").GetComponent<Button>();
        note.onClick.Invoke();
        for (int i = 0; i < 150 && !Screen().Contains("Notification/Text: Clara sent you a friend request."); i++)
        {
            Host.Frame();
        }
        // clicked while it slides in: the later ones still show
        note.onClick.Invoke();
        Host.Settle();
        Assert.Contains("Profile/Name: Clara", Screen());
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendRequestAnswer", Friend(Clara, "Clara")));
        Assert.Contains("Notification/Text: Clara accepted your friend request.", Shown("Clara accepted"));
    }

    [Fact]
    public void TransitionQueuedWhileAnotherPlaysRunsAfterIt()
    {
        Start("device-" + Guid.NewGuid());
        Host.Find("Menu/CreditsButton").GetComponent<Button>().onClick.Invoke();
        Host.Find("Menu/DLCButton").GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        string playing = Screen();
        Assert.Contains("Credits/Title", playing);
        Assert.DoesNotContain("DLC/Title", playing);
        Host.Settle();
        string done = Screen();
        Assert.Contains("DLC/List: abv_pics - free", done);
        Assert.DoesNotContain("Credits/Title", done);
    }

    [Fact]
    public void LockedTransitionsWaitForUnlockInOrderAndAMissingQueueStillCompletes()
    {
        Start("device-" + Guid.NewGuid());
        var queues = zfTransitionQueueManager.Instance;
        bool missing = false;
        queues.Play("MenuToCredits");
        queues.Lock();
        queues.Play("MenuToOptions");
        queues.Play("NoSuchQueue", () => missing = true);
        queues.Play("MenuToPlay");
        Host.Settle();
        string locked = Screen();
        Assert.Contains("Credits/Title", locked);
        Assert.DoesNotContain("Options/Title", locked);
        Assert.False(missing);
        queues.Unlock();
        Host.Settle();
        string unlocked = Screen();
        Assert.True(missing);
        Assert.Contains("Play/Title", unlocked);
        Assert.DoesNotContain("Options/Title", unlocked);
    }

    [Fact]
    public void TransitionStartedWhileAnotherRunsCompletesItAndAMissingOneCompletesAtOnce()
    {
        Start("device-" + Guid.NewGuid());
        var credits = Host.Find("Credits").GetComponent<zfUGUITweener>();
        bool entered = false, missing = false;
        credits.StartTransition("Enter", () => entered = true);
        credits.StartTransition("Exit");
        Assert.True(entered);
        credits.StartTransition("Enter");
        Host.Settle();
        Assert.Contains("Credits/Title", Screen());
        var group = new zfTransitionGroup();
        group.TransitionGroupMembers.Add(new zfTransitionGroupMember { Tweener = credits, TransitionName = "Missing" });
        group.PlayTransitionGroup(() => missing = true);
        Assert.True(missing);
        var farm = new GameObject("Farm");
        farm.SetActive(false);
        var tweener = farm.AddComponent<zfTransformTweener>();
        foreach (var name in new[] { "Enter", "Exit" })
        {
            tweener.Transitions.Add(new zfTransformData { TransitionName = name, LocalRotation = Quaternion.identity, LocalScale = Vector3.one });
        }
        farm.SetActive(true);
        tweener.StartTransition("Exit");
        tweener.StartTransition("Enter");
        Host.Settle();
        Assert.True(farm.activeSelf);
    }
}
