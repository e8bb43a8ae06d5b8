using System;
using System.Collections;
using System.Collections.Generic;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.garvoVoMessaging;
using UnityEngine;
using UnityEngine.UI;

public abstract class OnlinePlayManagerBase<TGame, TPlayer, TStatistics> : zfMonoBehaviourSingleton<OnlinePlayManagerBase<TGame, TPlayer, TStatistics>>, IOnlinePlayManager
    where TGame : IBaseGame<TGame, TPlayer, TStatistics>
    where TPlayer : IBasePlayer<TPlayer, TStatistics>
    where TStatistics : IGameStatistics
{
    public GameObject RunningGamePrefab;
    public Transform RunningGamesContent;
    public ScrollRect RunningGamesRect;
    public GameObject OpenGamesBadge;
    public Text OpenGamesText;
    public Dictionary<Guid, TGame> allgames = new Dictionary<Guid, TGame>();
    private Guid focus;
    private bool openFocus;

    public abstract void MyGamesAPICall(Guid focusid);
    protected abstract void RefitGame(TGame game);
    protected abstract void AddGame(TGame game, Guid focusid);

    public IEnumerator Init(Guid focusid)
    {
        Clear();
        focus = focusid;
        openFocus = false;
        MyGamesAPICall(focusid);
        yield break;
    }

    public IEnumerator Fill(List<TGame> games, List<TGame> duoGames, List<NotifyCustomTwoPlayerGameCreated> invites, Guid focusid)
    {
        games.AddRange(duoGames.FindAll(duo => !games.Exists(game => game.GetId().Equals(duo.GetId()))));
        foreach (var game in games)
        {
            if (invites.Exists(invite => invite.GameId == game.GetId()))
                continue;
            AddGame(game, focusid);
            yield return null;
        }
        foreach (var invite in invites)
        {
            GameObject entry = Instantiate(RunningGamePrefab);
            entry.GetComponent<RunningGameBase<TGame, TPlayer, TStatistics>>().InitInvite(invite);
            entry.transform.SetParent(RunningGamesContent);
            entry.transform.localScale = Vector3.one;
            yield return null;
        }
        OpenFocus();
    }

    public void Clear()
    {
        foreach (Transform child in RunningGamesContent)
            Destroy(child.gameObject);
    }

    public void RemoveGame(Guid gameid)
    {
        allgames.Remove(gameid);
        foreach (var entry in Entries())
            if (entry.GameId == gameid)
                Destroy(entry.gameObject);
    }

    public virtual void UpdateGame(Guid gameid)
    {
        TGame game = GameHolderBase<TGame, TPlayer, TStatistics>.Instance.Games[gameid].Data;
        allgames[gameid] = game;
        foreach (var entry in Entries())
            if (entry.GameId == gameid)
                entry.Init(game, entry.Focus.activeSelf);
    }

    public void GoToLastGame()
    {
        openFocus = true;
        OpenFocus();
    }

    public void AddGameForDebugging(TGame game)
    {
        focus = game.GetId();
        allgames[focus] = game;
        AddGame(game, focus);
    }

    public void SetOpenOnlineGames(int count)
    {
        OpenGamesBadge.SetActive(count > 0);
        OpenGamesText.text = count.ToString();
    }

    private void OpenFocus()
    {
        TGame game;
        if (openFocus && allgames.TryGetValue(focus, out game))
        {
            openFocus = false;
            MessageManager._.DisplayReloadGame(game);
        }
    }

    private List<RunningGameBase<TGame, TPlayer, TStatistics>> Entries()
    {
        var entries = new List<RunningGameBase<TGame, TPlayer, TStatistics>>();
        foreach (Transform child in RunningGamesContent)
            entries.Add(child.GetComponent<RunningGameBase<TGame, TPlayer, TStatistics>>());
        return entries;
    }
}
