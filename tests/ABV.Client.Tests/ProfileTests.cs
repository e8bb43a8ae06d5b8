using System;
using System.IO;
using System.Reflection;
using ABV.Example;
using UnityEngine.UI;
using Xunit;
using static ClientFixture;
using static Remote;

public class ProfileTests
{
    public const string ClaraRequest = "{\"MessageType\":\"garvoVo.Logic.Base.garvoVoMessaging.NotifyFriendRequest\",\"GamePrefix\":\"abv\",\"FriendInfo\":"
        + "{\"garvoVoAccountID\":\"33333333-3333-3333-3333-333333333333\",\"DisplayName\":\"Clara\",\"ProfilePicUrl\":\"abv_std\"}}";

    [Fact]
    public void OwnProfileShowsStatisticsFriendsAndPictureAndKeepsTheFriendsThreeMinutes()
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
        Push(Anna, Msg("Logic.Base.garvoVoMessaging.NotifyRemovedFromFriendList", Friend(Ben, "Ben")));
        // my friends stay cached for three minutes after their last fetch (measured with DateTime.UtcNow), then come from the server again
        var lastGet = typeof(ProfileRepo).GetField("lastMyFriendsget", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var (minutes, friends) in new[] { (2.9, "Clara"), (3.0, "Ben\nClara") })
        {
            lastGet.SetValue(ProfileRepo.Instance, DateTime.UtcNow.AddMinutes(-minutes));
            Host.Click("Profile/Mine");
            Assert.Contains("Profile/Friends: " + friends + "\n", Screen() + "\n");
        }
        // a fetch still running when I log out ends with its own answer
        lastGet.SetValue(ProfileRepo.Instance, DateTime.MinValue);
        int count = 0;
        ProfileRepo.Instance.MyFriends.Done(friends => count = friends.Count);
        Host.Click("Profile/Logout");
        Assert.Equal(2, count);
    }

    [Fact]
    public void FriendRequestNotificationAddsTheFriendOpensTheirProfileAndRefreshesTheFriend()
    {
        var me = new Remote();
        Start(me.Device);
        Host.Click("Menu/ProfileButton");
        Push(me.Id, ClaraRequest.Replace("\"Clara\"", "\"Klara\""));
        string screen = Screen();
        Assert.Contains("Notification/Text: Klara sent you a friend request.", screen);
        Assert.Contains("Menu/MessagesNew: new messages", screen);
        Host.Click("Profile/Mine");
        Assert.Contains("Profile/Friends: Klara", Screen());
        Host.Click("Notification");
        screen = Screen();
        Assert.Contains("Profile/Name: Clara", screen);
        Assert.Contains("Profile/Friends: Anna", screen);
        Assert.Contains("Profile/ELO: 1185", screen);
        Assert.Contains("Profile/Lost: 1", screen);
        Assert.DoesNotContain("[Profile/Logout]", screen);
        Host.Click("Profile/Mine");
        Assert.Contains("Profile/Friends: Clara", Screen());
    }

    [Fact]
    public void FriendRequestInGameOpensTheSmallProfileWithRankAndPicture()
    {
        string root = UnifiedIO.Directory.Root, cache = Path.Combine(UnifiedIO.Directory.Root = Path.Combine(root, Guid.NewGuid().ToString()), "profilepics");
        try
        {
            Start("device-anna");
            foreach (var pic in new[] { "abv_farmer.png", "lhb_7.png" })
            {
                File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", "ai_0.png"), Path.Combine(cache, pic));
            }
            Host.Click("Menu/ProfileButton");
            Assert.Equal(1, Width("Profile/Picture")); // my abv_farmer from the cache, the server's is 8 px
            Host.Click("Menu/PlayButton");
            Host.Click("Play/Local");
            Push(Anna, ClaraRequest);
            Assert.Contains("Notification/Text: Clara sent you a friend request.", Screen());
            Host.Click("Notification");
            string screen = Screen();
            Assert.Contains("SmallProfile/Name: Clara", screen);
            Assert.Contains("SmallProfile/ELO: 1185", screen);
            Assert.Contains("SmallProfile/Rank0/Name: Rank 0", screen);
            Assert.DoesNotContain("SmallProfile/Rank1", screen);
            Assert.Contains("SmallProfile/Picture: <picture>", screen);
            Assert.Equal(1, Width("SmallProfile/Picture")); // abv_std from the resources
            Host.Click("SmallProfile/Close");
            Assert.DoesNotContain("SmallProfile/", Screen());
            // abv_sheep downloaded from the server and cached; an id without a prefix is an lhb picture (here the cached lhb_7); one found nowhere shows none
            foreach (var (pic, width) in new[] { ("abv_sheep", 8), ("H7", 1), ("abv_none", 0) })
            {
                Push(Anna, ClaraRequest.Replace("abv_std", pic));
                Shown("Notification/Text");
                Host.Settle();
                Host.Click("Notification");
                Assert.Equal(width, Width("SmallProfile/Picture"));
            }
            Assert.True(File.Exists(Path.Combine(cache, "abv_sheep.png")));
        }
        finally
        {
            UnifiedIO.Directory.Root = root;
            Directory.Delete(Path.GetDirectoryName(cache), true);
        }
    }

    static int Width(string path)
    {
        var texture = Host.Find(path).GetComponent<RawImage>().texture;
        return texture == null ? 0 : texture.width;
    }
}
