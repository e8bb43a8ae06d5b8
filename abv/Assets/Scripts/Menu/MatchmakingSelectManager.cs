using garvoVo.Logic.ABV.Model;
using UnityEngine;

public class MatchmakingSelectManager : zfMonoBehaviourSingleton<MatchmakingSelectManager>
{
    public GameObject JoinPanel;
    public GameObject InQueueIndicator;

    public void Init(bool automatchmake)
    {
        if (automatchmake)
        {
            JoinQueueClicked();
        }
        else
        {
            JoinPanel.SetActive(true);
        }
    }

    public void JoinQueueClicked()
    {
        JoinPanel.SetActive(false);
        MatchMakingManagerBase<Game, Player, Statistics>.Instance.JoinMatchMakingQueue();
    }

    public void CloseClicked()
    {
        JoinPanel.SetActive(false);
    }

    public void SetInQueue(bool inQueue)
    {
        InQueueIndicator.SetActive(inQueue);
    }
}
