using System;
using ABV.Example;
using Xunit;
using static ClientFixture;
using static Remote;

public class PushMessageTests
{
    const string Game1 = "a0000000-0000-0000-0000-000000000001";

    static void OpenGame1()
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        Host.Click(Entry("Opponent: Ben", "Turn: Round 5"));
    }

    static string Messages(string type, string fields)
    {
        return Msg("BaseLogic.garvoVoMessaging.Messages." + type, "\"GameId\":\"" + Game1 + "\"," + fields);
    }

    // in the running list: a notification; in the open game: the end overlay, then a blocker whose OK leads to the running list
    static void EndsTheOpenGameOrNotifies(string message, string text, string blockerText)
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        Push(Anna, message);
        Assert.Contains("Notification/Text: " + text, Shown("Notification/Text: " + text));
        Host.Click(Entry("Opponent: Ben", "Turn: Round 5"));
        Push(Anna, message);
        Assert.Contains("Blocker/Text: " + blockerText, Shown("Blocker/Text"));
        Host.Click("Blocker/Button");
        Assert.DoesNotContain("Game/PlayerOne", Screen());
        Assert.NotNull(Entry("Opponent: Ben", "Turn: Round 5", "Focus: selected"));
    }

    [Fact]
    public void SurrenderEndsTheOpenGameOrNotifiesInTheMenu()
    {
        EndsTheOpenGameOrNotifies(Messages("NotifySurrenderActionStreamMessage", "\"SurrenderId\":\"" + Ben + "\""), "Your opponent surrendered.", "Your opponent surrendered.");
    }

    [Fact]
    public void TimeOutEndsTheOpenGameOrNotifiesInTheMenu()
    {
        EndsTheOpenGameOrNotifies(Messages("NotifyEndGameBecauseOfTimeOutStreamMessage", "\"WinnerId\":1"), "A game ended: time ran out.", "A game ended: time ran out.");
    }

    [Fact]
    public void RankingShowsTheEloInTheOpenGameOrNotifiesInTheMenu()
    {
        EndsTheOpenGameOrNotifies(Messages("NotifyEndOfGameRanking", "\"EloRanks\":[{\"AccountId\":\"" + Anna + "\",\"RankingPoints\":1300}]"),
            "A ranked game has ended.", "A ranked game has ended. ELO: 1300");
    }

    [Fact]
    public void ChatMessageForTheOpenGameShowsInTheGameChatButAnEmptyOneDoesNot()
    {
        OpenGame1();
        foreach (var text in new[] { "", "Your move" })
        {
            Assert.False(Host.Find("Game/ChatButton/New").activeSelf);
            Push(Anna, Messages("NotifyNewChatMessage", "\"Sender\":{\"Id\":\"" + Ben + "\",\"DisplayName\":\"Ben\"},\"Receiver\":{\"Id\":\"" + Game1 + "\",\"DisplayName\":\"Game\"},\"ChatMessage\":\"" + text + "\""));
        }
        Assert.Equal(1, Host.Find("Game/Chat/Content").transform.childCount);
        string screen = Screen();
        Assert.Contains("Game/Chat/Content/Chat2(Clone): Ben: Your move", screen);
        Assert.DoesNotContain("Notification/Text", screen);
        Assert.True(Host.Find("Game/ChatButton/New").activeSelf);
    }

    [Fact]
    public void GameOpenedInAnotherSessionBlocksOnlyThatGame()
    {
        OpenGame1();
        string other = "\"SessionId\":\"" + Guid.NewGuid() + "\"";
        Push(Anna, Msg("BaseLogic.garvoVoMessaging.Messages.NotifyClientLoadedAGameMessage", "\"GameId\":\"" + Guid.NewGuid() + "\"," + other));
        Assert.DoesNotContain("Blocker/Text", Screen());
        Push(Anna, Messages("NotifyClientLoadedAGameMessage", other));
        Assert.Contains("Blocker/Text: This game was opened on another device.", Screen());
        Host.Click("Blocker/Button");
        Assert.Contains("[ReportBug/Send]", Screen());
    }

    [Fact]
    public void LimitReachedShowsTheFriendsOrGamesLimit()
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        Push(Anna, Messages("NotifyLimitReachedMessage", "\"ErrorCode\":\"FRIENDS\",\"Limit\":50"));
        Assert.Contains("Blocker/Text: You can only have 50 Friends.", Screen());
        Host.Click("Blocker/Button");
        Push(Anna, Messages("NotifyLimitReachedMessage", "\"ErrorCode\":\"GAMES\",\"Limit\":20"));
        Assert.Contains("Blocker/Text: You can only have 20 open Games.", Screen());
    }

    [Fact]
    public void ServerExceptionShowsAnErrorAndOkRestartsToTheMenu()
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        Push(Anna, Messages("NotifyServerException", "\"ErrorMessage\":\"db down\""));
        Assert.Contains("Blocker/Text: Something went wrong.", Screen());
        Host.Click("Blocker/Button");
        string screen = Screen();
        Assert.DoesNotContain("Blocker/Text", screen);
        Assert.DoesNotContain("Running/Title", screen);
        Assert.Contains("Play/Title: New game", screen);
    }

    [Fact]
    public void AchievementUnlockedNotifiesAndUnlocksTheIcon()
    {
        Start("device-anna");
        Host.Click("Menu/ProfileButton");
        Assert.Contains("Profile/AchievementLocked", Screen());
        Push(Anna, Msg("BaseLogic.garvoVoMessaging.Messages.NotifyAchievementUnlocked", "\"UserId\":\"" + Anna + "\",\"AchievementType\":\"FirstGame\""));
        string screen = Screen();
        Assert.Contains("Notification/Text: Achievement unlocked: FirstGame", screen);
        Assert.Contains("Profile/AchievementUnlocked: Achievement FirstGame: unlocked", screen);
        Assert.DoesNotContain("Profile/AchievementLocked", screen);
    }

    [Fact]
    public void StartGameNotifiesAndOpensTheRunningList()
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        Host.Click("Menu/ProfileButton");
        Push(Anna, Msg("BaseLogic.garvoVoMessaging.MatchMaking.StartGameStreamMessage", "\"GameId\":\"" + Game1 + "\""));
        Assert.Contains("Notification/Text: New Game started!", Screen());
        Host.Click("Notification");
        Assert.Contains("Running/Title", Screen());
        Assert.NotNull(Entry("Opponent: Ben", "Turn: Round 5", "Focus: selected"));
    }

    [Fact]
    public void FriendRequestAnswerNotifiesAndAddsOrDropsTheFriend()
    {
        var me = new Remote();
        Start(me.Device);
        Host.Click("Menu/ProfileButton");
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendRequestAnswer", Friend(Ben, "Ben")));
        Assert.Contains("Notification/Text: Ben accepted your friend request.", Screen());
        Host.Click("Profile/Mine");
        Assert.Contains("Profile/Friends: Ben", Screen());
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendRequestAnswer", Friend(Ben, "Ben", false)));
        Assert.Contains("Notification/Text: Ben rejected your friend request.", Shown("rejected"));
        Host.Click("Profile/Mine");
        Assert.DoesNotContain("Profile/Friends", Screen());
    }

    [Fact]
    public void FriendSettingsUpdateRenamesAndRemovalDropsTheFriend()
    {
        var me = new Remote();
        string friend = Guid.NewGuid().ToString();
        Start(me.Device);
        Host.Click("Menu/ProfileButton");
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendSettingsUpdate", Friend(friend, "Dora")));
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyFriendSettingsUpdate", Friend(friend, "Dorothea")));
        Host.Click("Profile/Mine");
        Assert.Contains("Profile/Friends: Dorothea", Screen());
        Push(me.Id, Msg("Logic.Base.garvoVoMessaging.NotifyRemovedFromFriendList", Friend(friend, "Dorothea")));
        Host.Click("Profile/Mine");
        Assert.DoesNotContain("Profile/Friends", Screen());
    }
}
