using System;
using System.Collections.Generic;

public abstract class GameHolderBase<TGame, TPlayer, TStatistics> : zfMonoBehaviourSingleton<GameHolderBase<TGame, TPlayer, TStatistics>>
{
    public Guid CurrentGameGuid;
    public IDictionary<Guid, GameData<TGame, TPlayer, TStatistics>> Games = new Dictionary<Guid, GameData<TGame, TPlayer, TStatistics>>();

    public GameData<TGame, TPlayer, TStatistics> GetCurrentGameData()
    {
        GameData<TGame, TPlayer, TStatistics> data;
        Games.TryGetValue(CurrentGameGuid, out data);
        return data;
    }
}

public class GameData<TGame, TPlayer, TStatistics>
{
    public TGame Data;
}
