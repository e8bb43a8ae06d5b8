namespace Assets._GarvoVoSharedScripts.UI.MenuScreen
{
    public enum SountType
    {
        FX,
        Music,
        NoMusic_FX
    }
}
