using ABV.Example;
using UnityEngine.UI;
using Xunit;
using static ClientFixture;

public class ProfileTests
{
    const string ClaraRequest = "{\"MessageType\":\"garvoVo.Logic.Base.garvoVoMessaging.NotifyFriendRequest\",\"GamePrefix\":\"abv\",\"FriendInfo\":"
        + "{\"garvoVoAccountID\":\"33333333-3333-3333-3333-333333333333\",\"DisplayName\":\"Clara\",\"ProfilePicUrl\":\"abv_std\"}}";

    [Fact]
    public void OwnProfileShowsStatisticsFriendsAndPicture()
    {
        Start("device-anna");
        Host.Click("Menu/ProfileButton");
        string screen = Screen();
        foreach (var line in new[] { "Profile/Name: Anna", "Profile/Friends: Ben\nClara", "Profile/Played: 12", "Profile/Won: 7", "Profile/Lost: 5",
            "Profile/FriendlyPlayed: 3", "Profile/FriendlyWon: 2", "Profile/FriendlyLost: 1", "Profile/ELO: 1290", "Profile/Stats/HighestELO: 1320", "[Profile/Logout]" })
        {
            Assert.Contains(line, screen);
        }
        Assert.DoesNotContain("Blocker/", screen);
        var picture = Host.Find("Profile/Picture").GetComponent<RawImage>().texture;
        Assert.Equal(8, picture.width);
    }

    [Fact]
    public void FriendRequestNotificationOpensTheOtherPlayersProfile()
    {
        Start("device-anna");
        Host.Click("Menu/ProfileButton");
        Push(Anna, ClaraRequest);
        Host.Click("Notification");
        string screen = Screen();
        Assert.Contains("Profile/Name: Clara", screen);
        Assert.Contains("Profile/Friends: Anna", screen);
        Assert.Contains("Profile/ELO: 1185", screen);
        Assert.Contains("Profile/Lost: 1", screen);
        Assert.DoesNotContain("[Profile/Logout]", screen);
    }

    [Fact]
    public void FriendRequestInGameOpensTheSmallProfileWithRank()
    {
        Start("device-anna");
        Host.Click("Menu/ProfileButton");
        Host.Click("Menu/PlayButton");
        Host.Click("Play/Local");
        Push(Anna, ClaraRequest);
        Assert.Contains("Notification/Text: Clara sent you a friend request.", Screen());
        Host.Click("Notification");
        string screen = Screen();
        Assert.Contains("SmallProfile/Name: Clara", screen);
        Assert.Contains("SmallProfile/ELO: 1185", screen);
        Assert.Contains("SmallProfile/Rank0: Rank 0", screen);
        Assert.DoesNotContain("SmallProfile/Rank1", screen);
        Assert.Contains("SmallProfile/Picture: <picture>", screen);
        Host.Click("SmallProfile/Close");
        Assert.DoesNotContain("SmallProfile/", Screen());
    }
}
