using System;
using garvoVo.BaseLogic.Helpers;
using Xunit;

public class SocialHelpersTests
{
    [Fact]
    public void ChatThreadIdIsTheSameWhoeverSends()
    {
        var a = Guid.NewGuid();
        var b = Guid.NewGuid();
        string id = SocialHelpers.CalculateChatThreadIdForTwoUsers(a, b);
        Assert.Equal(id, SocialHelpers.CalculateChatThreadIdForTwoUsers(b, a));
        Assert.Contains(a.ToString(), id);
        Assert.Contains(b.ToString(), id);
    }
}
