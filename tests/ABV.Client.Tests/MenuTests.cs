using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ABV.Example;
using UnityEngine;
using Xunit;
using static ClientFixture;

public class MenuTests
{
    [Fact]
    public void RunningGamesListShowsTheSeededGames()
    {
        Start("device-anna");
        Host.Click("Menu/RunningButton");
        Assert.NotNull(Entry("Type: Online", "Opponent: Ben", "Turn: Round 5", "Status: Your turn", "ExtraName1: No expansion", "Picture: <picture>"));
        Assert.NotNull(Entry("Opponent: Clara", "Turn: Round 3", "Status: Waiting for opponent", "ExtraName1: Workshop", "ExtraName2: Silo"));
        Assert.NotNull(Entry("Opponent: Ben", "Turn: Round 12", "Status: Game over"));
        Assert.NotNull(Entry("Type: Duo", "Opponent: Clara", "Turn: Round 2"));
        Assert.NotNull(Entry("Opponent: Ben", "Status: Ben invited you to a game.", "Accept", "Reject"));
        Assert.Equal(5, Host.Screen().Count(l => Regex.IsMatch(l, @"^\[Running/Content/[^/]+\]$")));
        string ben = Entry("Opponent: Ben", "Turn: Round 5");
        Assert.Equal(new[] { .091, 0, .2, .308, .182, .111, .1, .231 }, new[] { "Me", "Opp" }.SelectMany(p => new[] { "Pigs", "Horses", "Cows", "Sheep" }
            .Select(n => Math.Round(Host.Find(ben + "/" + p + "/" + n).transform.localScale.y, 3))));
    }

    [Fact]
    public void MenuButtonsOpenTutorialCreditsDlcAndMoreGames()
    {
        Start("device-anna");
        string first = Screen();
        Assert.Contains("Tutorial/Page1: Build up your farm in twelve rounds.", first);
        Assert.DoesNotContain("Play/Title", first);
        Assert.Contains("Menu/DLCNew: new DLC", first);
        Assert.Contains("Menu/MoreGamesNew: new games", first);
        Host.Click("Tutorial/Next");
        Host.Click("Tutorial/Next");
        Host.Click("Tutorial/Next");
        Assert.Contains("Tutorial/Page3: The richest farm wins.", Screen());
        Host.Click("Tutorial/Previous");
        string tutorial = Screen();
        Assert.Contains("Tutorial/Page2: Place animals in your buildings.", tutorial);
        Assert.DoesNotContain("Tutorial/Page3", tutorial);
        Host.Click("Menu/CreditsButton");
        Assert.Contains("Credits/Scroll/Text: ABV - a game by garvoVo", Screen());
        Host.Click("Menu/DLCButton");
        string dlc = Screen();
        Assert.Contains("DLC/List: abv_buildings - owned\nabv_pics - free", dlc);
        Assert.DoesNotContain("Menu/DLCNew", dlc);
        Assert.DoesNotContain("Credits/", dlc);
        Host.Click("Menu/MoreGamesButton");
        string more = Screen();
        Assert.Contains("MoreGames/Text: More games by garvoVo", more);
        Assert.DoesNotContain("Menu/MoreGamesNew", more);
    }

    [Fact]
    public void LaterStartOpensThePlayPanelShowsOnlyUnseenNewsAndKeepsTheLastLogin()
    {
        EngineHost.PlayerPrefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs.json");
        try
        {
            Start("device-anna");
            Host.Click("Menu/RunningButton");
            AbvScene.Build(Url, "device-anna", Path.Combine(AppContext.BaseDirectory, "Resources"));
            PlayerPrefs.SetInt("DLCVersion", 1);
            Host.Load();
            string screen = Screen();
            Assert.Contains("Play/Title: New game", screen);
            Assert.DoesNotContain("Tutorial/", screen);
            Assert.DoesNotContain("Menu/DLCNew", screen);
            Assert.Contains("Menu/MoreGamesNew: new games", screen);
            Assert.Contains("Menu/OpenGames: 2", screen);
            Push(Anna, ProfileTests.ClaraRequest);
            Assert.Contains("Notification/Text: Clara sent you a friend request.", Screen());
        }
        finally
        {
            File.Delete(EngineHost.PlayerPrefsFile);
            EngineHost.PlayerPrefsFile = null;
        }
    }

    [Fact]
    public void QuitButtonRequestsQuit()
    {
        Start("device-" + Guid.NewGuid());
        Host.Click("Menu/QuitButton");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void LocalGameAgainstTheAiShowsTheStartOverlayAndBackReturnsToTheMenu()
    {
        Start("device-" + Guid.NewGuid());
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Local");
        string game = Screen();
        Assert.Contains("StartOverlay/PlayerOne: You", game);
        Assert.Contains("StartOverlay/PlayerTwo: Bertha", game);
        Assert.Contains("Game/Round: Round 1", game);
        Host.Click("Game/Back");
        string menu = Screen();
        Assert.DoesNotContain("Game/", menu);
        Assert.Contains("[Play/Local] Against the AI", menu);
    }

    [Fact]
    public void BugReportTypedInGameReachesTheServerAndThanks()
    {
        Start("device-" + Guid.NewGuid());
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Local");
        Host.Type("Game/Chat/Input", "ixmetiasendbug");
        string log = PasswordResetTests.ServerConsole(() =>
        {
            Host.Type("ReportBug/Info", "the sheep vanished");
            Host.Click("ReportBug/Send");
        });
        Assert.Contains("Log uploaded (the sheep vanished)", log);
        string screen = Screen();
        Assert.Contains("Blocker/Text: Thank you, your report was sent.", screen);
        Assert.DoesNotContain("ReportBug/", screen);
        Host.Click("Blocker/Button");
        Host.Type("Game/Chat/Input", "ixmetiasendbug");
        Host.Type("ReportBug/Info", "testerachievement");
        Host.Click("ReportBug/Send");
        Assert.Contains("Notification/Text: Achievement unlocked: FirstGame", Screen());
    }

    [Fact]
    public void WithoutNetworkProfileAndMessagesShowTheNoInternetBlockerAndBugReportsFail()
    {
        AbvScene.Build("http://127.0.0.1:9/", "device-" + Guid.NewGuid(), Path.Combine(AppContext.BaseDirectory, "Resources"));
        Host.Load();
        Host.Click("Menu/ProfileButton");
        Assert.Contains("Blocker/Text: No internet connection.", Screen());
        Host.Click("Blocker/Button");
        Host.Click("Menu/MessagesButton");
        string screen = Screen();
        Assert.Contains("Blocker/Text: No internet connection.", screen);
        Assert.DoesNotContain("Messages/Content/", screen);
        Host.Click("Blocker/Button");
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Local");
        Host.Type("Game/Chat/Input", "ixmetiasendbug");
        Host.Type("ReportBug/Info", "the sheep vanished");
        Host.Click("ReportBug/Send");
        Assert.Contains("Blocker/Text: The report could not be sent: ", Screen());
    }
}
