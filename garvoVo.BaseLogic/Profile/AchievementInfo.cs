using System;

namespace garvoVo.BaseLogic.Profile
{
    [Serializable]
    public class AchievementInfo
    {
    }
}
