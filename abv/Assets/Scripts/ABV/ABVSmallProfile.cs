/*
 * Loads a compact profile for ID. A ranking request picks which rank image to show, and a
 * statistics request fills the ELO and match-count texts. Either failure shows an error blocker
 * that its Ok button dismisses.
 */
using Assets._GarvoVoLibs.Net;
using garvoVo.BaseLogic;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Statistics;
using garvoVo.Logic.ABV.Model;

public class ABVSmallProfile :SmallProfileManager
{
    protected override void GetRank()
    {
        MessageManager.GameHub.Ranking(new garvoVo.BaseLogic.garvoVoMessaging.Signals.GuidSignal(ID))
            .Done((signal) =>
            {
                // The rank name's characters from index 4 onward must form an integer, which picks
                // the one rank image left active; a value of 2 activates RankImages[2] and hides
                // the rest. A value outside the array leaves every image hidden.
                int rankindex = System.Convert.ToInt32(signal.RankingInfo.MyRankName.Substring(4));
                for (int i = 0; i < RankImages.Length; i++)
                {
                    RankImages[i].gameObject.SetActive(i == rankindex);
                }
            })
            .Fail((signal) =>
            {
                LoadingBlockerManager.Instance.ShowBlock("An error occured", "Ok", () =>
                {
                    LoadingBlockerManager.Instance.HideBlock();
                }, 0, false);
            });
    }

    protected override void GetStatistics()
    {
        // Shared statistics are cleared before loading, but unlike the full profile this reply is
        // not passed on to the manager.
        StatisticsManager<Statistics>.Instance.Clear();
        MessageManager.GameHub.Statistics(new garvoVo.BaseLogic.garvoVoMessaging.Signals.GuidSignal(ID))
            .Done((signal) =>
            {
                ELOText.text = signal.GameStatistics.CurrentELOScore.ToString();
                GamesWonText.text = signal.GameStatistics.WonMatches.ToString();
                GamesLostText.text = signal.GameStatistics.LostMatches.ToString();
                GamesPlayedText.text = signal.GameStatistics.PlayedMatches.ToString();
            })
            .Fail((reply) =>
            {
                LoadingBlockerManager.Instance.ShowBlock("An error occured", "Ok", () =>
                {
                    LoadingBlockerManager.Instance.HideBlock();
                }, 0, false);
            });
    }
}
