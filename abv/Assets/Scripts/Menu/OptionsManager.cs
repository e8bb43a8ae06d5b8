using UnityEngine.UI;

public class OptionsManager : zfMonoBehaviourSingleton<OptionsManager>
{
    public SetLanguage[] LanguageToggles;
    public Toggle SoundToggle;
    public Toggle QualityToggle;

    public void Init()
    {
        foreach (var language in LanguageToggles)
        {
            language.Init();
        }
        SoundToggle.isOn = SoundManager.Instance.PlaySoundFX;
        QualityToggle.isOn = QualityManager.Instance.QualitySetting;
    }

    public void SoundToggled(bool on)
    {
        SoundManager.Instance.TogglePlayMusic(on);
        SoundManager.Instance.TogglePlaySoundFX(on);
    }

    public void QualityToggled(bool on)
    {
        QualityManager.Instance.QualitySetting = on;
    }

    public void SetSpeed(int speed)
    {
        SpeedSlided(speed);
    }

    public void SpeedSlided(float speed)
    {
        zfTransitionQueueManager.Instance.Speed = speed;
    }
}
