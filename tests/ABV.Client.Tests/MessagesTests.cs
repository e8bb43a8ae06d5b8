using ABV.Example;
using Xunit;
using static ClientFixture;

public class MessagesTests
{
    [Fact]
    public void MessagesShowTheInviteFromTheNotificationThread()
    {
        Start("device-anna");
        Host.Click("Menu/MessagesButton");
        string screen = Screen();
        Assert.Contains("Messages/Content/Invite(Clone)/Text: Ben invites you to play ABV.", screen);
        Assert.Contains("[Messages/Content/Invite(Clone)/Accept] Accept", screen);
        Assert.Contains("[Messages/Content/Invite(Clone)/Reject] Reject", screen);
        Assert.DoesNotContain("Blocker/", screen);
    }
}
