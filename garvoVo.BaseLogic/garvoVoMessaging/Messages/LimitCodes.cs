namespace garvoVo.BaseLogic.garvoVoMessaging.Messages
{
    public enum LimitCodes
    {
        FRIENDS,
        GAMES
    }
}
