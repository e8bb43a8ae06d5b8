using ABV.Example;
using I2.Loc;
using UnityEngine;
using Xunit;
using static ClientFixture;

public class OptionsTests
{
    [Fact]
    public void LanguageToggleSwitchesTheShownTermsToGermanAndBack()
    {
        Start("device-anna");
        try
        {
            Host.Click("Menu/OptionsButton");
            Host.Toggle("Options/German", true);
            Assert.Contains("toggle Options/English: off", Screen());
            Host.Click("Menu/RunningButton");
            string german = Screen();
            Assert.Contains("/Status: Du bist dran", german);
            Assert.Contains("/ExtraName1: Werkstatt", german);
            Host.Click("Menu/OptionsButton");
            Host.Toggle("Options/English", true);
            Assert.Contains("toggle Options/German: off", Screen());
            Host.Click("Menu/RunningButton");
            Assert.Contains("/Status: Your turn", Screen());
        }
        finally
        {
            LocalizationManager.CurrentLanguage = "English";
        }
    }

    [Fact]
    public void SoundAndQualityTogglesAreStoredAndStopTheMusic()
    {
        Start("device-anna");
        Host.Click("Menu/OptionsButton");
        var theme = Host.Find("Sound/Theme").GetComponent<AudioSource>();
        Assert.Contains("toggle Options/Sound: on", Screen());
        Assert.True(theme.isPlaying);
        Host.Toggle("Options/Sound", false);
        Assert.False(theme.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("PlayMusic", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("PlaySoundFX", 1));
        Host.Toggle("Options/Sound", true);
        Assert.True(theme.isPlaying);
        var effects = Host.Find("Effects");
        Assert.True(effects.activeSelf);
        Host.Toggle("Options/Quality", false);
        Assert.Equal(0, PlayerPrefs.GetInt("QualitySetting", 1));
        Assert.False(effects.activeSelf);
        Host.Toggle("Options/Quality", true);
        Assert.Equal(1, PlayerPrefs.GetInt("QualitySetting", 0));
        Assert.True(effects.activeSelf);
    }
}
