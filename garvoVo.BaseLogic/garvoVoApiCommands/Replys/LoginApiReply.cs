using System;

namespace garvoVo.BaseLogic.garvoVoApiCommands.Replys
{
    [Serializable]
    public class LoginApiReply : EmptyApiReply
    {
        public string Token { get; set; }

        public Guid AccountId { get; set; }

        public DateTime ValidUntilUTC { get; set; }
    }
}
