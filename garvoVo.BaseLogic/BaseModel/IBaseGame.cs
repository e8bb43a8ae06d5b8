using System;

namespace garvoVo.BaseLogic.BaseModel
{
    public interface IBaseGameBase
    {
    }

    public interface IBaseGame<TGame, TPlayer, TStatistics> : IBaseGameBase
        where TGame : IBaseGame<TGame, TPlayer, TStatistics>
        where TPlayer : IBasePlayer<TPlayer, TStatistics>
        where TStatistics : IGameStatistics
    {
        Guid GetId();
    }

    public interface IBasePlayer<TPlayer, TStatistics>
        where TPlayer : IBasePlayer<TPlayer, TStatistics>
        where TStatistics : IGameStatistics
    {
    }

    public interface IAdditionalGameData
    {
    }
}
