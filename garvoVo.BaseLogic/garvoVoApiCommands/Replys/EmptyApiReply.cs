using System;

namespace garvoVo.BaseLogic.garvoVoApiCommands.Replys
{
    [Serializable]
    public class EmptyApiReply
    {
    }
}
