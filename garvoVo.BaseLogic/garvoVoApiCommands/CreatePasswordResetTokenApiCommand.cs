using System;

namespace garvoVo.Logic.Base.garvoVoApiCommands
{
    [Serializable]
    public class CreatePasswordResetTokenApiCommand
    {
        public string Email { get; set; }
    }
}
