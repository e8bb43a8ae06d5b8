using Xunit;
using static ClientFixture;

public class MenuTests
{
    [Fact]
    public void MenuShowsItsButtonsAfterLoading()
    {
        Start("device-anna");
        string screen = Screen();
        Assert.Contains("Menu/PlayButton", screen);
        Assert.Contains("Menu/RunningButton", screen);
    }
}
