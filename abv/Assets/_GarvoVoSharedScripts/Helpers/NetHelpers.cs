using System.Linq;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;

namespace _GarvoVoSharedScripts.Helpers
{
    public static class NetHelpers
    {
        // Refreshes the badge with the number of running games where it is my turn.
        public static void CheckForOpenGamesWhereItIsMyTurn()
        {
            MessageManager.GameHub.MyGames(new EmptySignal()).Done(signal =>
                BaseManagerHolder.OnlinePlayManager.SetOpenOnlineGames(
                    signal.Games.Count(game => !game.MetaGameInfos.GameEnded && game.CurrentPlayer == signal.UserId)));
        }

        public static void CheckIfUserIsInRankedQueue(string gamePrefix)
        {
            MessageManager.GameHub.IsInRankedQueue(new StringSignal(gamePrefix)).Done(signal =>
                MatchmakingSelectManager._.SetInQueue(signal.Value));
        }
    }
}
