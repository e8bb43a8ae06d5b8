using System;
using garvoVo.BaseLogic.BaseModel;
using UnityEngine;
using UnityEngine.UI;

public class GoToNextGameManager : zfMonoBehaviourSingleton<GoToNextGameManager>
{
    public GameObject NextGameButton;
    public Text CountText;
    private Guid next;

    public void UpdateData()
    {
        int count = 0;
        foreach (var data in GameHolder._.Games.Values)
        {
            var game = data.Data;
            if (game.Id != GameHolder._.CurrentGameGuid && !game.MetaGameInfos.GameEnded && game.MetaGameInfos.GameType != GameType.LocalAI && game.CurrentPlayer == AccountInformationHolder.Instance.Id)
            {
                next = game.Id;
                count++;
            }
        }
        NextGameButton.SetActive(count > 0);
        CountText.text = count.ToString();
    }

    public void NextClicked()
    {
        MessageManager._.RequestChangeGame(next);
    }
}
