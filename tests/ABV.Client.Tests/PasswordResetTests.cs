using System;
using System.IO;
using System.Text.RegularExpressions;
using ABV.Example;
using Xunit;
using static ClientFixture;

public class PasswordResetTests
{
    // what the server stand-in prints to its console while the action runs
    public static string ServerConsole(Action action)
    {
        var previous = Console.Out;
        var output = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(output));
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(previous);
        }
        return output.ToString();
    }

    // the action's requests fail at the server; the failure shows on the blocker
    static void Failing(Action action)
    {
        string url = WebServiceHelper._.BaseUrl;
        WebServiceHelper._.BaseUrl = url + "down/";
        action();
        WebServiceHelper._.BaseUrl = url;
        Assert.Contains("[Blocker/Button] Ok", Screen());
    }

    static void OpenResetWith(string name, string domain, string ending)
    {
        Start("device-anna");
        Host.Click("Menu/ProfileButton");
        Host.Click("Profile/Login/Forgot");
        Host.Type("ResetPassword/Email", name);
        Host.Type("ResetPassword/Domain", domain);
        Host.Type("ResetPassword/Ending", ending);
    }

    [Fact]
    public void WrongOrUnknownEmailIsRefused()
    {
        OpenResetWith("anna", "", "");
        Host.Click("ResetPassword/Send");
        Assert.Contains("ResetPassword/EmailLabel: E-mail: name @ domain . ending (red)", Screen());
        Host.Type("ResetPassword/Domain", "nowhere");
        Host.Type("ResetPassword/Ending", "com");
        Failing(() => Host.Click("ResetPassword/Send"));
        Host.Click("Blocker/Button");
        Assert.Contains("[ResetPassword/Send]", Screen());
        Host.Click("ResetPassword/Send");
        string screen = Screen();
        Assert.Contains("Blocker/Text: Unknown e-mail address", screen);
        Assert.DoesNotContain("ResetCode/", screen);
        Host.Click("Blocker/Button");
        Assert.Contains("[Profile/Login/Forgot]", Screen());
    }

    [Fact]
    public void CodeFromTheMailSetsTheNewPassword()
    {
        OpenResetWith("clara", "example", "com");
        string mail = ServerConsole(() => Host.Click("ResetPassword/Send"));
        Assert.Contains("[ResetCode/Reset]", Screen());
        Host.Type("ResetCode/Password", "secret");
        Host.Type("ResetCode/Repeat", "other");
        Host.Click("ResetCode/Reset");
        string refused = Screen();
        Assert.Contains("ResetCode/CodeLabel: Code (red)", refused);
        Assert.Contains("ResetCode/PasswordLabel: Password\n", refused);
        Assert.Contains("ResetCode/RepeatLabel: Repeat (red)", refused);
        Assert.DoesNotContain("Blocker/", refused);
        Host.Type("ResetCode/Code", "wrong");
        Host.Type("ResetCode/Repeat", "secret");
        Host.Click("ResetCode/Reset");
        Assert.Contains("Blocker/Text: Wrong reset code", Screen());
        Host.Click("Blocker/Button");
        Host.Type("ResetCode/Code", Regex.Match(mail, @"code is (\d+)").Groups[1].Value);
        Failing(() => Host.Click("ResetCode/Reset"));
        Host.Click("Blocker/Button");
        Host.Click("ResetCode/Reset");
        string screen = Screen();
        Assert.DoesNotContain("ResetCode/", screen);
        Assert.DoesNotContain("Blocker/", screen);
        Assert.Contains("[Profile/Login/Forgot]", screen);
    }
}
