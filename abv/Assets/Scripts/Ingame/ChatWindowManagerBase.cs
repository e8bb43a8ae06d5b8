using System;
using garvoVo.BaseLogic.BaseModel;

public class PlayerInformation
{
    public string PlayerName;
    public string PlayerUserName;
}

// In-game chat window: hands the messages on to GameChatManager.
public abstract class ChatWindowManagerBase<TGame, TPlayer, TStatistics> : zfMonoBehaviourSingleton<ChatWindowManagerBase<TGame, TPlayer, TStatistics>>
    where TGame : IBaseGame<TGame, TPlayer, TStatistics>
    where TPlayer : IBasePlayer<TPlayer, TStatistics>
    where TStatistics : IGameStatistics
{
    protected abstract int PlayerIndex(Guid accountId);

    public void NewMessage(string senderName, string senderId, string text)
    {
        GameChatManager.Instance.AddChat(text, PlayerIndex(new Guid(senderId)), senderName, true);
    }

    public void InitWindow(PlayerInformation player)
    {
        if (!GameChatManager.Instance.Shown)
        {
            GameChatManager.Instance.ChatButton.onClick.Invoke();
        }
    }
}
