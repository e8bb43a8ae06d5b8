// The ABV scene built in code as the Unity scene wires it: managers, panels with their transitions, queues and prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets._GarvoVoSharedScripts.UI.MenuScreen;
using Assets.Scripts.AIBehaveRuntime;
using Assets.Scripts.GameScreen;
using Assets.Scripts.UIScripts;
using garvoVo.Logic.ABV.AI;
using garvoVo.Logic.ABV.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ABV.Example
{
    public static class AbvScene
    {
        static Transform root;
        static List<zfUGUITweener> contents;
        static List<zfTransitionQueue> queues;

        public static GameObject Root { get; private set; }

        public static void Build(string serverUrl, string deviceId, string resourcesFolder)
        {
            EngineHost.Reset();
            typeof(SoundManager).GetField("instanceTaken", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            EngineHost.ResourcesFolder = resourcesFolder;
            PlayerPrefs.SetString("DeviceId", deviceId);
            contents = new List<zfUGUITweener>();
            queues = new List<zfTransitionQueue>();
            Root = new GameObject("Canvas");
            Root.SetActive(false);
            Root.AddComponent<RectTransform>();
            Root.AddComponent<Canvas>();
            root = Root.transform;
            var prefabs = Obj(root, "Prefabs", false).transform;

            var m = Obj(root, "Managers");
            m.AddComponent<EventSystem>();
            m.AddComponent<TabSelect>();
            m.AddComponent<WebServiceHelper>().BaseUrl = serverUrl;
            m.AddComponent<SRManager>();
            m.AddComponent<LPManager>();
            m.AddComponent<garvoVoIdentityManager>();
            m.AddComponent<AccountInformationHolder>();
            m.AddComponent<ServerTimeHolder>();
            var parameters = m.AddComponent<ParameterHolder>();
            parameters.Prefix = "abv";
            parameters.AINames = new[] { "Bertha", "Karl" };
            m.AddComponent<ProfilePicsRepo>();
            m.AddComponent<ProfileRepo>();
            m.AddComponent<QualityManager>().QualityObjects = new[] { Obj(root, "Effects") };
            m.AddComponent<zfTransitionQueueManager>().Queues = queues;
            m.AddComponent<MessageManager>();
            m.AddComponent<GameHolder>();
            m.AddComponent<ABVMatchMakingManager>();
            m.AddComponent<FastQueueMatchMakingManager>();
            m.AddComponent<AIHolderBase<IAIObject<IabvAI>, IabvAI>>();
            m.AddComponent<InternetReachabilityVerifier>().customMethodURL = serverUrl;
            m.AddComponent<PrefabHolder>().BuildingHUDs = Enum.GetNames(typeof(BuildingType)).Select(n =>
            {
                var hud = Obj(prefabs, n);
                hud.AddComponent<Image>();
                hud.AddComponent<HUDObjectDragHandler>();
                return hud;
            }).ToArray();
            m.AddComponent<AchievementsManager>();
            Obj(root, "YesNo").AddComponent<YesNoActionPanelManager>();

            var sound = Obj(root, "Sound");
            var tuples = new[] { "Theme", "Click", "Error", "Credits", "Game0" }.Select(n => new SoundTuple
            {
                Name = n,
                Source = Obj(sound.transform, n).AddComponent<AudioSource>(),
                Type = n == "Click" || n == "Error" ? SountType.FX : SountType.Music
            }).ToArray();
            var soundManager = sound.AddComponent<SoundManager>();
            Set(soundManager, "soundTuples", tuples);
            Set(soundManager, "gameMusicAmount", 1);

            var menuGo = Obj(root, "Menu");
            var menuTw = Tween(menuGo, false);
            var menu = menuGo.AddComponent<ABVMenuScreenManager>();
            var mt = menuGo.transform;
            menu.NewGameButton = Btn(mt, "PlayButton", "New game", menu.PlayClicked);
            menu.RunningGameButton = Btn(mt, "RunningButton", "Running games", menu.RunningClicked);
            menu.ProfileButton = Btn(mt, "ProfileButton", "Profile", menu.ProfileClicked);
            menu.MessagesButton = Btn(mt, "MessagesButton", "Messages", menu.MessagesClicked);
            menu.MoreGamesButton = Btn(mt, "MoreGamesButton", "More games", menu.MoreGamesClicked);
            menu.DLCButton = Btn(mt, "DLCButton", "DLC", menu.DLCClicked);
            menu.OptionsButton = Btn(mt, "OptionsButton", "Options", menu.OptionsClicked);
            menu.TutorialButton = Btn(mt, "TutorialButton", "Tutorial", menu.TutorialClicked);
            menu.CreditsButton = Btn(mt, "CreditsButton", "Credits", menu.CreditsClicked);
            Btn(mt, "QuitButton", "Quit", menu.QuitClicked);
            menu.LeftFocus = Focus(mt, "LeftFocus");
            menu.RightFocus = Focus(mt, "RightFocus");
            menu.NewChatMessageIndicator = Label(mt, "MessagesNew", "new messages", false).gameObject;
            menu.NewDLCIndicator = Label(mt, "DLCNew", "new DLC", false).gameObject;
            menu.NewGameIndicator = Label(mt, "MoreGamesNew", "new games", false).gameObject;
            var openGames = Label(mt, "OpenGames", "0", false);

            var top = Obj(root, "TopPanel");
            var topTw = Tween(top, false);
            var topPanel = top.AddComponent<TopPanelManager>();
            topPanel.MenuElements = Label(top.transform, "Title", "ABV").gameObject;
            topPanel.MessageImage = Label(top.transform, "NewMessages", "new messages", false).gameObject;
            menu.Buttongroups = new[] { menuTw, topTw };

            var play = Panel("Play", "New game");
            var pt = play.transform;
            var newGame = play.AddComponent<NewGameManager>();
            Btn(pt, "Local", "Against the AI", newGame.StartLocalClicked);
            Btn(pt, "Friend", "Choose a friend", newGame.NextFriendClicked);
            newGame.FriendText = Label(pt, "FriendName", "");
            Btn(pt, "Custom", "Invite the friend", newGame.StartCustomClicked);
            Btn(pt, "Ranked", "Ranked game", () => menu.LaunchMatchmaker(false));
            var matchmaking = play.AddComponent<MatchmakingSelectManager>();
            matchmaking.JoinPanel = Obj(pt, "Join", false);
            Btn(matchmaking.JoinPanel.transform, "JoinButton", "Join the queue", matchmaking.JoinQueueClicked);
            Btn(matchmaking.JoinPanel.transform, "Close", "Close", matchmaking.CloseClicked);
            matchmaking.InQueueIndicator = Label(pt, "InQueue", "Waiting in the ranked queue", false).gameObject;

            var running = Panel("Running", "Running games");
            var online = running.AddComponent<ABVOnlinePlayManager>();
            var list = Obj(running.transform, "Content");
            online.RunningGamesContent = list.transform;
            online.RunningGamesRect = list.AddComponent<ScrollRect>();
            online.RunningGamePrefab = Entry(prefabs);
            online.OpenGamesBadge = openGames.gameObject;
            online.OpenGamesText = openGames;

            var profile = Panel("Profile", "Profile");
            var prt = profile.transform;
            var pm = profile.AddComponent<ABVProfileManager>();
            pm.NameText = Label(prt, "Name", "");
            pm.ProfileImage = Picture(prt, "Picture");
            pm.FriendsText = Label(prt, "Friends", "");
            pm.GamesPlayedText = Label(prt, "Played", "");
            pm.GamesWonText = Label(prt, "Won", "");
            pm.GamesLostText = Label(prt, "Lost", "");
            pm.FriendlyGamesPlayedText = Label(prt, "FriendlyPlayed", "");
            pm.FriendlyGamesWonText = Label(prt, "FriendlyWon", "");
            pm.FriendlyGamesLostText = Label(prt, "FriendlyLost", "");
            pm.ELOText = Label(prt, "ELO", "");
            pm.LogoutButton = Btn(prt, "Logout", "Log out", pm.LogoutClicked).gameObject;
            Btn(prt, "Mine", "My profile", pm.ProfileClicked);
            var stats = Obj(prt, "Stats").AddComponent<ABVStatisticsManager>();
            var st = stats.transform;
            stats.PlayedMatchesText = Label(st, "Played", "");
            stats.WonMatchesText = Label(st, "Won", "");
            stats.LostMatchesText = Label(st, "Lost", "");
            stats.HighestELOText = Label(st, "HighestELO", "");
            stats.Wood = Label(st, "Wood", "");
            stats.Stone = Label(st, "Stone", "");
            stats.Reed = Label(st, "Reed", "");
            stats.Sheep = Label(st, "Sheep", "");
            stats.Cow = Label(st, "Cow", "");
            stats.Pig = Label(st, "Pig", "");
            stats.Horse = Label(st, "Horse", "");
            var achievements = m.AddComponent(Type.GetType("Assets.Scripts.UIScripts.AchievementsDisplayManager, Assembly-CSharp"));
            Set(achievements, "AchievementIconsList", new[] { new AchievementHolder
            {
                Name = "FirstGame",
                LockedImage = Label(prt, "AchievementLocked", "Achievement FirstGame: locked").gameObject,
                UnlockedImage = Label(prt, "AchievementUnlocked", "Achievement FirstGame: unlocked", false).gameObject
            } });
            var login = Obj(prt, "Login");
            Tween(login, true);
            Btn(login.transform, "Forgot", "Forgot password?", login.AddComponent<LoginPanel>().ForgotPasswordClicked);

            var messages = Panel("Messages", "Messages");
            var threads = messages.AddComponent<ChatThreadsManager>();
            threads.Content = Obj(messages.transform, "Content").transform;
            threads.ChatTitle = Label(messages.transform, "ChatTitle", "");
            threads.NewChatMessageIndicator = Label(messages.transform, "New", "new messages", false).gameObject;
            threads.MessagePrefab = Label(prefabs, "Message", "");
            threads.InvitePrefab = Invite(prefabs);

            var options = Panel("Options", "Options");
            var ot = options.transform;
            var om = options.AddComponent<OptionsManager>();
            om.LanguageToggles = new[] { "English", "German" }.Select(language =>
            {
                var toggle = Check(ot, language, language, null);
                var set = toggle.gameObject.AddComponent<SetLanguage>();
                set.Language = language;
                toggle.onValueChanged.AddListener(set.ApplyLanguage);
                return set;
            }).ToArray();
            foreach (var set in om.LanguageToggles)
            {
                set.GetComponent<Toggle>().onValueChanged.AddListener(on => om.LanguageToggles.Where(other => on && other != set).ToList().ForEach(other => other.GetComponent<Toggle>().isOn = false));
            }
            om.SoundToggle = Check(ot, "Sound", "Sound", om.SoundToggled);
            om.QualityToggle = Check(ot, "Quality", "High quality", om.QualityToggled);

            var tutorial = Panel("Tutorial", "Tutorial");
            var tm = tutorial.AddComponent<TutorialMenuManager>();
            tm.Pages = new[] { "Build up your farm in twelve rounds.", "Place animals in your buildings.", "The richest farm wins." }
                .Select((text, i) => Label(tutorial.transform, "Page" + (i + 1), text).gameObject).ToArray();
            Btn(tutorial.transform, "Previous", "Previous", tm.PreviousClicked);
            Btn(tutorial.transform, "Next", "Next", tm.NextClicked);

            var credits = Panel("Credits", "Credits");
            var scroll = Obj(credits.transform, "Scroll");
            scroll.AddComponent<ScrollRect>();
            scroll.AddComponent<AutoScroll>().CycleTime = 20;
            Label(scroll.transform, "Text", "ABV - a game by garvoVo");

            var dlc = Panel("DLC", "Downloadable content");
            dlc.AddComponent<DLCManagerBase<Game, Player, Statistics>>().DLCListText = Label(dlc.transform, "List", "");
            var moreGames = Panel("MoreGames", "More games");
            Label(moreGames.transform, "Text", "More games by garvoVo");
            var loading = Panel("Loading", "Loading...");

            var game = Panel("Game", null, false);
            var gt = game.transform;
            var screen = game.AddComponent<MainGameScreenManager>();
            screen.PlayerOneName = Label(gt, "PlayerOne", "");
            screen.PlayerOneImage = Picture(gt, "PlayerOnePicture");
            screen.PlayerTwoName = Label(gt, "PlayerTwo", "");
            screen.PlayerTwoImage = Picture(gt, "PlayerTwoPicture");
            screen.RoundText = Label(gt, "Round", "");
            var next = game.AddComponent<GoToNextGameManager>();
            next.NextGameButton = Btn(gt, "Next", "Next game", next.NextClicked).gameObject;
            next.CountText = Label(next.NextGameButton.transform, "Count", "0");
            Btn(gt, "Back", "Menu", () => MessageManager._.RequestBackToMenu(false));
            var chat = game.AddComponent<GameChatManager>();
            var chatGo = Obj(gt, "Chat");
            chat.ChatScrollRect = chatGo.AddComponent<ScrollRect>();
            chat.ContentTransform = Obj(chatGo.transform, "Content").transform;
            chat.InputField = Input(chatGo.transform, "Input");
            chat.ChatButton = Btn(gt, "ChatButton", "Chat", chat.HideAnims);
            chat.AvailableCharMessageImage = Obj(chat.ChatButton.transform, "New", false).AddComponent<Image>();
            chat.Player1ChatElement = ChatElement(prefabs, "Chat1");
            chat.Player2ChatElement = ChatElement(prefabs, "Chat2");
            game.AddComponent<ABVChatWindowManager>();
            var replay = game.AddComponent<ReplayManager>();
            foreach (var (field, action) in new (string, UnityAction)[] { ("Pause", replay.Pause), ("Play", replay.Play), ("Step", replay.Step) })
            {
                var button = Btn(gt, "Replay" + field, field, action);
                button.gameObject.SetActive(false);
                Set(replay, field + "Button", button);
            }
            var overlays = game.AddComponent<GameOverlaysManager>();
            var start = Panel("StartOverlay", "Game start", false);
            overlays.StartPlayerOneNameText = Label(start.transform, "PlayerOne", "");
            overlays.StartPlayerOneImage = Picture(start.transform, "PlayerOnePicture");
            overlays.StartPlayerTwoNameText = Label(start.transform, "PlayerTwo", "");
            overlays.StartPlayerTwoImage = Picture(start.transform, "PlayerTwoPicture");
            var turn = Panel("TurnOverlay", "Next turn", false);
            overlays.TurnPlayerNameText = Label(turn.transform, "Player", "");
            overlays.TurnPlayerImage = Picture(turn.transform, "Picture");
            var round = Panel("RoundOverlay", null, false);
            overlays.RoundNameText = Label(round.transform, "Round", "");
            var phase = Panel("PhaseOverlay", null, false);
            overlays.PhaseNameText = Label(phase.transform, "Phase", "");
            var end = Panel("EndOverlay", "Game over", false);

            var info = Obj(root, "Info").AddComponent<InfoScreen>();
            info.Panel = Obj(info.transform, "Panel", false);
            info.BuildingName = Label(info.Panel.transform, "Building", "");
            Btn(info.Panel.transform, "Close", "Close", info.Hide);

            var small = Panel("SmallProfile", null, false);
            var sp = small.AddComponent<ABVSmallProfile>();
            sp.NameText = Label(small.transform, "Name", "");
            sp.ProfileImage = Picture(small.transform, "Picture");
            sp.ELOText = Label(small.transform, "ELO", "");
            sp.GamesPlayedText = Label(small.transform, "Played", "");
            sp.GamesWonText = Label(small.transform, "Won", "");
            sp.GamesLostText = Label(small.transform, "Lost", "");
            sp.RankImages = Enumerable.Range(0, 6).Select(i =>
            {
                var rank = Obj(small.transform, "Rank" + i, false);
                Label(rank.transform, "Name", "Rank " + i);
                return rank.AddComponent<Image>();
            }).ToArray();
            Btn(small.transform, "Close", "Close", sp.CloseClicked);

            var blocker = Panel("Blocker", null, false);
            var block = blocker.AddComponent<LoadingBlockerManager>();
            block.TextField = Label(blocker.transform, "Text", "");
            block.ActionButton = Btn(blocker.transform, "Button", "", block.ButtonClicked);
            block.ActionButtonText = block.ActionButton.GetComponent<Text>();

            var reset = Panel("ResetPassword", "Reset password", false);
            var code = Panel("ResetCode", "Enter the code from the mail", false);
            var rpm = reset.AddComponent<ResetPasswordManager>();
            Set(rpm, "EmailLabel", Label(reset.transform, "EmailLabel", "E-mail: name @ domain . ending"));
            Set(rpm, "EmailTextField1", Input(reset.transform, "Email"));
            Set(rpm, "EmailTextField2", Input(reset.transform, "Domain"));
            Set(rpm, "EmailTextField3", Input(reset.transform, "Ending"));
            Btn(reset.transform, "Send", "Send code", rpm.RequestCode);
            Btn(reset.transform, "Cancel", "Cancel", rpm.Cancel);
            foreach (var name in new[] { "Code", "Password", "Repeat" })
            {
                Set(rpm, name + "Label", Label(code.transform, name + "Label", name));
                Set(rpm, name + "TextField", Input(code.transform, name));
            }
            Btn(code.transform, "Reset", "Set password", rpm.ResetPassword);
            Btn(code.transform, "Cancel", "Cancel", rpm.Cancel);
            Set(rpm, "Step2Tweener", Tw(code));

            var bug = Panel("ReportBug", "Report a bug", false);
            var report = bug.AddComponent<ReportBugManager>();
            report.AdditionalInfo = Input(bug.transform, "Info");
            Btn(bug.transform, "Send", "Send", report.Send);
            Btn(bug.transform, "Close", "Close", report.Hide);

            var note = Obj(root, "Notification");
            var notifications = note.AddComponent<NotificationsManager>();
            notifications.Tweener = Tween(note, false);
            notifications.NotificationText = Label(note.transform, "Text", "");
            notifications.StayTime = 3;
            note.AddComponent<Button>().onClick.AddListener(notifications.Clicked);

            foreach (var (name, panel) in new[] { ("Play", play), ("Running", running), ("Profile", profile), ("Messages", messages), ("Options", options),
                ("Tutorial", tutorial), ("Credits", credits), ("DLC", dlc), ("MoreGames", moreGames) })
            {
                Queue("MenuTo" + name, Switch(panel));
            }
            Queue("ToLoadingScreen", Switch(loading));
            Queue("MenuStart", (Tw(loading), "Exit"));
            Queue("ExitSideBars", (menuTw, "Exit"), (topTw, "Exit"));
            Queue("EnterGame", Switch(null).Append((menuTw, "Exit")).Append((Tw(game), "Enter")).ToArray());
            Queue("ExitGame", (Tw(game), "Exit"));
            foreach (var (name, panel) in new[] { ("StartGame", start), ("NewTurn", turn), ("NewRound", round), ("Endgame", end), ("Phase", phase), ("SmallProfile", small) })
            {
                Queue("Enter" + name, (Tw(panel), "Enter"));
                Queue("Exit" + name, (Tw(panel), "Exit"));
            }
            Root.SetActive(true);
        }

        static GameObject Entry(Transform prefabs)
        {
            var go = Obj(prefabs, "Entry");
            var t = go.transform;
            var e = go.AddComponent<ABVRunningGame>();
            go.AddComponent<Button>().onClick.AddListener(e.GameClicked);
            e.Gametype = Label(t, "Type", "");
            e.OppenentName = Label(t, "Opponent", "");
            e.OpponentRawImage = Picture(t, "Picture");
            e.Turn = Label(t, "Turn", "");
            e.TimeLeft = Label(t, "TimeLeft", "");
            e.ActionPending = Label(t, "Status", "");
            e.Focus = Label(t, "Focus", "selected").gameObject;
            e.AcceptButton = Btn(t, "Accept", "Accept", e.AcceptClicked);
            e.RejectButton = Btn(t, "Reject", "Reject", e.RejectClicked);
            e.SurrenderButton = Btn(t, "Surrender", "Surrender", e.SurrenderClicked);
            e.VictoryButton = Btn(t, "Victory", "Victory", null);
            e.P1DataParent = Obj(t, "Me");
            e.P2DataParent = Obj(t, "Opp");
            var bars = new[] { e.P1DataParent, e.P2DataParent }.SelectMany(p => new[] { "Pigs", "Horses", "Cows", "Sheep" }
                .Select(n => Obj(p.transform, n).AddComponent<Image>())).ToArray();
            (e.P1Pigs, e.P1Horses, e.P1Cows, e.P1Sheeps, e.P2Pigs, e.P2Horses, e.P2Cows, e.P2Sheeps) = (bars[0], bars[1], bars[2], bars[3], bars[4], bars[5], bars[6], bars[7]);
            e.SpecialBuildings = new RectTransform[3];
            e.SpecialBuildingNames = new Text[3];
            for (int i = 0; i < 3; i++)
            {
                e.SpecialBuildings[i] = (RectTransform)Obj(t, "Extra" + (i + 1)).transform;
                e.SpecialBuildingNames[i] = Label(t, "ExtraName" + (i + 1), "");
            }
            return go;
        }

        static GameObject Invite(Transform prefabs)
        {
            var go = Obj(prefabs, "Invite");
            var invite = go.AddComponent<GameInviteNotificationBase<Game, Player, Statistics>>();
            invite.ContentText = Label(go.transform, "Text", "");
            invite.DateTimeText = Label(go.transform, "Date", "");
            invite.AcceptButton = Btn(go.transform, "Accept", "Accept", invite.Accept);
            invite.RejectButton = Btn(go.transform, "Reject", "Reject", invite.Reject);
            return go;
        }

        static GameChatElement ChatElement(Transform prefabs, string name)
        {
            var go = Obj(prefabs, name);
            var element = go.AddComponent<GameChatElement>();
            element.ContentText = go.AddComponent<Text>();
            return element;
        }

        static GameObject Obj(Transform parent, string name, bool active = true)
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            go.transform.SetParent(parent);
            go.SetActive(active);
            return go;
        }

        static Text Label(Transform parent, string name, string text, bool active = true)
        {
            var label = Obj(parent, name, active).AddComponent<Text>();
            label.text = text;
            return label;
        }

        static Button Btn(Transform parent, string name, string label, UnityAction action)
        {
            var button = Label(parent, name, label).gameObject.AddComponent<Button>();
            if (action != null)
            {
                button.onClick.AddListener(action);
            }
            return button;
        }

        static Toggle Check(Transform parent, string name, string label, UnityAction<bool> action)
        {
            var toggle = Label(parent, name, label).gameObject.AddComponent<Toggle>();
            if (action != null)
            {
                toggle.onValueChanged.AddListener(action);
            }
            return toggle;
        }

        static InputField Input(Transform parent, string name)
        {
            return Obj(parent, name).AddComponent<InputField>();
        }

        static RawImage Picture(Transform parent, string name)
        {
            return Obj(parent, name).AddComponent<RawImage>();
        }

        static RectTransform Focus(Transform parent, string name)
        {
            var go = Obj(parent, name);
            go.AddComponent<CanvasGroup>().alpha = 0;
            return (RectTransform)go.transform;
        }

        static zfUGUITweener Tween(GameObject go, bool shown)
        {
            go.AddComponent<CanvasGroup>();
            var tweener = go.AddComponent<zfUGUITweener>();
            foreach (var name in new[] { "Enter", "Exit" })
            {
                tweener.Transitions.Add(new zfRectTransformTransitionHolder { TransitionName = name, LocalRotation = Quaternion.identity, LocalScale = Vector3.one });
            }
            tweener.GoToTransition(shown ? "Enter" : "Exit");
            return tweener;
        }

        static GameObject Panel(string name, string title, bool content = true)
        {
            var go = Obj(root, name);
            var tweener = Tween(go, false);
            if (content)
            {
                contents.Add(tweener);
            }
            if (title != null)
            {
                Label(go.transform, "Title", title);
            }
            return go;
        }

        static zfUGUITweener Tw(GameObject go)
        {
            return go.GetComponent<zfUGUITweener>();
        }

        static (zfUGUITweener, string)[] Switch(GameObject shown)
        {
            return contents.Select(t => (t, t.gameObject == shown ? "Enter" : "Exit")).ToArray();
        }

        static void Queue(string name, params (zfUGUITweener tweener, string transition)[] members)
        {
            var group = new zfTransitionGroup { Name = name };
            foreach (var (tweener, transition) in members)
            {
                group.TransitionGroupMembers.Add(new zfTransitionGroupMember { Tweener = tweener, TransitionName = transition });
            }
            var queue = new zfTransitionQueue { Name = name };
            queue.TransitionGroups.Add(group);
            queues.Add(queue);
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
