public class YesNoActionPanelManager : zfMonoBehaviourSingleton<YesNoActionPanelManager>
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
