namespace garvoVo.BaseLogic.garvoVoMessaging.Signals
{
    public interface IddNetSignal
    {
    }
}
