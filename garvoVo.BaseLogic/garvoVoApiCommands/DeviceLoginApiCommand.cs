using System;

namespace garvoVo.Logic.Base.garvoVoApiCommands
{
    // logs in the account of this device; the server registers an unknown device
    [Serializable]
    public class DeviceLoginApiCommand
    {
        public string DeviceId { get; set; }

        public string GamePrefix { get; set; }
    }
}
