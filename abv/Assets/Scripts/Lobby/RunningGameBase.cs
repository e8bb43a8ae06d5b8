using System;
using Assets._GarvoVoLibs.Net;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.garvoVoMessaging;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Chat;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Matchmaking;
using garvoVo.Logic.ABV.Model;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public abstract class RunningGameBase<TGame, TPlayer, TStatistics> : MonoBehaviour
    where TGame : IBaseGame<TGame, TPlayer, TStatistics>
    where TPlayer : IBasePlayer<TPlayer, TStatistics>
    where TStatistics : IGameStatistics
{
    public Button AcceptButton, RejectButton, SurrenderButton, VictoryButton;
    public GameObject Focus;
    public Text Gametype, OppenentName, Turn, TimeLeft, ActionPending;
    public RawImage OpponentRawImage;
    protected bool updatetime;
    protected TGame game;
    protected TPlayer opponent;
    private NotifyCustomTwoPlayerGameCreated invite;

    public Guid GameId
    {
        get { return invite != null ? invite.GameId : game.GetId(); }
    }

    public abstract void Init(TGame g, bool infocus);
    protected abstract void AddAdditionalInfo(IAdditionalGameData additionalGameData);
    protected abstract void SetVisibilityAdditionalElements(bool visible);

    public void InitInvite(NotifyCustomTwoPlayerGameCreated message)
    {
        invite = message;
        updatetime = false;
        SetVisibilityAdditionalElements(false);
        AcceptButton.gameObject.SetActive(true);
        RejectButton.gameObject.SetActive(true);
        SurrenderButton.gameObject.SetActive(false);
        VictoryButton.gameObject.SetActive(false);
        Focus.SetActive(false);
        TimeLeft.gameObject.SetActive(false);
        Gametype.text = ScriptLocalization.Get(GameType.Player.ToString());
        OppenentName.text = message.CreatorName;
        Turn.text = string.Empty;
        ActionPending.text = string.Format(ScriptLocalization.Get("NotificationGameInvite"), message.CreatorName);
        ProfileManagerBase.GetProfileImage(message.CreatorPicture ?? "abv_std").Done(texture => OpponentRawImage.texture = texture);
        if (message.AdditionalGameData != null)
            AddAdditionalInfo(message.AdditionalGameData);
    }

    private void Update()
    {
        if (updatetime)
            UpdateTime();
    }

    public void UpdateTime()
    {
        MetaGameInfos info = ((Game)(object)game).MetaGameInfos;
        TimeSpan left = info.LastTurnUTC.AddMinutes(info.TurnTimeInMinutes) - ServerTimeHolder.Instance.Time;
        if (left < TimeSpan.Zero)
            left = TimeSpan.Zero;
        TimeLeft.text = string.Format("{0}:{1:00}", (int)left.TotalHours, left.Minutes);
    }

    public void GameClicked()
    {
        if (invite == null)
            MenuScreenManagerBase<TGame, TPlayer, TStatistics>.Instance.ReloadGame(game);
    }

    public void SurrenderClicked()
    {
        MessageManager._.RequestSurrenderAction(AccountInformationHolder.Instance.Id, game.GetId());
    }

    public void AcceptClicked()
    {
        Answer(true);
    }

    public void RejectClicked()
    {
        Answer(false);
    }

    private void Answer(bool accept)
    {
        MessageManager._.GetGameHub().CustomGameReply(new CustomGameReplySignal(accept, invite.GameId)).Done(() =>
            Net.Social.RemovePersistedNotification(new RemovePersistedNotificationSignal(invite.MessageID, invite.CreatorID)).Always(() =>
            {
                if (accept)
                    MenuScreenManagerBase<TGame, TPlayer, TStatistics>.Instance.RunningClicked(invite.GameId);
                else
                    Destroy(gameObject);
            }));
    }
}
