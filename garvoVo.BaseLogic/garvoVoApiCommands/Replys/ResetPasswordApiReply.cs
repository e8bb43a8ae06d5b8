using System;

namespace garvoVo.BaseLogic.garvoVoApiCommands.Replys
{
    [Serializable]
    public class ResetPasswordApiReply : EmptyApiReply
    {
        public bool Done { get; set; }

        public string ResetPasswordError { get; set; }
    }
}
