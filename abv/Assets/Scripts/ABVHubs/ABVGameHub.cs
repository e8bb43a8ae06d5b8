using Assets._GarvoVoLibs.Net.SignalRHubs;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Chat;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Games;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.IAP;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Matchmaking;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Statistics;
using Promises;
using Game = garvoVo.Logic.ABV.Model.Game;

namespace Assets.Scripts.ABVHubs
{
    // Typed proxy of the server's ABV game hub.
    public class ABVGameHub : IGameHubBase
    {
        private const string Hub = "abv";

        public Promise<GameReplySignal<Game>> Game(GameSignal signal)
        {
            return SRManager._.Call<GameReplySignal<Game>, GameSignal>(Hub, "Game", signal);
        }

        public Promise<MyGamesReplySignal<Game>> MyGames(EmptySignal signal)
        {
            return SRManager._.Call<MyGamesReplySignal<Game>, EmptySignal>(Hub, "MyGames", signal);
        }

        public Promise<StatisticsReplySignal> Statistics(GuidSignal accountId)
        {
            return SRManager._.Call<StatisticsReplySignal, GuidSignal>(Hub, "Statistics", accountId);
        }

        public Promise<RankingReplySignal> Ranking(GuidSignal accountId)
        {
            return SRManager._.Call<RankingReplySignal, GuidSignal>(Hub, "Ranking", accountId);
        }

        public Promise<GuidSignal> CustomGame(CustomGameSignal signal)
        {
            return SRManager._.Call<GuidSignal, CustomGameSignal>(Hub, "CustomGame", signal);
        }

        public Promise<EmptySignal> CustomGameReply(CustomGameReplySignal signal)
        {
            return SRManager._.Call<EmptySignal, CustomGameReplySignal>(Hub, "CustomGameReply", signal);
        }

        public Promise<EmptySignal> JoinQueue(JoinQueueSignal signal)
        {
            return SRManager._.Call<EmptySignal, JoinQueueSignal>(Hub, "JoinQueue", signal);
        }

        public Promise<EmptySignal> FastQueue(BoolSignal join)
        {
            return SRManager._.Call<EmptySignal, BoolSignal>(Hub, "FastQueue", join);
        }

        public Promise<BoolSignal> IsInRankedQueue(StringSignal gamePrefix)
        {
            return SRManager._.Call<BoolSignal, StringSignal>(Hub, "IsInRankedQueue", gamePrefix);
        }

        public Promise<EmptySignal> ChatInGame(ChatInGameSignal signal)
        {
            return SRManager._.Call<EmptySignal, ChatInGameSignal>(Hub, "ChatInGame", signal);
        }

        public Promise<EmptySignal> Surrender(GuidSignal signal)
        {
            return SRManager._.Call<EmptySignal, GuidSignal>(Hub, "Surrender", signal);
        }

        public Promise<IAPsSignal> IAPs(EmptySignal signal)
        {
            return SRManager._.Call<IAPsSignal, EmptySignal>(Hub, "IAPs", signal);
        }
    }
}
