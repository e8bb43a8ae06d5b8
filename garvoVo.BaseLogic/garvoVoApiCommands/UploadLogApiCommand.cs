using System;

namespace garvoVo.Logic.Base.garvoVoApiCommands
{
    [Serializable]
    public class UploadLogApiCommand
    {
        public Guid GameId { get; set; }

        public string UserText { get; set; }

        public string GamePrefix { get; set; }

        public string Log { get; set; }
    }
}
