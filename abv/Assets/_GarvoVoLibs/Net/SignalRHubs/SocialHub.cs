using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Chat;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Social;
using Promises;

namespace Assets._GarvoVoLibs.Net.SignalRHubs
{
    // Typed proxy of the server's social hub.
    public class SocialHub
    {
        private const string Hub = "social";

        public Promise<AccountInfoSignal> MyProfile(EmptySignal signal)
        {
            return SRManager._.Call<AccountInfoSignal, EmptySignal>(Hub, "MyProfile", signal);
        }

        public Promise<AccountInfoSignal> Profile(GuidSignal accountId)
        {
            return SRManager._.Call<AccountInfoSignal, GuidSignal>(Hub, "Profile", accountId);
        }

        public Promise<FriendInfosSignal> Friends(GuidSignal accountId)
        {
            return SRManager._.Call<FriendInfosSignal, GuidSignal>(Hub, "Friends", accountId);
        }

        public Promise ReportOnline(StringSignal gamePrefix)
        {
            return SRManager._.Call<EmptySignal, StringSignal>(Hub, "ReportOnline", gamePrefix);
        }

        public Promise<AvailableProfilePicsSignal> AvailableProfilePics(EmptySignal signal)
        {
            return SRManager._.Call<AvailableProfilePicsSignal, EmptySignal>(Hub, "AvailableProfilePics", signal);
        }

        public Promise<ChatThreadSignal> RequestNotificationsThreadForUser(StringSignal gamePrefix)
        {
            return SRManager._.Call<ChatThreadSignal, StringSignal>(Hub, "RequestNotificationsThreadForUser", gamePrefix);
        }

        public Promise<EmptySignal> RemovePersistedNotification(RemovePersistedNotificationSignal signal)
        {
            return SRManager._.Call<EmptySignal, RemovePersistedNotificationSignal>(Hub, "RemovePersistedNotification", signal);
        }
    }
}
