namespace Assets._GarvoVoSharedScripts.BaseInterfaces
{
    public interface IMenuScreenManagerBase
    {
    }
}
