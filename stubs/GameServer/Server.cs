// Stand-in for the game server: answers the client's REST, hub, poll and content requests from in-memory state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using _GarvoVoLibs;
using garvoVo.BaseLogic.BaseModel;
using garvoVo.BaseLogic.garvoVoApiCommands.Replys;
using garvoVo.BaseLogic.garvoVoMessaging;
using garvoVo.BaseLogic.garvoVoMessaging.Messages;
using garvoVo.BaseLogic.garvoVoMessaging.Signals;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Chat;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Games;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.IAP;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Matchmaking;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Social;
using garvoVo.BaseLogic.garvoVoMessaging.Signals.Statistics;
using garvoVo.BaseLogic.Profile;
using garvoVo.Logic.ABV.Model;
using garvoVo.Logic.Base.garvoVoApiCommands;
using garvoVo.Logic.Base.garvoVoMessaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public static class Server
    {
        const string Prefix = "abv";
        static readonly JsonSerializerSettings S = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, Converters = { new AnyGuidConverter() } };
        static readonly Random Rnd = new Random();
        static readonly Dictionary<string, Account> Tokens = new Dictionary<string, Account>();
        static readonly Dictionary<string, string> ResetCodes = new Dictionary<string, string>();
        static readonly Dictionary<string, Func<Account, string, string>> Hubs = new Dictionary<string, Func<Account, string, string>>();
        static readonly List<Account> Waiting = new List<Account>();
        static readonly List<UploadLogApiCommand> Logs = new List<UploadLogApiCommand>();
        static Data D;
        static string PicsDir;

        public static void Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : "data.json";
            D = JsonConvert.DeserializeObject<Data>(File.ReadAllText(file), S);
            PicsDir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), "profilepics");
            RegisterHubs();
            string url = "http://127.0.0.1:" + (args.Length > 1 ? args[1] : "5080") + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Console.WriteLine("listening on " + url);
            while (true)
            {
                HttpListenerContext c = listener.GetContext();
                try
                {
                    Serve(c);
                }
                catch (Exception)
                {
                }
            }
        }

        static void Serve(HttpListenerContext c)
        {
            byte[] bytes;
            try
            {
                object o = Handle(c);
                bytes = o as byte[] ?? Encoding.UTF8.GetBytes(o as string ?? JsonConvert.SerializeObject(o, S));
            }
            catch (Exception e)
            {
                if (c.Response.StatusCode == 200)
                {
                    c.Response.StatusCode = 500;
                }
                bytes = Encoding.UTF8.GetBytes(e.Message);
            }
            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
            c.Response.Close();
        }

        static object Handle(HttpListenerContext c)
        {
            string[] p = c.Request.Url.AbsolutePath.Trim('/').Split('/');
            string body = new StreamReader(c.Request.InputStream).ReadToEnd();
            if (p[0] == "api")
            {
                return Api(p[1], body);
            }
            if (p[0] == "content" && p[1] == "profilepics")
            {
                string pic = Path.Combine(PicsDir, Path.GetFileName(p[2]));
                if (!File.Exists(pic))
                {
                    throw Fail(c, 404, "Not found");
                }
                c.Response.ContentType = "image/png";
                return File.ReadAllBytes(pic);
            }
            if (p[0] == "standin" && p[1] == "push")
            {
                Type type = typeof(garvoVoMessageBase).Assembly.GetType((string)JObject.Parse(body)["MessageType"], true);
                Acc(Guid.Parse(p[2])).Inbox.Add((garvoVoMessageBase)JsonConvert.DeserializeObject(body, type, S));
                return "ok";
            }
            Account me;
            Tokens.TryGetValue((c.Request.Headers["Authorization"] ?? "").Replace("Bearer ", ""), out me);
            if (me == null)
            {
                throw Fail(c, 401, "Unauthorized");
            }
            Func<Account, string, string> hub;
            if (p[0] == "hubs" && Hubs.TryGetValue(p[1] + "/" + p[2], out hub))
            {
                return hub(me, body);
            }
            if (p[0] == "lp" && p[1] == "poll")
            {
                UnityJObjectPollReply reply = new UnityJObjectPollReply { Msgs = me.Inbox.Select(m => JObject.FromObject(m, JsonSerializer.Create(S))).ToList() };
                me.Inbox.Clear();
                return reply;
            }
            throw Fail(c, 404, "Not found");
        }

        static Exception Fail(HttpListenerContext c, int status, string text)
        {
            c.Response.StatusCode = status;
            return new Exception(text);
        }

        static T Read<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, S);
        }

        static object Api(string command, string body)
        {
            switch (command)
            {
                case "DeviceLoginApiCommand":
                    string device = Read<DeviceLoginApiCommand>(body).DeviceId;
                    Account a = D.Accounts.FirstOrDefault(x => x.DeviceId == device);
                    if (a == null)
                    {
                        a = new Account { DeviceId = device, Info = new garvoVoAccountInfo { garvoVoId = Guid.NewGuid(), DisplayName = "Player" + Rnd.Next(1000, 10000), ProfilePicUrl = "abv_std" } };
                        D.Accounts.Add(a);
                    }
                    string token = Guid.NewGuid().ToString("N");
                    Tokens[token] = a;
                    return new LoginApiReply { Token = token, AccountId = a.Id, ValidUntilUTC = DateTime.UtcNow.AddDays(1) };
                case "CreatePasswordResetTokenApiCommand":
                    string email = Read<CreatePasswordResetTokenApiCommand>(body).Email;
                    if (!D.Accounts.Any(x => x.Email == email))
                    {
                        return new ResetPasswordApiReply { ResetPasswordError = "Unknown e-mail address" };
                    }
                    ResetCodes[email] = Rnd.Next(100000, 1000000).ToString();
                    Console.WriteLine("Mail to " + email + ": your password reset code is " + ResetCodes[email]);
                    return new ResetPasswordApiReply { Done = true };
                case "ResetPasswordApiCommand":
                    ResetPasswordApiCommand r = Read<ResetPasswordApiCommand>(body);
                    string code;
                    if (r.Email == null || !ResetCodes.TryGetValue(r.Email, out code) || code != r.Token)
                    {
                        return new ResetPasswordApiReply { ResetPasswordError = "Wrong reset code" };
                    }
                    ResetCodes.Remove(r.Email);
                    return new ResetPasswordApiReply { Done = true };
                case "UploadLogApiCommand":
                    UploadLogApiCommand log = Read<UploadLogApiCommand>(body);
                    Logs.Add(log);
                    Console.WriteLine("Log uploaded (" + log.UserText + "):" + Environment.NewLine + log.Log);
                    return new EmptyApiReply();
            }
            throw new Exception("Unknown command " + command);
        }

        static void On<T, R>(string name, Func<Account, T, R> method) where T : garvoVoBaseSignal<T>, new() where R : garvoVoBaseSignal<R>, new()
        {
            Hubs[name] = (me, body) =>
            {
                R reply;
                try
                {
                    reply = method(me, Read<T>(body).Unpack(Read<T>));
                }
                catch (Exception e)
                {
                    reply = new R { Error = e.Message };
                }
                return JsonConvert.SerializeObject(reply.Pack(s => JsonConvert.SerializeObject(s, S)), S);
            };
        }

        static void RegisterHubs()
        {
            On<EmptySignal, AccountInfoSignal>("social/MyProfile", (me, s) => new AccountInfoSignal { AccountInfo = me.Info });
            On<GuidSignal, AccountInfoSignal>("social/Profile", (me, s) => new AccountInfoSignal { AccountInfo = Acc(s.Guid).Info });
            On<GuidSignal, FriendInfosSignal>("social/Friends", (me, s) => new FriendInfosSignal { Friends = Acc(s.Guid).Friends.Select(Acc).Select(f => new FriendInfo { garvoVoAccountID = f.Id, DisplayName = f.Info.DisplayName, ProfilePicUrl = f.Info.ProfilePicUrl, GamesInfo = f.Info.GamesInfo, AcceptedSelf = true, AcceptedOther = true }).ToList() });
            On<StringSignal, EmptySignal>("social/ReportOnline", (me, s) =>
            {
                me.Info.GamesInfo.LastOnlineGlobalUTC = me.Info.GamesInfo.LastOnlineSpecificGameUTC[s.String] = DateTime.UtcNow;
                return new EmptySignal();
            });
            On<EmptySignal, AvailableProfilePicsSignal>("social/AvailableProfilePics", (me, s) => new AvailableProfilePicsSignal { AvailablePics = D.ProfilePics, AdditionalPics = new List<string>() });
            On<StringSignal, ChatThreadSignal>("social/RequestNotificationsThreadForUser", (me, s) => new ChatThreadSignal { ChatThread = me.Notifications });
            On<RemovePersistedNotificationSignal, EmptySignal>("social/RemovePersistedNotification", (me, s) =>
            {
                me.Notifications.ChatMessages.RemoveAll(m => m.Notification != null && m.Notification.MessageID == s.MessageId);
                return new EmptySignal();
            });
            On<GameSignal, GameReplySignal<Game>>("abv/Game", (me, s) => new GameReplySignal<Game>(GameOf(s.GameId)));
            On<EmptySignal, MyGamesReplySignal<Game>>("abv/MyGames", (me, s) =>
            {
                List<Game> mine = D.Games.Where(g => g.Players.Values.Any(p => p.Id == me.Id)).ToList();
                return new MyGamesReplySignal<Game> { ServerTime = DateTime.UtcNow, UserId = me.Id, Games = mine, UnarchivedEndedGames = mine.Where(g => g.MetaGameInfos.GameEnded).ToList() };
            });
            On<GuidSignal, StatisticsReplySignal>("abv/Statistics", (me, s) => new StatisticsReplySignal { GameStatistics = Acc(s.Guid).Statistics });
            On<GuidSignal, RankingReplySignal>("abv/Ranking", (me, s) => new RankingReplySignal { RankingInfo = new RankingInfo { MyRankName = Acc(s.Guid).Rank } });
            On<CustomGameSignal, GuidSignal>("abv/CustomGame", CustomGame);
            On<CustomGameReplySignal, EmptySignal>("abv/CustomGameReply", (me, s) =>
            {
                Game g = GameOf(s.GameId);
                Push(g.Players[0].Id, new NotifyCustomTwoplayerGameAnswerStremMessage { Answer = s.Accept, GameId = g.Id });
                if (s.Accept)
                {
                    g.CurrentRound = 0;
                }
                else
                {
                    D.Games.Remove(g);
                }
                return new EmptySignal();
            });
            On<JoinQueueSignal, EmptySignal>("abv/JoinQueue", (me, s) => JoinQueue(me));
            On<BoolSignal, EmptySignal>("abv/FastQueue", (me, s) =>
            {
                if (s.Value)
                {
                    return JoinQueue(me);
                }
                Waiting.Remove(me);
                return new EmptySignal();
            });
            On<StringSignal, BoolSignal>("abv/IsInRankedQueue", (me, s) => new BoolSignal(Waiting.Contains(me)));
            On<ChatInGameSignal, EmptySignal>("abv/ChatInGame", (me, s) =>
            {
                Game g = GameOf(s.GameId);
                Push(Other(g, me.Id), new NotifyNewChatMessage
                {
                    GameId = g.Id,
                    Sender = new ChatParticipant { Id = me.Id, DisplayName = me.Info.DisplayName },
                    Receiver = new ChatParticipant { Id = g.Id, DisplayName = "Game" },
                    ChatMessage = s.ChatThreadMessage.Message
                });
                Acc(Other(g, me.Id)).Notifications.ChatMessages.Add(new ChatThreadMessage { Sender = me.Id, Message = s.ChatThreadMessage.Message });
                return new EmptySignal();
            });
            On<GuidSignal, EmptySignal>("abv/Surrender", (me, s) =>
            {
                Game g = GameOf(s.GameId);
                g.MetaGameInfos.GameEnded = true;
                Push(Other(g, s.Guid), new NotifySurrenderActionStreamMessage { SurrenderId = s.Guid, GameId = g.Id });
                return new EmptySignal();
            });
            On<EmptySignal, IAPsSignal>("abv/IAPs", (me, s) => new IAPsSignal(me.IAPs, D.FreeIAPs));
        }

        static GuidSignal CustomGame(Account me, CustomGameSignal s)
        {
            FriendInfo slot = s.CustomGameDescription.Invitees.First(f => f != null && f.garvoVoAccountID != me.Id);
            Account invitee = Acc(slot.garvoVoAccountID);
            Game g = NewGame(me, invitee, -1);
            ABVAdditionalGameData extra = s.CustomGameDescription.AdditionalGameData as ABVAdditionalGameData;
            foreach (string building in extra == null ? new List<string>() : extra.SelectedBuildings)
            {
                g.AllBuildings[(BuildingType)Enum.Parse(typeof(BuildingType), building)] = 1;
            }
            NotifyCustomTwoPlayerGameCreated invite = new NotifyCustomTwoPlayerGameCreated(Prefix, g.Id, me.Id, me.Info.DisplayName, me.Info.ProfilePicUrl, invitee.Info.DisplayName, s.CustomGameDescription.AdditionalGameData);
            Push(invitee.Id, invite);
            invitee.Notifications.ChatMessages.Add(new ChatThreadMessage { Sender = me.Id, Message = invite.MessageAsText(), Notification = invite });
            return new GuidSignal(g.Id);
        }

        static EmptySignal JoinQueue(Account me)
        {
            Push(me.Id, new MatchMakingQueueJoinedStreamMessage { Prefix = Prefix, Message = "Joined the ranked queue" });
            if (!Waiting.Contains(me))
            {
                Waiting.Add(me);
            }
            if (Waiting.Count == 2)
            {
                Game g = NewGame(Waiting[0], Waiting[1], 0);
                for (int i = 0; i < 2; i++)
                {
                    Push(Waiting[i].Id, new MatchMakedGameCreatedStreamMessage(g.Id, Waiting[i].Info, Waiting[1 - i].Info, i, g.MetaGameInfos.TurnTimeInMinutes, Prefix, null));
                }
                Waiting.Clear();
            }
            return new EmptySignal();
        }

        static Game NewGame(Account one, Account two, int round)
        {
            Game g = new Game { Id = Guid.NewGuid(), CurrentPlayer = one.Id, CurrentRound = round };
            g.MetaGameInfos = new MetaGameInfos { GameType = GameType.Player, TurnTimeInMinutes = 1440, LastTurnUTC = DateTime.UtcNow };
            g.Players[0] = new Player { Id = one.Id, Name = one.Info.DisplayName, ImageUrl = one.Info.ProfilePicUrl };
            g.Players[1] = new Player { Id = two.Id, Name = two.Info.DisplayName, ImageUrl = two.Info.ProfilePicUrl };
            for (int i = 0; i < 7; i++)
            {
                g.AllBuildings[(BuildingType)i] = 1;
            }
            D.Games.Add(g);
            return g;
        }

        static void Push(Guid to, garvoVoMessageBase message)
        {
            message.MessageID = Guid.NewGuid();
            message.GamePrefix = Prefix;
            Acc(to).Inbox.Add(message);
        }

        static Guid Other(Game g, Guid id)
        {
            return g.Players.Values.First(p => p.Id != id).Id;
        }

        static Account Acc(Guid id)
        {
            Account a = D.Accounts.FirstOrDefault(x => x.Id == id);
            if (a == null)
            {
                throw new Exception("Unknown account " + id);
            }
            return a;
        }

        static Game GameOf(Guid id)
        {
            Game g = D.Games.FirstOrDefault(x => x.Id == id);
            if (g == null)
            {
                throw new Exception("Unknown game " + id);
            }
            return g;
        }
    }
}
