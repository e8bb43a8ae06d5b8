using System;
using Assets._GarvoVoLibs.Net.SignalRHubs;

namespace Assets._GarvoVoLibs.Net
{
    // This client session and the social hub.
    public static class Net
    {
        public static readonly Guid SessionId = Guid.NewGuid();

        public static readonly SocialHub Social = new SocialHub();
    }
}
