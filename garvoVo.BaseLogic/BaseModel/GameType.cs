namespace garvoVo.BaseLogic.BaseModel
{
    public enum GameType
    {
        LocalAI,
        Player,
        DUO
    }
}
