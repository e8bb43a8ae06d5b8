using System;

namespace garvoVo.BaseLogic.BaseModel
{
    [Serializable]
    public class GameReplayData
    {
    }
}
