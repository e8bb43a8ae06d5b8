using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Matchmaking;
using Promises;

namespace Assets._GarvoVoLibs.Net.SignalRHubs
{
    public interface IGameHubBase
    {
        Promise<EmptySignal> CustomGameReply(CustomGameReplySignal signal);
    }
}
