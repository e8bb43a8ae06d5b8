using System;

// The last known server time (UTC).
public class ServerTimeHolder : zfMonoBehaviourSingleton<ServerTimeHolder>
{
    public DateTime Time { get; set; }
}
