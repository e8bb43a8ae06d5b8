using System;

namespace garvoVo.BaseLogic.garvoVoApiCommands.Replys
{
    [Serializable]
    public class GuidApiReply : EmptyApiReply
    {
        public GuidApiReply()
        {
        }

        public GuidApiReply(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; set; }
    }
}
