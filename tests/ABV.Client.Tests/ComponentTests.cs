using System;
using System.Net;
using System.Net.Sockets;
using ABV.Example;
using garvoVo.BaseLogic.garvoVoApiCommands.Replys;
using Assets._GarvoVoLibs.SimpleEncryption;
using Assets._GarvoVoSharedScripts.SteamPoster;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static ClientFixture;
using static UnityEngine.Color;
using static InputFieldNavigation;

public class ComponentTests
{
    [Fact]
    public void CaesarShiftsBothWaysAndCryptDecryptsWhatItEncrypted()
    {
        Assert.Equal("bcd", Obfuscator.Caesar("abc", 1));
        string edge = "\u0000a\uffff";
        Assert.Equal("\u0001b\u0000", Obfuscator.Caesar(edge, 1));
        Assert.Equal(edge, Obfuscator.Caesar(Obfuscator.Caesar(edge, 1), -1));
        Assert.Equal(edge, Obfuscator.Caesar(Obfuscator.Caesar(edge, -1), 1));
        string crypt = "Bertha's farm ä".Crypt();
        Assert.Equal("2Vu37NPuketJDVZ0EKhIuWkMw7o2dqMz/v02pwVhOV0=", crypt);
        Assert.Equal("Bertha's farm ä", crypt.Decrypt());
    }

    [Fact]
    public void GuidsTravelAsShortTextAndEmptyAsUnderscore()
    {
        var s = WebServiceHelper.JsonSettings;
        var id = new Guid(new byte[] { 255, 255, 255, 251, 239, 190, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
        string json = JsonConvert.SerializeObject(new[] { id, Guid.Empty }, s);
        Assert.Equal("[\"____----AAAAAAAAAAAAAA\",\"_\"]", json);
        Assert.Equal(new[] { id, Guid.Empty }, JsonConvert.DeserializeObject<Guid[]>(json, s));
    }

    [Fact]
    public void SteamPostGivesTheReplyTextAndRejectsOnFailure()
    {
        EngineHost.Reset();
        string text = null;
        int failed = 0;
        SteamPoster.ApiAddress = Url + "api/";
        SteamPoster.Post("DeviceLoginApiCommand", "{\"DeviceId\":\"device-anna\",\"GamePrefix\":\"abv\"}").Done(t => text = t).Fail(() => failed++);
        SteamPoster.Post("NoSuchCommand", "{}").Fail(() => failed++);
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        SteamPoster.ApiAddress = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/";
        closed.Stop();
        SteamPoster.Post("DeviceLoginApiCommand", "{}").Fail(() => failed++);
        Host.Settle();
        Assert.Equal(Anna, JsonConvert.DeserializeObject<LoginApiReply>(text, WebServiceHelper.JsonSettings).AccountId.ToString());
        Assert.Equal(2, failed);
    }

    static bool Shows(Material m, Color mult, Color add)
    {
        Color x = m.GetColor("_MultColor"), y = m.GetColor("_AddColor");
        return Math.Abs(x.r - mult.r) + Math.Abs(x.g - mult.g) + Math.Abs(y.g - add.g) < 0.001;
    }

    static bool Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Host.FrameTime)
        {
            Host.Frame();
        }
        return done();
    }

    [Fact]
    public void MaterialColoursStartAtTheFirstTweenToTheNextAndWrapAndOnlyOneTweenerRuns()
    {
        EngineHost.Reset();
        Material a = new Material(), b = new Material();
        AutoMaterialTweener Tweener() => new GameObject("Sky").AddComponent<AutoMaterialTweener>();
        var first = Tweener();
        (first.TargetMaterials, first.MultColors, first.AddColors) = (new[] { a, b }, new[] { red, green }, new[] { black, white });
        Host.Frame();
        Assert.True(Shows(a, red, black) && Shows(b, red, black));
        Assert.True(Until(() => Shows(a, green, white) && Shows(b, green, white), 1));
        Assert.True(Until(() => Shows(a, red, black) && Shows(b, red, black), 1.2f));
        var second = Tweener().gameObject;
        Host.Frame();
        Assert.True(second == null);
    }

    [Fact]
    public void FollowingLabelHidesItsChildOffScreenAndShrinksWithDistance()
    {
        EngineHost.Reset();
        new GameObject("Camera").AddComponent<Camera>();
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);
        var rect = new GameObject("Label").AddComponent<RectTransform>();
        rect.SetParent(canvas.transform);
        var icon = new GameObject("Icon");
        icon.transform.SetParent(rect);
        var barn = new GameObject("Barn").transform;
        var follow = rect.gameObject.AddComponent<Follow3dObject>();
        (follow.ObjectToFollow, follow.ObjectCanvas) = (barn, canvas.AddComponent<Canvas>());
        barn.position = new Vector3(10, 0, 100);
        Host.Frame();
        Assert.Equal(62.35, rect.anchoredPosition.x, 1);
        Assert.Equal(0.5f, rect.localScale.x, 2);
        barn.position = new Vector3(100, 0, 10);
        Host.Frame();
        Assert.False(icon.activeSelf);
        barn.position = new Vector3(0, 0, 10);
        Host.Frame();
        Assert.True(icon.activeSelf);
        Assert.Equal(Vector3.one, rect.localScale);
    }

    [Fact]
    public void CreditsScrollFromTheTopToTheEndAndStartOverWhenReopened()
    {
        Start("device-anna");
        var scroll = Host.Find("Credits/Scroll").GetComponent<ScrollRect>();
        scroll.GetComponent<AutoScroll>().CycleTime = 4;
        Host.Click("Menu/CreditsButton");
        float y = scroll.normalizedPosition.y;
        Assert.InRange(y, 0.5f, 0.99f);
        Host.Wait(1);
        Assert.InRange(scroll.normalizedPosition.y, y - 0.27f, y - 0.23f);
        Host.Wait(4);
        Assert.Equal(0, scroll.normalizedPosition.y, 1);
        Host.Click("Menu/TutorialButton");
        Host.Click("Menu/CreditsButton");
        Assert.InRange(scroll.normalizedPosition.x, 0.5f, 0.99f);
    }

    static string Selected() => EventSystem.current.currentSelectedGameObject.name;

    [Fact]
    public void TabAndShiftTabMoveThroughTheResetPasswordFields()
    {
        Start("device-anna");
        Host.Key(KeyCode.Tab);
        Assert.Equal("PlayButton", Selected());
        Host.Click("Menu/ProfileButton");
        Host.Click("Profile/Login/Forgot");
        Host.Find("ResetPassword/Email").GetComponent<InputField>().Select();
        Host.Key(KeyCode.Tab);
        Assert.Equal("Domain", Selected());
        Host.Key(KeyCode.Tab);
        Assert.Equal("Ending", Selected());
        EngineHost.PressKey(KeyCode.LeftShift);
        Host.Key(KeyCode.Tab);
        Assert.Equal("Domain", Selected());
    }

    [Fact]
    public void TabInAFieldMovesToTheFieldBelowOrAbove()
    {
        EngineHost.Reset();
        new GameObject("Events").AddComponent<EventSystem>();
        InputField Field(string name) => new GameObject(name).AddComponent<InputField>();
        var top = Field("Name");
        Field("Mail");
        var bottom = Field("Password");
        top.gameObject.AddComponent<InputFieldNavigation>().Direction = NavigationDirection.Down;
        bottom.gameObject.AddComponent<InputFieldNavigation>().Direction = NavigationDirection.Up;
        top.Select();
        Host.Key(KeyCode.Tab);
        Assert.Equal("Mail", Selected());
        Host.Key(KeyCode.Tab);
        Assert.Equal("Mail", Selected());
        bottom.Select();
        Host.Key(KeyCode.Tab);
        Assert.Equal("Mail", Selected());
    }
}
