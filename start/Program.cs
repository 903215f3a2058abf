// The start: does the host's (Unity's) part for the game (README). It starts the REST stand-in on 127.0.0.1 and
// points the game at it, creates the objects the first scene, loadscene, holds (the StarGameManager object with its
// components and serialized references, StarProjectLoadScene, a Location, the debug console), then runs frames
// with the Unity stand-in. When the game loads a scene, it creates what that scene needs for the code to go on:
// in loadlevel the StarLoadLevelTransition, elsewhere a Location. Each line typed on standard input goes to the
// game's debug console, as its input field hands it on, and the answer is printed. Debug.Log goes to the console;
// the game's own logger keeps its lines in the debug console (its dumplog command shows them), as on the device.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using pellaNo.GameSystems;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;
using pellaNo.gtDebug;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The scenes the code names besides the locations of the lists (location_info:scene).
    static readonly string[] Scenes = { "loadscene", "loadlevel", "character_creation", "store", "iap_store", "premium_store",
        "options_menu", "album_feed", "album_maker", "leaderboard", "daily_spin", "watch_video" };
    const string FirstScene = "character_creation";

    static DebugHud s_Console;

    // The REST stand-in the game talks to.
    public static RestServer.Server Rest { get; private set; }

    public static int Main(string[] args)
    {
        int port;
        if (!int.TryParse(Environment.GetEnvironmentVariable("REST_SERVER_PORT"), out port)) port = RestServer.Program.DefaultPort;
        Boot(port);

        var input = new ConcurrentQueue<string>();
        var reader = new Thread(() => { string line; while ((line = Console.ReadLine()) != null) input.Enqueue(line); });
        reader.IsBackground = true;
        reader.Start();
        bool stop = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };
        // A stop by SIGTERM (kill, timeout) quits the game as Ctrl+C does.
        var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop = true; });

        while (!stop && !EngineLoop.QuitRequested)
        {
            string line;
            // The console takes input once the game shows a location, as a player types when it shows.
            while (Application.loadedLevelName != "loadscene" && !gtGameManager.instance.inTransition() && input.TryDequeue(out line)) Console.WriteLine("> " + Submit(line));
            EngineLoop.Frame();
            Thread.Sleep(15);
        }
        EngineLoop.Quit();
        term.Dispose();
        return 0;
    }

    // The stand-in servers started and the game pointed at them; the first scene's objects created.
    public static void Boot(int port)
    {
        Rest = new RestServer.Server(24 * 60);
        Rest.Start(port);
        // Every other address the code names (CDN, geo, receipts) goes to this machine, not outside.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port, true);
        // The global config's bucket host (config, message of the day) is the REST stand-in's files.
        EngineLoop.SetHost("s3.amazonaws.com", "http://127.0.0.1:" + port + "/files");

        var scenes = new List<string>(Scenes);
        using (var lists = JsonDocument.Parse(File.ReadAllBytes(Path.Combine(Application.dataPath, "Resources/GameContent/Lists/lists.json"))))
            foreach (var s in lists.RootElement.GetProperty("location_info").GetProperty("scene").EnumerateArray()) scenes.Add(s.GetString());
        EngineLoop.SetBuildScenes(scenes.ToArray());
        EngineLoop.SceneLoading = CreateScene;
        CreateScene("loadscene");
        NetworkManager.Instance.Hostname = "http://127.0.0.1:" + port;
        // The chat's load balancer, which a ChatURL in the global config would name (the served config names none):
        // the game-server stand-in's on this machine, on GAME_SERVER_LB_PORT or the stand-in's default.
        string lb = Environment.GetEnvironmentVariable("GAME_SERVER_LB_PORT");
        StarChatManager.Instance.elbUrl = "http://127.0.0.1:" + (string.IsNullOrEmpty(lb) ? "8015" : lb) + "/edgeServer";
    }

    // What a scene holds, as far as the code needs it.
    static void CreateScene(string scene)
    {
        Console.WriteLine("[start] scene " + scene);
        if (scene == "loadlevel")
        {
            Make("LoadLevel", typeof(StarLoadLevelTransition)).SetActive(true);
            return;
        }
        if (scene != "loadscene")
        {
            // A location: its background (the bounds the camera and the rewards keep to), its camera, its HUD canvas
            // (with the FTUE's HUD toggle, which hides no element) with the windows the game reaches there, and the Location.
            var background = Make("UnityScene", typeof(RectTransform), typeof(StarUnityScene));
            Blank(background.GetComponent<StarUnityScene>());
            background.SetActive(true);
            var sceneCamera = Make("Main Camera", typeof(Camera), typeof(SceneCamera));
            sceneCamera.tag = "MainCamera";
            // The camera holds the scene's background from the moment the scene loads, as a scene's does.
            sceneCamera.GetComponent<SceneCamera>().UnitySceneBackground = background.GetComponent<StarUnityScene>();
            sceneCamera.SetActive(true);
            var hud = Make("SceneHudCanvas", typeof(RectTransform), typeof(Canvas), typeof(StarChatCamera), typeof(StarFTUEHudToggle));
            foreach (var window in new[] { typeof(StarGoalsHud), typeof(StarLevelUpDialog), typeof(StarTimeSkip), typeof(StarProjectComplete),
                typeof(StarPhoneChatWindow), typeof(StarHudTweeter), typeof(StarBottomRightHud), typeof(StarContactsWindow) })
            {
                var go = Make(window.Name, typeof(RectTransform), typeof(Animator));
                var component = go.AddComponent(window);
                Serialized(component, 0);
                // The bottom-right HUD holds the phone and the goals; the contacts window, named as the invite buttons
                // find it, tells the bottom-right HUD, which opens it.
                var bottomRight = component as StarBottomRightHud;
                if (bottomRight != null)
                {
                    bottomRight.phoneChatWindow = hud.GetComponentInChildren<StarPhoneChatWindow>(true);
                    bottomRight.goalsHud = hud.GetComponentInChildren<StarGoalsHud>(true);
                }
                var contacts = component as StarContactsWindow;
                if (contacts != null)
                {
                    go.name = "ContactsWindow";
                    contacts.bottomRightHUD = hud.GetComponentInChildren<StarBottomRightHud>(true);
                }
                Blank(component, 0);
                if (contacts != null) ContactsWindow(contacts);
                if (component is StarGoalsHud) GoalsWindow((StarGoalsHud)component);
                if (bottomRight != null) PhoneMenu(bottomRight);
                // The level-up and rank-up popups stay hidden until a level-up or a rank-up shows them; each one's close
                // button, inside its popup, pays its reward.
                var levelUp = component as StarLevelUpDialog;
                if (levelUp != null)
                {
                    levelUp.levelUpCloseButton.transform.SetParent(levelUp.levelUpPopup.transform);
                    levelUp.rankUpCloseButton.transform.SetParent(levelUp.rankUpPopup.transform);
                    foreach (var popup in new[] { levelUp.levelUpPopup, levelUp.rankUpPopup }) popup.SetActive(false);
                    levelUp.levelUpCloseButton.AddComponent<Button>().onClick.AddListener(levelUp.GiveLevelUpReward);
                    levelUp.rankUpCloseButton.AddComponent<Button>().onClick.AddListener(levelUp.GiveRankUpReward);
                }
                // The project dialog's popup is the image it scales in and out; its rating rows hold five stars, each an
                // empty and a full one.
                var complete = component as StarProjectComplete;
                if (complete != null)
                {
                    complete.projectCompletePopup.AddComponent<Image>().gameObject.AddComponent<gtImage>();
                    foreach (var row in new[] { complete.stars, complete.hearts, complete.martinis })
                        for (int i = 0; i < 10; i++) new GameObject("Star" + i, typeof(RectTransform)).transform.SetParent(row.transform);
                }
                // The tweeter slides its container, an image, in and out; its close button closes the tweet.
                var tweeter = component as StarHudTweeter;
                if (tweeter != null)
                {
                    tweeter.container.AddComponent<Image>().gameObject.AddComponent<gtImage>();
                    Child<Button>(tweeter.container, "CloseButton").onClick.AddListener(tweeter.OnCloseButtonClicked);
                }
                // The phone's chat box is animated and holds its answer button's parts.
                if (component is StarPhoneChatWindow) PhoneChatBox(((StarPhoneChatWindow)component).chatPrefab);
                go.transform.SetParent(hud.transform);
                go.SetActive(true);
            }
            // The box a chat window's text moves into when it opens.
            new GameObject("ChatBox", typeof(RectTransform)).transform.SetParent(hud.transform);
            SceneScreen(scene, hud);
            // The player's home holds the party button, set to the party it starts; tapped, it shows its option, which
            // starts the party with the option's role.
            if (StarPlayerInfo.Instance != null && scene == StarPlayerInfo.Instance.m_HomeLocation)
            {
                var party = Make("PartyStartButton", typeof(RectTransform), typeof(Button), typeof(StarPartyStartButton));
                var partyButton = party.GetComponent<StarPartyStartButton>();
                partyButton.partyType = "house_party";
                party.GetComponent<Button>().onClick.AddListener(partyButton.ToggleOptions);
                var option = Child<Button>(party, "Option");
                partyButton.options.Add(option.gameObject.AddComponent<gtUIObject>());
                option.onClick.AddListener(() => partyButton.StartHouseParty("hangout"));
                option.gameObject.SetActive(false);
                party.transform.SetParent(hud.transform);
                party.SetActive(true);
            }
            // A location's HUD canvas script: its event button, which shows the time left of the current sale or event
            // and, tapped, offers it again; its timer text, speaker and info icon. Its top bar, inspiration meter and location bar.
            if (Array.IndexOf(Scenes, scene) < 0)
            {
                var hudScript = (StarHudScript)Script(hud, typeof(StarHudScript));
                hudScript.m_EventButton.AddComponent<Button>().onClick.AddListener(hudScript.OnEventsButtonClick);
                TopBar(hud);
                InspirationMeter(hud);
                LocationBar(hud);
            }
            HudObjects(hud);
            LocationObjects(scene);
            LocationPeople(scene, hud);
            hud.SetActive(true);
            Make("Location", typeof(Location)).SetActive(true);
            return;
        }
        var camera = Make("Main Camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.SetActive(true);

        var manager = Make("StarGameManager", typeof(StarGameManager), typeof(StarPlayerInfo), typeof(StarNPCManager), typeof(StarContactManager),
            typeof(StarNPCPrefabManager), typeof(StarInputHandler), typeof(StarMusicManager), typeof(StarSFXManager), typeof(StarEvergreenManager),
            typeof(StarNotificationManager), typeof(StarIAPValidator), typeof(StarFTUEGuide), typeof(StarFacebookManager),
            typeof(StarNoticeProcess), typeof(HelpShiftHandler), typeof(StarVideoAds), typeof(StarInterstitialAds),
            typeof(StarObjectPool), typeof(StarSharedAssetLoader), typeof(StarOneTimeSaleManager), typeof(StarEventManager), typeof(StarAnalytics));
        var game = manager.GetComponent<StarGameManager>();
        game.m_Player = manager.GetComponent<StarPlayerInfo>();
        // The currencies the code pays and spends by name, each with its reward (doober) prefab at the same index: a tap
        // task's cost and its chance of a bonus are energy; a project pays xp and project points, clothes style.
        // Inspiration, which a task pays, starts the song loop once full; a recording resets it.
        game.currencyTypes = new[] { "cash", "prem", "energy", "xp", "style", "project", "inspiration" };
        // A character's own atlas, and the alternate one a character redressed in a screen (the daily spin's) asks for.
        game.textureAtlases = Array.ConvertAll(new[] { "char0", "char0_ALT", "char1", "char1_ALT", "char2", "char2_ALT" }, n => new TextureAtlasInfo { atlasName = n });
        manager.GetComponent<StarNPCPrefabManager>().npcs.AddRange(new[] { NPCPrefab("npc_boy", "boy"), NPCPrefab("npc_girl", "girl") });
        // The manager, met at Starbeans and on the phone.
        manager.GetComponent<StarNPCPrefabManager>().npcs.Add(NPCPrefab("manager", "boy"));
        game.transitionInfo.transitionObject = TransitionPrefab();
        game.questImporter = Prefab<QuestImporter>(null);
        game.taskManager = Prefab<gtTaskManager>(t => t.TaskSrcFolder = "GameContent/Tasks");
        TaskMarkerPrefab();
        PathPrefabs();
        game.projectManager = Prefab<ProjectManager>(p => p.projectImporter.projectSrcFolder = "GameContent/Projects", typeof(StarProjectController));
        game.additionalComponents = new gtComponent[] { Prefab<gtCommandBufferManager>(null),
            Prefab<StarRewardManager>(r => r.rewardObjectPrefabs = Array.ConvertAll(game.currencyTypes, c => RewardPrefab())),
            Prefab<StarConsumableManager>(null, typeof(StarInputBlocker)), Prefab<StarMasteryManager>(null) };
        // The dialog manager sits in the first scene, under the game manager: the load stages show dialogs before the
        // managers' prefabs are made.
        // It holds the out-of-currency popup, hidden until a purchase lacks currency.
        var dialogs = UnityEngine.Object.Instantiate(Prefab<StarDialogManager>(d => d.m_NeedCurrencyPopup = Window<StarNeedCurrencyPopup>(d.transform), typeof(StarInputBlocker), typeof(Animator)).gameObject);
        dialogs.transform.SetParent(manager.transform);
        manager.SetActive(true);

        var load = Make("LoadScene", typeof(StarProjectLoadScene));
        var loadScene = load.GetComponent<StarProjectLoadScene>();
        loadScene.FirstScene = FirstScene;
        loadScene.m_IgnoreAssetBundles = false;
        loadScene.loadingText = Child<Text>(load, "LoadingText");
        loadScene.tipText = Child<Text>(load, "TipText");
        load.SetActive(true);
        Make("Location", typeof(Location)).SetActive(true);

        // The debug console sits under the game manager, where the manager puts its debug hud.
        if (!s_Console)
        {
            var console = Make("DebugConsole", typeof(RectTransform), typeof(Canvas), typeof(gtCanvas), typeof(DebugHud));
            console.transform.SetParent(manager.transform);
            s_Console = console.GetComponent<DebugHud>();
            s_Console.inputField = Child<InputField>(console, "Input");
            s_Console.outputText = gtUIText.CreateUIText("Output");
            s_Console.outputText.transform.SetParent(console.transform);
            console.SetActive(true);
            s_Console.SetActive();
        }
    }

    // An object of the scene, inactive until the caller has set its references: its scripts' serialized fields
    // are as Unity's serializer leaves them.
    public static GameObject Make(string name, params Type[] scripts)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (var t in scripts)
        {
            var c = go.AddComponent(t);
            if (t.Assembly != typeof(GameObject).Assembly) Serialized(c, 0);
            else if (c is Animator) ((Animator)c).runtimeAnimatorController = new RuntimeAnimatorController();
        }
        return go;
    }

    // No serialized string, array, list or [Serializable] class field is null.
    public static void Serialized(object o, int depth)
    {
        foreach (var f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var t = f.FieldType;
            if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsNotSerialized || f.IsInitOnly || f.GetValue(o) != null) continue;
            object v = null;
            if (t == typeof(string)) v = string.Empty;
            else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
            else if (t.IsClass && t.IsSerializable && !t.IsAbstract && !typeof(Component).IsAssignableFrom(t) && depth < 7 && t.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(t))
                Serialized(v = Activator.CreateInstance(t), depth + 1);
            if (v != null) f.SetValue(o, v);
        }
    }

    // A line typed on the console's input field, submitted; the answer is what the console shows for it.
    public static string Submit(string line)
    {
        s_Console.inputField.text = line;
        try { s_Console.OnSubmit_Click(); }
        catch (Exception e) { Debug.LogException(e); }
        string shown = s_Console.outputText.text.text;
        int end = shown.IndexOf("\n<b><<</b> " + line, StringComparison.Ordinal);
        return Regex.Replace(end < 0 ? shown : shown.Substring(0, end), "<[^>]*>", string.Empty);
    }

    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    // A prefab holding one component, as the manager's inspector references hold them.
    public static T Prefab<T>(Action<T> serialized, params Type[] with) where T : Component
    {
        var go = Make(typeof(T).Name, with);
        var c = go.AddComponent<T>();
        Serialized(c, 0);
        if (serialized != null) serialized(c);
        Blank(c);
        EngineLoop.AddAsset("Prefabs/" + typeof(T).Name, go);
        go.SetActive(true);
        return c;
    }

    // A window under the parent, inactive, as the HUD windows are made.
    public static T Window<T>(Transform parent) where T : Component
    {
        var go = Make(typeof(T).Name, typeof(RectTransform));
        var c = go.AddComponent<T>();
        Serialized(c, 0);
        Blank(c, 0);
        go.transform.SetParent(parent);
        return c;
    }

    // The prefab's references to engine objects (texts, images, buttons, child objects) point at blank children; a
    // window's (depth 0 and on) also its widgets, the game's own components, two levels down.
    public static void Blank(Component c, int depth = -1)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var t = f.FieldType;
            bool widget = depth >= 0 && depth < 2 && t.Assembly == typeof(StarGameManager).Assembly;
            if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.GetValue(c) != null || t.IsAbstract
                || (t.Assembly != typeof(GameObject).Assembly && !widget) || (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))) continue;
            // A widget's reference back to the window that holds it points at that window.
            Component holder = null;
            for (var up = c.transform.parent; widget && up != null && holder == null; up = up.parent) holder = up.GetComponent(t);
            if (holder != null)
            {
                f.SetValue(c, holder);
                continue;
            }
            var go = new GameObject(f.Name, typeof(RectTransform));
            go.transform.SetParent(c.transform);
            // The framework's wrappers sit beside the engine widget they wrap.
            if (typeof(gtUIText).IsAssignableFrom(t)) go.AddComponent<Text>();
            else if (typeof(gtImage).IsAssignableFrom(t)) go.AddComponent<Image>();
            else if (typeof(gtButton).IsAssignableFrom(t)) go.AddComponent<Button>();
            var value = t == typeof(GameObject) ? (object)go : (go.GetComponent(t) ?? go.AddComponent(t));
            if (value is Animator) ((Animator)value).runtimeAnimatorController = new RuntimeAnimatorController();
            if (widget)
            {
                Serialized(value, 0);
                Blank((Component)value, depth + 1);
            }
            f.SetValue(c, value);
        }
    }

    // A character's Spine prefab, as the NPC prefab manager lists it: its skeleton's data is blank, its clothing
    // slots come from the lists.
    static StarNPCPrefabManager.NPCPrefab NPCPrefab(string id, string characterType)
    {
        var go = Character(Make(id), characterType);
        EngineLoop.AddAsset("Prefabs/" + id, go);
        go.SetActive(true);
        return new StarNPCPrefabManager.NPCPrefab { id = id, name = id, prefab = go };
    }

    // The contacts window's character view (the avatar with its two cameras; the call, gift, hurry and delete groups,
    // the hurry group's third child the time left), its list's scroll view, the slot entry's price (its sixth child's
    // icon and text), the NPC entry's relationship meter (an image on an image) and its place among the windows that
    // close one another.
    static void ContactsWindow(StarContactsWindow contacts)
    {
        contacts.bottomRightHUD.contactsWindow = contacts.gameObject;
        contacts.npcContactPrefab.relationshipMeter.AddComponent<Image>();
        contacts.npcContactPrefab.relationshipMeterBG.AddComponent<Image>();
        var display = contacts.displayWindow.transform;
        for (int i = 0; i < 5; i++) new GameObject("Group" + i, typeof(RectTransform)).transform.SetParent(display);
        for (int i = 0; i < 2; i++) new GameObject("Camera" + i, typeof(RectTransform)).transform.SetParent(display.GetChild(0));
        for (int i = 0; i < 2; i++) new GameObject("Part" + i, typeof(RectTransform)).transform.SetParent(display.GetChild(3));
        Child<Text>(display.GetChild(3).gameObject, "Time");
        contacts.contactsListMask.AddComponent<ScrollRect>();
        var price = contacts.increaseContactPrefab.transform.GetChild(5).gameObject;
        new GameObject("Icon", typeof(RectTransform)).transform.SetParent(price.transform);
        Child<Text>(price, "Price");
        var window = contacts.gameObject.AddComponent<StarInputHandlerWindow>();
        window.windowName = "contacts";
        window.close = new UnityEngine.Events.UnityEvent();
        window.close.AddListener(contacts.Close);
    }

    static GameObject s_GoalCard;

    // The goals window: the button that opens and closes it; the mask, title background and rush button it slides; the
    // quest card prefab (a prefab of its own, with its goal row's prefab: texts, backgrounds, status and the rush button,
    // hidden until a goal waits, that skips the wait); its place among the windows that close one another.
    static void GoalsWindow(StarGoalsHud goals)
    {
        Child<Button>(goals.gameObject, "GoalsButton").onClick.AddListener(goals.ToggleGoalsWindow);
        foreach (var slid in new[] { goals.m_GoalCardContainerMask, goals.rushButton }) slid.AddComponent<Image>().gameObject.AddComponent<gtImage>();
        goals.m_TitleBackground.AddComponent<Text>().gameObject.AddComponent<gtUIText>();
        if (s_GoalCard == null) s_GoalCard = Prefab<StarGoalsCard>(card => card.m_CardTask = Prefab<StarGoalTask>(row =>
        {
            Blank(row, 0);
            row.m_SkipButton.AddComponent<Button>().onClick.AddPersistentListener(row.OnClickSkipButton);
            row.m_SkipButton.SetActive(false);
        }, typeof(RectTransform)).gameObject, typeof(RectTransform)).gameObject;
        UnityEngine.Object.DestroyImmediate(goals.m_GoalCard);
        goals.m_GoalCard = s_GoalCard;
        var window = goals.gameObject.AddComponent<StarInputHandlerWindow>();
        window.windowName = "goals";
        window.close = new UnityEngine.Events.UnityEvent();
        window.close.AddListener(() => { if (goals.IsGoalsOpen()) goals.GoalWindowClose(); });
    }

    // The bottom-right HUD's phone button and its menu, hidden until the button opens it: its list, one button a row
    // (stacked one under another) for each of the HUD's menu handlers; its place among the windows that close one another.
    static void PhoneMenu(StarBottomRightHud phone)
    {
        Child<Button>(phone.gameObject, "PhoneButton").onClick.AddListener(phone.OnPhoneButtonClicked);
        phone.phoneList.transform.SetParent(phone.phoneMenu.transform);
        var entries = new UnityEngine.Events.UnityAction[] { () => phone.OnContactsButtonClicked(1), () => phone.OnContactsButtonClicked(2),
            () => phone.OnContactsButtonClicked(3), phone.OnStoreButtonClicked, phone.OnOptionsButtonClicked, phone.OnAlbumFeedButtonClicked,
            phone.OnRecordLabelButtonClicked, phone.OnMusicButtonClicked };
        for (int i = 0; i < entries.Length; i++)
        {
            var entry = Child<Button>(phone.phoneList, "Entry" + i);
            entry.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -100f * i);
            entry.onClick.AddListener(entries[i]);
        }
        phone.phoneMenu.gameObject.SetActive(false);
        var window = phone.gameObject.AddComponent<StarInputHandlerWindow>();
        window.windowName = "phone";
        window.close = new UnityEngine.Events.UnityEvent();
        window.close.AddListener(() => { if (phone.phoneMenu.gameObject.activeSelf) phone.PhoneMenuClose(); });
    }

    // The location HUD's top bar: the player's level and xp bar, energy (its refill time, and its "get more" tab, hidden
    // until energy falls below 8), cash, gems and the fame meter (an image, in a colour a listed fame rank); its energy,
    // cash and gem buttons (the last two found by path, with their images) open the iap store, its others the album
    // maker, the leaderboards and the options.
    static void TopBar(GameObject hud)
    {
        var go = Make("TopHudObject", typeof(RectTransform));
        var top = go.AddComponent<StarTopHud>();
        Serialized(top, 0);
        top.bottomRightHUD = hud.GetComponentInChildren<StarBottomRightHud>(true);
        var getMore = Child<RectTransform>(go, "EnergyGetMoreTab").gameObject;
        top.energyGetMore = Child<Button>(getMore, "GetMoreButton").gameObject.AddComponent<gtUIObject>();
        top.energyGetMore.GetComponent<Button>().onClick.AddListener(top.OpenEnergyStore);
        getMore.SetActive(false);
        Blank(top, 0);
        top.m_fill_meter.AddComponent<Image>();
        top.rankFillColors = new Color[StarUtilities.FameRanksValues.Count];
        for (int i = 0; i < top.rankFillColors.Length; i++) top.rankFillColors[i] = Color.Lerp(Color.white, Color.yellow, (float)i / top.rankFillColors.Length);
        var bar = Child<RectTransform>(go, "TopBar").gameObject;
        foreach (var store in new[] { Tuple.Create("EnergyObject", (UnityEngine.Events.UnityAction)top.OpenEnergyStore),
            Tuple.Create("CashObject", (UnityEngine.Events.UnityAction)top.OpenCashStore), Tuple.Create("PremiumObject", (UnityEngine.Events.UnityAction)top.OpenPremiumStore) })
        {
            var add = Child<Button>(Child<RectTransform>(bar, store.Item1).gameObject, "AddButton");
            Child<Image>(add.gameObject, "Image");
            add.onClick.AddListener(store.Item2);
        }
        Child<Button>(bar, "AlbumButton").onClick.AddListener(top.OnCreateAlbumButtonClicked);
        Child<Button>(bar, "LeaderboardButton").onClick.AddListener(top.OnLeaderboardButtonClicked);
        Child<Button>(bar, "OptionsButton").onClick.AddListener(top.OnOptionsButtonClicked);
        go.transform.SetParent(hud.transform);
        go.SetActive(true);
    }

    // The HUD's travel button: tapped, it slides the travel screen (an image) in, listing the places, and out again;
    // its place among the windows that close one another.
    static void TravelButton(GameObject hud, StarTravelWindow travel)
    {
        travel.gameObject.AddComponent<Image>().gameObject.AddComponent<gtImage>();
        var go = Make("TravelButton", typeof(RectTransform), typeof(Image), typeof(Button), typeof(StarTravelButton), typeof(StarInputHandlerWindow));
        var button = go.GetComponent<StarTravelButton>();
        button.travelWindow = travel.gameObject;
        button.rootButton = go.GetComponent<Button>();
        button.rootButton.onClick.AddListener(button.ToggleTravelWindow);
        var window = go.GetComponent<StarInputHandlerWindow>();
        window.windowName = "travel";
        window.close = new UnityEngine.Events.UnityEvent();
        window.close.AddListener(() => { if (travel.gameObject.activeSelf) button.ToggleTravelWindow(); });
        go.transform.SetParent(hud.transform);
        go.SetActive(true);
    }

    // A location's inspiration meter, a button: tapped, it tells whether inspiration is full. Its creation part holds
    // its fill (an image), the icon riding on it and the particles a full meter plays; its promotion part, shown in the
    // song loop, the current song's cover, sales and album rank; its top-song tabs open and close as it animates.
    static void InspirationMeter(GameObject hud)
    {
        var meter = Window<StarInspMeter>(hud.transform);
        meter.gameObject.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
        meter.gameObject.AddComponent<Image>();
        meter.gameObject.AddComponent<Button>().onClick.AddListener(meter.OnMeterClick);
        meter.m_fill_meter.AddComponent<Image>();
        foreach (var part in new[] { meter.m_fill_meter, meter.m_fill_icon, meter.fullParticles.gameObject, meter.fullParticlesBurst.gameObject })
            part.transform.SetParent(meter.creationObject.transform);
        meter.activeAlbumRankText.transform.SetParent(meter.activeAlbumRankGroup.transform);
        foreach (var part in new[] { meter.albumImage.gameObject, meter.promotionSales.gameObject, meter.activeAlbumRankGroup })
            part.transform.SetParent(meter.promotionObject.transform);
        var tabs = new UnityEngine.Events.UnityAction[] { meter.TopSong1Open, meter.TopSong2Open, meter.TopSong3Open, meter.TopSongClose };
        for (int i = 0; i < tabs.Length; i++) Child<Button>(meter.gameObject, i < 3 ? "TopSong" + (i + 1) : "TopSongClose").onClick.AddListener(tabs[i]);
        meter.gameObject.SetActive(true);
    }

    // A location's bar: the place's name or, during a project, the project's name, its time left and its meter, five
    // segments (each a back, a fill and a full image, blank, whose icon the project's kind swaps) and the bonus, found by path.
    static void LocationBar(GameObject hud)
    {
        var bar = Window<StarLocationHud>(hud.transform);
        bar.locationText.transform.SetParent(bar.locationContainer.transform);
        foreach (var part in new Component[] { bar.projectText, bar.timeText, bar.projectMeter }) part.transform.SetParent(bar.projectContainer.transform);
        var meter = Child<RectTransform>(bar.projectMeter.gameObject, "Meter").gameObject;
        foreach (string part in new[] { "MeterBack", "MeterFill", "MeterFull", "MeterBonus" })
        {
            var row = Child<RectTransform>(meter, part).gameObject;
            for (int i = 1; i <= (part == "MeterBonus" ? 1 : 5); i++) Child<Image>(row, part + i).gameObject.AddComponent<StarUIImage>();
        }
        bar.gameObject.SetActive(true);
    }

    // The options menu's help button (its unread count and the marker shown while there is one) and QQ login button
    // (its label), each calling its handler.
    static void OptionsSupportButtons(GameObject buttons)
    {
        var help = (HelpShiftButton)Script(Child<RectTransform>(buttons, "HelpButton").gameObject, typeof(HelpShiftButton));
        help.gameObject.AddComponent<Button>().onClick.AddListener(help.OnClick);
        var qq = (StarQQLogin)Script(Child<RectTransform>(buttons, "QQButton").gameObject, typeof(StarQQLogin));
        qq.gameObject.AddComponent<Button>().onClick.AddListener(qq.Click);
    }

    static void PhoneChatBox(StarChatUIObject box)
    {
        box.gameObject.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
        Blank(box.chatOptionBtnPrefab, 0);
    }

    // A reward (doober): a canvas whose first child is its icon.
    static StarRewardObject RewardPrefab()
    {
        return Prefab<StarRewardObject>(r => Child<Image>(r.gameObject, "Icon").gameObject.AddComponent<StarUIImage>(),
            typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster), typeof(Animator));
    }

    // A task's marker (Prefabs/Markers/task_object): its bubble's widgets, its cost texts, the icons a task's category
    // picks (quest, date, hangout, project) and the button a tap goes to.
    static void TaskMarkerPrefab()
    {
        var marker = Prefab<StarTaskUIObject>(m =>
        {
            m.energy_text = gtUIText.CreateUIText("energy_text");
            m.cash_text = gtUIText.CreateUIText("cash_text");
            m.energy_text.transform.SetParent(m.transform);
            m.cash_text.transform.SetParent(m.transform);
            m.iconContainer = new GameObject("Icons", typeof(RectTransform));
            m.iconContainer.transform.SetParent(m.transform);
            for (int i = 0; i < 4; i++) Child<Image>(m.iconContainer, "Icon" + i).gameObject.AddComponent<gtImage>();
            m.button = Child<Button>(m.gameObject, "Button");
            m.button.onClick.AddPersistentListener(m.OnClick);
            m.button.gameObject.AddComponent<Image>().gameObject.AddComponent<gtImage>();
            Blank(m, 0);
            // Its completion burst is short, as an effect is: the marker hides before its task comes back.
            m.completeParticles.duration = 1f;
        }, typeof(RectTransform), typeof(Animator), typeof(Selectable));
        EngineLoop.AddAsset("Prefabs/Markers/task_object", marker.gameObject);
    }

    static gtButton s_DoorButton, s_LockedDoorButton;

    // A location's objects of play: a door (a nav button with its options, one target each) to each other place of the
    // lists (location_info), its button a prefab (a project's row in its options shows an icon); at Starbeans the tip jar's task object, with the canvas its marker
    // shows on, and the tip mug, a hunt-and-peck spot (a skeleton with its idle and tap animations) whose button taps it.
    static void LocationObjects(string scene)
    {
        if (Array.IndexOf(Scenes, scene) >= 0) return;
        if (s_DoorButton == null)
        {
            s_DoorButton = Make("door_button", typeof(RectTransform), typeof(CanvasRenderer), typeof(Image), typeof(Button), typeof(gtButton)).GetComponent<gtButton>();
            EngineLoop.AddAsset("Prefabs/Buttons/door_button", s_DoorButton.gameObject);
            s_DoorButton.gameObject.SetActive(true);
            // A door to a place still locked (its navlock_<scene> 0) shows its own look.
            s_LockedDoorButton = Make("door_locked_button", typeof(RectTransform), typeof(CanvasRenderer), typeof(Image), typeof(Button), typeof(gtButton)).GetComponent<gtButton>();
            EngineLoop.AddAsset("Prefabs/Buttons/door_locked_button", s_LockedDoorButton.gameObject);
            s_LockedDoorButton.gameObject.SetActive(true);
            // A door's row for a project shows one of its three icons (project, hangout, date).
            var icons = Resources.Load<GameObject>("Prefabs/Markers/location_option").GetComponent<StarNavLocationOption>().doorIcons;
            for (int i = 0; i < 3; i++) Child<Image>(icons, "DoorIcon" + i).gameObject.SetActive(false);
        }
        int places = pellaNo.gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("location_info:scene"));
        for (int i = 0; i < places; i++)
        {
            string target = pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:scene"), i);
            if (target == scene) continue;
            var door = Make("door_" + target, typeof(RectTransform), typeof(NavigationButton), typeof(StarNavBtnOptions));
            var nav = door.GetComponent<NavigationButton>();
            nav.targetLocationNames = new[] { target };
            nav.allowNonProjectEntry = new[] { true };
            nav.normalButton = s_DoorButton;
            nav.lockedButton = s_LockedDoorButton;
            door.SetActive(true);
        }
        if (scene != "restaurant_starbeans") return;
        var jar = Make("tip_jar", typeof(RectTransform), typeof(StarTaskObject)).GetComponent<StarTaskObject>();
        jar.TaskDefinitionId = "tip_jar";
        jar.taskCanvas = Child<Canvas>(jar.gameObject, "TaskCanvas").gameObject.AddComponent<gtCanvas>();
        jar.gameObject.SetActive(true);
        StageTasks();
        var mug = Make("tip_mug", typeof(RectTransform), typeof(SkeletonAnimation), typeof(StarHuntAndPeck), typeof(Image), typeof(Button));
        mug.GetComponent<SkeletonAnimation>().skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        var hunt = mug.GetComponent<StarHuntAndPeck>();
        hunt.animations = new[] { "idle", "tap" };
        mug.GetComponent<Button>().onClick.AddListener(() => hunt.OnClick(1));
        mug.SetActive(true);
    }

    // Starbeans' stage: a task object for each platform of its gigs (evergreen_data:starbeans_platforms), whose category a
    // gig's working stage starts, with the canvas its marker shows on.
    static void StageTasks()
    {
        int platforms = pellaNo.gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("evergreen_data:starbeans_platforms"));
        for (int i = 0; i < platforms; i++)
        {
            string platform = pellaNo.gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("evergreen_data:starbeans_platforms"), i);
            var task = Make(platform, typeof(RectTransform), typeof(StarTaskObject)).GetComponent<StarTaskObject>();
            task.TaskDefinitionId = platform;
            task.taskCanvas = Child<Canvas>(task.gameObject, "TaskCanvas").gameObject.AddComponent<gtCanvas>();
            task.gameObject.SetActive(true);
        }
    }

    // The fade: a canvas with a full-screen image and a loading marker.
    static gtTransitionObject TransitionPrefab()
    {
        var go = new GameObject("TransitionObject", typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler));
        go.SetActive(false);
        var transition = go.AddComponent<gtTransitionObject>();
        transition.canvas = go.AddComponent<gtCanvas>();
        transition.image = Child<Image>(go, "Image").gameObject.AddComponent<gtImage>();
        transition.loadingObject = new GameObject("Loading");
        transition.loadingObject.transform.SetParent(go.transform);
        EngineLoop.AddAsset("Prefabs/TransitionObject", go);
        go.SetActive(true);
        return transition;
    }

    // The HUD's objects the code finds by name: the FTUE pointer and finger, the song window, the travel screen, the
    // name entry (its dialog hidden), the bottom HUD, the bounds rewards fly from and the marker a store's character
    // stands on; the multiplayer chat with its three tabs, closed as the other windows close it; a player's profile page.
    static void HudObjects(GameObject hud)
    {
        foreach (var named in new[] { Tuple.Create("FTUEPointer", typeof(StarFTUEPointer)), Tuple.Create("FTUEFinger", typeof(StarFTUEScrollHand)),
            Tuple.Create("SongCreateHudObject", typeof(StarSongCreationPopup)), Tuple.Create("TravelScreen", typeof(StarTravelWindow)),
            Tuple.Create("NameEntryBox", typeof(StarNameEntry)), Tuple.Create("MPChatWindow", typeof(StarMPChatWindow)),
            Tuple.Create("CameraBounds", typeof(RectTransform)), Tuple.Create("character_marker", typeof(RectTransform)) })
        {
            var go = Make(named.Item1, typeof(RectTransform));
            if (named.Item2 != typeof(RectTransform)) Script(go, named.Item2);
            go.transform.SetParent(hud.transform);
            go.SetActive(true);
        }
        hud.GetComponentInChildren<StarBottomRightHud>(true).name = "BottomHudObject";
        var nameEntry = hud.GetComponentInChildren<StarNameEntry>(true);
        nameEntry.holder.SetActive(false);
        foreach (var input in new[] { nameEntry.firstNameInput, nameEntry.lastNameInput }) input.gameObject.AddComponent<StarStringManagerText>();
        // The song window: its name field a text with its placeholder tag; its windows hidden, its genre wheels still.
        var song = hud.GetComponentInChildren<StarSongCreationPopup>(true);
        foreach (var t in new[] { typeof(Text), typeof(InputField), typeof(StarStringManagerText) }) song.m_SongNameField.AddComponent(t);
        foreach (var hidden in new Component[] { song.m_Window.transform, song.m_CoverSelectionWindow.transform, song.m_DescriptorList1, song.m_DescriptorList2 })
            hidden.gameObject.SetActive(false);
        // Its two wheels turn: the first the song's moods (song_descriptors), the second the genres the music maps to
        // tracks; each entry its frame (two stripes) and its text.
        foreach (var wheel in new[] { Tuple.Create(song.m_DescriptorList1, "song_descriptors:mood"), Tuple.Create(song.m_DescriptorList2, "genre_song_mapping:music_genre") })
        {
            var descriptors = wheel.Item1;
            descriptors.m_ColumnList = wheel.Item2;
            var frame = Child<RectTransform>(descriptors.m_Entry, "frame").gameObject;
            Child<RectTransform>(frame, "even");
            Child<RectTransform>(frame, "odd");
            Child<Text>(descriptors.m_Entry, "text").gameObject.AddComponent<StarStringManagerText>();
            descriptors.gameObject.SetActive(true);
        }
        // Its camera is the scene's, which it takes when it opens.
        UnityEngine.Object.DestroyImmediate(song.m_SCam.gameObject);
        song.m_SCam = null;
        // The travel screen's list, and its entry (a prefab, out of the scene, with no parent entry): backgrounds, icons
        // and texts, and last its button; the entry and its right icons tween (gtImage) as a city expands and collapses.
        var travel = hud.GetComponentInChildren<StarTravelWindow>(true);
        travel.travelListMask.AddComponent<ScrollRect>();
        var place = travel.locationPrefab;
        place.gameObject.AddComponent<Image>().gameObject.AddComponent<gtImage>();
        foreach (var parts in new[] { Tuple.Create(place.backgrounds, 4), Tuple.Create(place.leftIcons, 2), Tuple.Create(place.rightIcons, 3), Tuple.Create(place.text, 4) })
            for (int i = 0; i < parts.Item2; i++)
                if (parts.Item1 == place.rightIcons) Child<Image>(parts.Item1, "part" + i).gameObject.AddComponent<gtImage>();
                else Child<Text>(parts.Item1, "part" + i);
        Child<Button>(place.gameObject, "button");
        UnityEngine.Object.DestroyImmediate(place.parent.gameObject);
        place.parent = null;
        place.transform.SetParent(null);
        EngineLoop.AddAsset("Prefabs/StarTravelListEntry", place.gameObject);
        place.gameObject.SetActive(true);
        TravelButton(hud, travel);
        var chat = hud.GetComponentInChildren<StarMPChatWindow>(true);
        chat.gameObject.AddComponent<Image>().gameObject.AddComponent<gtImage>();
        chat.chatListMask.AddComponent<ScrollRect>();
        for (int i = 0; i < 3; i++) chat.tabs.Add(Child<StarHudListTab>(chat.gameObject, "Tab" + i));
        var window = chat.gameObject.AddComponent<StarInputHandlerWindow>();
        window.windowName = "chat";
        window.close = new UnityEngine.Events.UnityEvent();
        window.close.AddListener(chat.Close);
        // A player's profile page, which the feed, the chat and a leaderboard row open: its popup (the image it scales,
        // found by name) hidden, its buttons calling their handlers.
        var page = Make("ProfilePage", typeof(RectTransform));
        var profile = page.AddComponent<StarProfilePage>();
        profile.profilePage = Child<Image>(page, "ProfilePopup").gameObject.AddComponent<gtImage>();
        Blank(profile, 0);
        profile.addFriendButton.onClick.AddListener(profile.OnAddFriendClicked);
        profile.blockUserButton.onClick.AddListener(profile.OnBlockClicked);
        profile.reportUserButton.onClick.AddListener(profile.OnReportClicked);
        profile.profilePage.gameObject.SetActive(false);
        page.transform.SetParent(hud.transform);
        page.SetActive(true);
    }

    // The spots where people are met: each chat anchor a chat marker named after it with its StarChatWindow, where the shipped
    // chats place their NPC. At Starbeans the manager and the date spot (invite_date), whose invite button calls a
    // contact for a date; at home the party's guest spot and its invite spot, whose first child is the project invite
    // button the contacts window initialises after a call, beside the party invite button. A project's result lists
    // each guest who took part (a date's contact) in an entry made from its prefab.
    static void LocationPeople(string scene, GameObject hud)
    {
        Script(hud.GetComponentInChildren<StarProjectComplete>(true).assistancePrefab, typeof(StarProjectCompleteAssistance));
        if (scene == "restaurant_starbeans")
        {
            ChatAnchor("manager");
            var date = Child<StarDateInviteButton>(ChatAnchor("invite_date"), "DateInviteButton");
            date.gameObject.AddComponent<Button>().onClick.AddListener(date.OnInviteContactClicked);
        }
        else if (scene == "house_estrella")
        {
            Make("party_guest", typeof(RectTransform)).SetActive(true);
            var invite = ChatAnchor("party_invite");
            Child<StarProjectInviteButton>(invite, "ProjectInviteButton");
            var party = Child<StarPartyInviteButton>(invite, "PartyInviteButton");
            party.gameObject.AddComponent<Button>().onClick.AddListener(party.OnInviteContactClicked);
        }
    }

    static GameObject ChatAnchor(string anchor)
    {
        var go = Make(anchor, typeof(RectTransform), typeof(StarMarker), typeof(StarChatWindow));
        go.GetComponent<StarMarker>().m_MarkerType = StarMarker.EMarkerType.MTChat;
        go.SetActive(true);
        return go;
    }

    // A script added to an object, its fields as a window's are filled.
    static Component Script(GameObject go, Type script)
    {
        var c = go.AddComponent(script);
        Serialized(c, 0);
        Blank(c, 0);
        return c;
    }

    // A prefab the code loads by its path, holding the given scripts (their references blank).
    static GameObject PathPrefab(string path, params Type[] scripts)
    {
        var go = Make(path.Substring(path.LastIndexOf('/') + 1), scripts);
        foreach (var c in go.GetComponents<Component>()) if (c.GetType().Assembly == typeof(StarGameManager).Assembly) Blank(c, 0);
        EngineLoop.AddAsset(path, go);
        go.SetActive(true);
        return go;
    }

    // The prefabs the code loads by path: menus, dialogs, the album renderer and the album editor's layers, buttons and markers.
    static void PathPrefabs()
    {
        var rect = typeof(RectTransform);
        PathPrefab("Prefabs/Albums/AlbumBackground", rect, typeof(Image), typeof(StarAlbumBackground));
        PathPrefab("Prefabs/Albums/AlbumCharacter", rect, typeof(RawImage), typeof(StarAlbumCharacter));
        PathPrefab("Prefabs/Albums/AlbumSticker", rect, typeof(Image), typeof(StarAlbumSticker));
        Child<Text>(PathPrefab("Prefabs/Albums/AlbumText", rect, typeof(StarAlbumText)), "Text");
        AlbumRendererPrefab();
        PathPrefab("Prefabs/Albums/GenericButton", rect, typeof(Image), typeof(Button));
        // A decoration's outline: a tap on it selects the decoration.
        var outline = PathPrefab("Prefabs/Albums/RectTransformSelector", rect, typeof(StarRectTransformProxySelector), typeof(Button));
        outline.GetComponent<Button>().onClick.AddPersistentListener(outline.GetComponent<StarRectTransformProxySelector>().OnClick);
        // The widget over a tapped decoration: its delete button deletes it.
        var widget = PathPrefab("Prefabs/Albums/RectTransformWidget", rect, typeof(StarRectTransformProxy)).GetComponent<StarRectTransformProxy>();
        Child<Button>(widget.gameObject, "DeleteButton").onClick.AddPersistentListener(widget.OnClickDelete);
        PathPrefab("Prefabs/Albums/AlbumMenu/EmptyAlbumOption", rect, typeof(NewAlbumOption));
        // The album maker's menu entries, as its menu builders load them.
        PathPrefab("Prefabs/Albums/AlbumMenu/AlbumOption", rect, typeof(SelectAlbumOption));
        PathPrefab("Prefabs/Albums/AlbumMenu/decorationCategory", rect, typeof(DecorationCategoryOption));
        PathPrefab("Prefabs/Albums/AlbumMenu/TextStyle", rect, typeof(TextStyleOption));
        PathPrefab("Prefabs/Albums/AlbumMenu/horizontalLayerUI", rect, typeof(StarAlbumLayerModifier));
        PathPrefab("Prefabs/Albums/AlbumMenu/colorPickerGrid", rect, typeof(ColorGrid));
        PathPrefab("Prefabs/Albums/AlbumMenu/stickerPackSelector", rect, typeof(AlbumStickerCategoryButton));
        PathPrefab("Prefabs/Albums/AlbumMenu/stickerRow", rect, typeof(StickerSelectRow));
        PathPrefab("Prefabs/Albums/AlbumMenu/flipButton", rect, typeof(DecorationFlipper));
        PathPrefab("Prefabs/Albums/AlbumMenu/backgroundOption", rect, typeof(AlbumSetBackgroundButton));
        PathPrefab("Prefabs/Albums/AlbumMenu/characterGroupOption", rect, typeof(CharacterGroupOption));
        PathPrefab("Prefabs/Albums/AlbumMenu/characterOption", rect, typeof(CharacterOption));
        PathPrefab("Prefabs/Albums/AlbumMenu/poseOption", rect, typeof(AlbumCharacterPoseButton));
        PathPrefab("Prefabs/Buttons/color_option_btn", rect, typeof(StarColorOption));
        PhoneChatBox(PathPrefab("Prefabs/Markers/chat_box", rect, typeof(StarChatUIObject)).GetComponent<StarChatUIObject>());
        PathPrefab("Prefabs/Markers/decoration_btn", rect, typeof(StarDecorationButton));
        PathPrefab("Prefabs/Markers/location_option", rect, typeof(StarNavLocationOption));
        // The HUD's menus and dialogs: the guild menus (the main menu's member and applicant entries, the search's
        // result entry), each dialog's buttons with their labels, the event, one-time-sale and project review menus.
        foreach (var menu in new[] { Tuple.Create("GuildsCanvas", typeof(StarGuildsMenu)), Tuple.Create("Guilds/MenuJoinOrCreate", typeof(GuildMenuJoinOrCreate)),
            Tuple.Create("Guilds/MenuCreateGuild", typeof(GuildMenuCreateGuild)), Tuple.Create("Guilds/MenuGuildCreated", typeof(GuildMenuGuildCreated)),
            Tuple.Create("Guilds/MenuJoinGuild", typeof(GuildMenuJoinGuild)), Tuple.Create("Guilds/MenuMemberOptions", typeof(GuildMenuMemberOptions)),
            Tuple.Create("Guilds/MenuOfficerOptions", typeof(GuildMenuOfficerOptions)), Tuple.Create("Guilds/MenuProfilePopup", typeof(GuildMenuProfilePopup)),
            Tuple.Create("Guilds/PopupDialog_Guild", typeof(PopupDialog)), Tuple.Create("PopupDialog", typeof(PopupDialog)),
            Tuple.Create("EventCanvas", typeof(StarEventMenu)), Tuple.Create("OneTimeSaleCanvas", typeof(StarOneTimeSaleMenu)),
            Tuple.Create("ProjectReviewCanvas", typeof(StarProjectReview)) })
        {
            var c = PathPrefab("HudPrefab/" + menu.Item1, rect, menu.Item2).GetComponent(menu.Item2);
            var dialog = c as PopupDialog;
            if (dialog != null) foreach (var b in new[] { dialog.LeftButton, dialog.MiddleButton, dialog.RightButton }) Child<Text>(b.gameObject, "Text");
            var guilds = c as StarGuildsMenu;
            if (guilds != null)
            {
                Script(guilds.MainMenu.FirstMemberPanel, typeof(GuildMainMenu_MemberPanel));
                Script(guilds.MainMenu.FirstMemberPanel_applicants, typeof(GuildMainMenu_ApplicantPanel));
            }
            // The event and one-time-sale menus are canvases; their first reward panel holds the reward's script.
            var sale = c as StarOneTimeSaleMenu;
            if (sale != null || c is StarEventMenu)
            {
                c.gameObject.AddComponent<Canvas>();
                Script(sale != null ? sale.FirstRewardObject : ((StarEventMenu)c).FirstRewardObject, sale != null ? typeof(StarOneTimeSaleMenuReward) : typeof(StarEventMenuReward));
            }
            if (c is GuildMenuJoinGuild) Script(((GuildMenuJoinGuild)c).FirstSearchResultPanel, typeof(GuildMenuJoinGuild_Panel));
        }
    }

    // The album renderer (RenderTextures/AlbumRenderer): the renderer, the editor and the Spine renderer, its canvas and
    // camera (which saves its view to a png), its display image.
    static void AlbumRendererPrefab()
    {
        var go = Make("AlbumRenderer", typeof(RectTransform), typeof(TextureRenderer), typeof(StarAlbumEditor), typeof(StarAlbumRenderer));
        go.GetComponent<TextureRenderer>().resolutionGroups = new ResolutionGroup[3];
        // Each quality's render textures: as many as the album list draws at once.
        for (int i = 0; i < 3; i++) go.GetComponent<TextureRenderer>().resolutionGroups[i] = new ResolutionGroup
            { textures = Array.ConvertAll(new RenderTexture[AlbumSelectMenuBuilder.maxNumItems], t => new RenderTexture { width = 256, height = 256 }) };
        var spine = Child<StarSpineRenderer>(go, "Spine");
        spine.spineCamera = spine.gameObject.AddComponent<Camera>();
        spine.spineAnchor = spine.offscreenAnchor = spine.transform;
        // Its characters' render textures: one album's drawn while the one before is still let go.
        for (int i = 0; i < 3; i++) spine.freeSpineTextures.Add(new RenderTexture());
        var canvas = Child<Canvas>(go, "AlbumCanvas");
        go.GetComponent<StarAlbumEditor>().albumTfm = canvas.transform;
        var renderer = go.GetComponent<StarAlbumRenderer>();
        renderer.albumCanvas = canvas;
        renderer.albumCamera = canvas.gameObject.AddComponent<Camera>();
        canvas.gameObject.AddComponent<StarCameraViewSaver>();
        renderer.spineRenderer = spine;
        renderer.mainDisplayImage = Child<RawImage>(go, "MainDisplay");
        EngineLoop.AddAsset("RenderTextures/AlbumRenderer", go);
        go.SetActive(true);
    }

    // The screen of a scene that the game loads by name, under its HUD, shown; list entries are prefabs of their own.
    static void SceneScreen(string scene, GameObject hud)
    {
        Component screen;
        switch (scene)
        {
            case "watch_video":
                // The music video's dialog: its texts and its three buttons, each with its label.
                var video = Window<StarWatchVideo>(hud.transform);
                foreach (var button in new[] { video.leftButton, video.middleButton, video.rightButton }) Child<Text>(button.gameObject, "Label");
                screen = video;
                break;
            case "character_creation":
                // The creation screen: the boy and the girl, each a skeleton dressed by its clothing slots; done, it goes
                // to the first location.
                var creation = Window<StarPlayerCreation>(hud.transform);
                creation.boy = Character(Child<RectTransform>(creation.gameObject, "boy").gameObject, "boy");
                creation.girl = Character(Child<RectTransform>(creation.gameObject, "girl").gameObject, "girl");
                creation.firstLevelName = "restaurant_starbeans";
                screen = creation;
                break;
            case "store":
                screen = ShopWindow(hud);
                break;
            case "iap_store":
            case "premium_store":
                // The packs: a tab for each iap list, as many options as the longest list, the done and restore buttons,
                // the free-gems triggers and the offers window.
                var iap = Window<StarIAPController>(hud.transform);
                Child<StarPrevSceneButton>(iap.gameObject, "DoneButton");
                Child<Button>(iap.gameObject, "RestorePurchasesButton");
                var tabs = Child<StarIAPTabController>(iap.gameObject, "Tabs").gameObject;
                int options = 0;
                foreach (string list in new[] { "iap_prem", "iap_cash", "iap_energy" })
                {
                    var tab = Child<StarIAPTab>(tabs, list);
                    tab.csvName = list;
                    tab.selectionIndicator = Child<Image>(tab.gameObject, "Selected").gameObject;
                    options = Math.Max(options, pellaNo.gtVariableTable.ListManager.GetListSize(list + ":options"));
                }
                for (int i = 0; i < options; i++) Window<StarIAPOption>(iap.iapOptionContainer).gameObject.SetActive(true);
                Window<FreeGemsTriggers>(iap.transform).gameObject.SetActive(true);
                Window<OffersWindow>(iap.transform).gameObject.SetActive(true);
                screen = iap;
                break;
            case "options_menu":
                // Its buttons (the Play Games button is made after the notifications one) and the credits popup, hidden.
                var menu = Window<StarOptionsMenu>(hud.transform);
                var buttons = Child<RectTransform>(menu.gameObject, "Buttons").gameObject;
                foreach (string name in new[] { "NotificationsButton", "CreditsButton" })
                {
                    var button = Child<StarUIImage>(buttons, name).gameObject;
                    button.AddComponent<Button>();
                    Child<Text>(button, "Text");
                }
                OptionsSupportButtons(buttons);
                Script(menu.creditsPopup, typeof(StarCredits));
                menu.creditsPopup.SetActive(false);
                screen = menu;
                break;
            case "album_feed":
                // The feed and the album renderer it draws covers with; the bars and covers it slides are images.
                UnityEngine.Object.Instantiate(Resources.Load<GameObject>("RenderTextures/AlbumRenderer"));
                var feed = Window<StarAlbumFeed>(hud.transform);
                foreach (var bar in new[] { feed.nameBar, feed.promotionBar, feed.songBar, feed.songSales, feed.hideButtonImage }) bar.AddComponent<Image>();
                foreach (var moved in new[] { feed.nameBar, feed.promotionBar, feed.songBar, feed.songSales, feed.hideButtonImage, feed.currentAlbum.gameObject, feed.previousAlbum.gameObject, feed.queuedAlbum.gameObject })
                    moved.AddComponent<gtImage>();
                screen = feed;
                break;
            case "album_maker":
                // The album renderer, which holds the editor; the selection of the album's parts; the menu controller,
                // whose menus are its children, beside its title and its navigation buttons.
                var editor = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("RenderTextures/AlbumRenderer"))).GetComponent<StarAlbumEditor>();
                Child<StarSelectionHandler>(hud, "SelectionHandler");
                // The decorations' outlines, and the widget over the tapped one.
                Child<StarRectTransformProxyController>(hud, "RectTransformProxyController").gameObject.AddComponent<StarWidgetController>();
                var navigation = Window<AlbumNavigationMenu>(hud.transform);
                navigation.gameObject.SetActive(true);
                var albumMenu = Make("AlbumMenu", typeof(RectTransform), typeof(StarAlbumMenuController)).GetComponent<StarAlbumMenuController>();
                albumMenu.albumEditor = editor;
                albumMenu.menuTitle = Child<Text>(navigation.gameObject, "MenuTitle");
                albumMenu.largeBackButton = Child<Button>(navigation.gameObject, "LargeBackButton").gameObject;
                albumMenu.smallBackButton = Child<Button>(navigation.gameObject, "SmallBackButton").gameObject;
                albumMenu.exitButton = Child<Button>(navigation.gameObject, "ExitButton").gameObject;
                albumMenu.confirmButton = Child<Button>(navigation.gameObject, "ConfirmButton").gameObject;
                albumMenu.doneButton = Child<Button>(navigation.gameObject, "DoneButton").gameObject;
                albumMenu.transform.SetParent(hud.transform);
                // The overlay a picked cover shows: its buttons edit the cover and use it (Use only when the song
                // window opened the album maker).
                var overlay = Make("ChooseAlbumOverlay", typeof(RectTransform), typeof(ChooseAlbumOverlay)).GetComponent<ChooseAlbumOverlay>();
                overlay.albumMenu = albumMenu;
                Child<Button>(overlay.gameObject, "EditButton").onClick.AddListener(overlay.EditCover);
                var use = Child<Button>(overlay.gameObject, "UseButton");
                use.onClick.AddListener(overlay.UseCover);
                overlay.useCoverButton = use.gameObject;
                overlay.transform.SetParent(hud.transform);
                overlay.gameObject.SetActive(true);
                screen = albumMenu;
                break;
            case "leaderboard":
                // The boards' entry and the reward tier row.
                var board = Window<StarLeaderboardHud>(hud.transform);
                board.scrollList.entryPrefab = board.mySinglesScrollList.entryPrefab = Entry<StarLeaderboardListEntry>();
                board.rewardsPopup.rewardTierPrefab = Entry<LeaderboardRewardsTierUI>();
                screen = board;
                break;
            case "daily_spin":
                screen = SpinWheel(hud);
                break;
            default:
                return;
        }
        screen.gameObject.SetActive(true);
    }

    // A list entry prefab: a window of its own, shown, that a list copies.
    public static T Entry<T>() where T : Component
    {
        var c = Window<T>(null);
        c.gameObject.SetActive(true);
        return c;
    }

    // A character on a screen or a prefab: a skeleton of the type (its data blank), dressed by its clothing slots.
    public static GameObject Character(GameObject go, string characterType)
    {
        go.AddComponent<MeshRenderer>();
        var spine = go.AddComponent<StarSpineComponent>();
        Serialized(spine, 0);
        spine.characterType = characterType;
        var skeleton = go.AddComponent<SkeletonAnimation>();
        Serialized(skeleton, 0);
        skeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        return go;
    }

    // The daily spin: its animated button, lights and spotlights, its popups, the boy and the girl (hidden until one is
    // dressed) and the wheel's six slots, each an image with its special mark and its icon's number.
    static DailySpinManager SpinWheel(GameObject hud)
    {
        var spin = Window<DailySpinManager>(hud.transform);
        spin.test = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        foreach (var o in new[] { spin.spinButton.gameObject, spin.wheelLights, spin.spotlights }) o.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
        foreach (var o in new[] { spin.popup, spin.spinAgain }) o.AddComponent<gtImage>();
        foreach (string gender in new[] { "boy", "girl" })
        {
            var character = Character(Child<RectTransform>(spin.playerObject, gender).gameObject, gender);
            character.AddComponent<StarCustomizationOverride>();
            character.SetActive(false);
        }
        for (int i = 0; i < 6; i++)
        {
            var slot = Child<Image>(spin.wheel, "slot" + i).gameObject;
            slot.AddComponent<gtImage>();
            slot.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
            Child<RectTransform>(slot, "special");
            var icon = Child<Image>(slot, "icon").gameObject;
            Child<Text>(Child<RectTransform>(icon, "number").gameObject, "text");
            spin.sceneSlots.Add(slot);
        }
        return spin;
    }

    // The clothing store: its six tabs (faces, tops, bottoms, shoes, accessories, instruments; each a button with its
    // text, the slots it lists after its number), its lists in their scroll views, the colors' panel and the entry
    // prefab, whose first child is the button a tap goes to and whose price sits in its tag, hidden once owned. The
    // faces tab holds the face and hair sub-tabs (it opens on the second, the hairs with their colors), the tops tab the
    // shirts' sub-tab.
    static StarShopWindow ShopWindow(GameObject hud)
    {
        var shop = Window<StarShopWindow>(hud.transform);
        foreach (var mask in new[] { shop.shopListMask, shop.shopListColorsMask }) mask.AddComponent<ScrollRect>();
        shop.shopListColorsMask.transform.SetParent(Child<RectTransform>(shop.gameObject, "ColorsPanel").transform);
        Child<Text>(shop.colorSwapButton, "Text");
        foreach (var entry in new[] { shop.clothingItemPrefab, shop.colorItemPrefab })
        {
            Child<Button>(entry.gameObject, "Button").transform.SetSiblingIndex(0);
            foreach (var button in new[] { entry.closeButton, entry.buyButton }) button.AddComponent<Button>();
            for (int i = 0; i < 2; i++) Child<Image>(entry.currencyImage, "Currency" + i);
            entry.price.transform.SetParent(Child<RectTransform>(entry.gameObject, "PriceTag").transform);
        }
        var tabs = Child<RectTransform>(shop.gameObject, "Tabs").gameObject;
        for (var type = StarShopWindow.TabType.FacesMain; type <= StarShopWindow.TabType.InstrumentsMain; type++)
            shop.tabs.Add(ShopTab(tabs, type.ToString().Replace("Main", "Tab"), type, ((int)type).ToString()));
        var faces = shop.tabs[0];
        faces.subTabs.Add(ShopTab(faces.gameObject, "FaceTab", StarShopWindow.TabType.FacesSub, "1"));
        faces.subTabs.Add(ShopTab(faces.gameObject, "HairTab", StarShopWindow.TabType.FacesSub, "2:hairs:hairs_colors", StarShopWindow.TabType.HairColor, "Hair"));
        shop.tabs[1].subTabs.Add(ShopTab(shop.tabs[1].gameObject, "ShirtsTab", StarShopWindow.TabType.TopsSub, "1:shirts"));
        return shop;
    }

    // A store tab: a button whose first child holds its unselected image (greyed when the tab is disabled) and its
    // text; the camera it zooms is the scene's; a sub-tab's colors are listed under their swap name.
    static StarHudListTab ShopTab(GameObject parent, string name, StarShopWindow.TabType type, string data,
        StarShopWindow.TabType colors = StarShopWindow.TabType.None, string colorName = null)
    {
        var go = Make(name, typeof(RectTransform), typeof(Button));
        go.transform.SetParent(parent.transform);
        var look = Child<RectTransform>(go, "Tab").gameObject;
        var tab = go.AddComponent<StarHudListTab>();
        Serialized(tab, 0);
        tab.unselectedImage = Child<Image>(look, "TabUnselected").gameObject;
        tab.selectedText = Child<Text>(look, "TabText");
        tab.sceneCamera = UnityEngine.Object.FindObjectOfType<SceneCamera>();
        tab.tabType = type;
        tab.dataString = data;
        if (colorName != null)
        {
            tab.colorTypes.Add(colors);
            tab.colorSwapNames.Add(colorName);
        }
        Blank(tab, 0);
        go.SetActive(true);
        return tab;
    }
}
