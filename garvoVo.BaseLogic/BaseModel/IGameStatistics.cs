namespace garvoVo.BaseLogic.BaseModel
{
    public interface IGameStatistics
    {
        int PlayedMatches { get; }
        int WonMatches { get; }
        int LostMatches { get; }
        int HighestELOScore { get; }
        int CurrentELOScore { get; }
        int PlayedFriendlyMatches { get; }
        int WonFriendlyMatches { get; }
        int LostFriendlyMatches { get; }
    }
}
