using System;

namespace garvoVo.Logic.Base.garvoVoApiCommands
{
    [Serializable]
    public class ResetPasswordApiCommand
    {
        public string Email { get; set; }

        public string NewPassword { get; set; }

        public string Token { get; set; }
    }
}
