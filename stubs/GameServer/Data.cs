// Stand-in for the game server: the state it keeps in memory, seeded from the data file.
using System;
using System.Collections.Generic;
using _GarvoVoLibs;
using garvoVo.BaseLogic.Profile;
using garvoVo.Logic.ABV.Model;
using garvoVo.Logic.Base.garvoVoMessaging;
using Newtonsoft.Json;

namespace GameServer
{
    public class Data
    {
        public List<Account> Accounts;
        public List<Game> Games;
        public Dictionary<string, int> ProfilePics;
        public List<string> FreeIAPs;
    }

    public class Account
    {
        public string DeviceId;
        public string Email;
        public garvoVoAccountInfo Info;
        public List<Guid> Friends = new List<Guid>();
        public Statistics Statistics = new Statistics();
        public string Rank = "Rank0";
        public List<string> IAPs = new List<string>();
        public ChatThread Notifications = new ChatThread();
        public List<garvoVoMessageBase> Inbox = new List<garvoVoMessageBase>();

        public Guid Id
        {
            get { return Info.garvoVoId; }
        }
    }

    public class AnyGuidConverter : SmallGuidConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Guid id;
            return Guid.TryParse(reader.Value.ToString(), out id) ? id : base.ReadJson(reader, objectType, existingValue, serializer);
        }
    }
}
