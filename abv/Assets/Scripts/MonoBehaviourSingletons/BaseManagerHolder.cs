using garvoVo.Logic.ABV.Model;

public interface IOnlinePlayManager
{
    void SetOpenOnlineGames(int count);
}

public static class BaseManagerHolder
{
    public static IOnlinePlayManager OnlinePlayManager
    {
        get { return OnlinePlayManagerBase<Game, Player, Statistics>.Instance; }
    }
}
