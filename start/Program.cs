// The start: does the host's (Unity's) part for the game (README). It starts the REST stand-in on 127.0.0.1 and
// points the game at it, creates the objects the first scene, loadscene, holds (the StarGameManager object with its
// components and serialized references, StarProjectLoadScene, a Location, the debug console), then runs frames
// with the Unity stand-in. When the game loads a scene, it creates what that scene needs for the code to go on:
// in loadlevel the StarLoadLevelTransition, elsewhere a Location. Each line typed on standard input goes to the
// game's debug console, as its input field hands it on, and the answer is printed. The game logs to the console.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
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

    public static int Main(string[] args)
    {
        int port;
        if (!int.TryParse(Environment.GetEnvironmentVariable("REST_SERVER_PORT"), out port)) port = RestServer.Program.DefaultPort;
        new RestServer.Server(24 * 60).Start(port);
        // Every other address the code names (config, CDN, geo, receipts) goes to this machine, not outside.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port, true);

        var scenes = new List<string>(Scenes);
        using (var lists = JsonDocument.Parse(File.ReadAllBytes(Path.Combine(Application.dataPath, "Resources/GameContent/Lists/lists.json"))))
            foreach (var s in lists.RootElement.GetProperty("location_info").GetProperty("scene").EnumerateArray()) scenes.Add(s.GetString());
        EngineLoop.SetBuildScenes(scenes.ToArray());
        EngineLoop.SceneLoading = CreateScene;
        CreateScene("loadscene");
        NetworkManager.Instance.Hostname = "http://127.0.0.1:" + port;

        var input = new ConcurrentQueue<string>();
        var reader = new Thread(() => { string line; while ((line = Console.ReadLine()) != null) input.Enqueue(line); });
        reader.IsBackground = true;
        reader.Start();
        bool stop = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };

        while (!stop && !EngineLoop.QuitRequested)
        {
            string line;
            while (input.TryDequeue(out line)) Console.WriteLine("> " + Submit(line));
            EngineLoop.Frame();
            Thread.Sleep(15);
        }
        EngineLoop.Quit();
        return 0;
    }

    // What a scene holds, as far as the code needs it.
    static void CreateScene(string scene)
    {
        if (scene == "loadlevel")
        {
            new GameObject("LoadLevel").AddComponent<StarLoadLevelTransition>();
            return;
        }
        if (scene != "loadscene")
        {
            new GameObject("Location").AddComponent<Location>();
            return;
        }
        new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";

        var manager = new GameObject("StarGameManager");
        manager.SetActive(false);
        var game = manager.AddComponent<StarGameManager>();
        foreach (var t in new[] { typeof(StarPlayerInfo), typeof(StarNPCManager), typeof(StarContactManager), typeof(StarNPCPrefabManager),
            typeof(StarInputHandler), typeof(StarMusicManager), typeof(StarSFXManager), typeof(StarEvergreenManager),
            typeof(StarNotificationManager), typeof(StarIAPValidator), typeof(StarFTUEGuide), typeof(StarFacebookManager),
            typeof(StarNoticeProcess), typeof(HelpShiftHandler), typeof(StarVideoAds), typeof(StarInterstitialAds),
            typeof(StarObjectPool), typeof(StarSharedAssetLoader) })
            manager.AddComponent(t);
        game.m_Player = manager.GetComponent<StarPlayerInfo>();
        game.primaryLoadBuffer = new BufferInfo();
        game.secondaryLoadBuffer = new BufferInfo();
        game.serializationBuffer = new BufferInfo();
        game.transitionInfo = new gtGameManager.STransitionInfo { transitionObject = TransitionPrefab() };
        game.questImporter = Prefab<QuestImporter>();
        game.taskManager = Prefab<gtTaskManager>();
        game.projectManager = Prefab<ProjectManager>();
        game.additionalComponents = new gtComponent[] { Prefab<gtCommandBufferManager>(), Prefab<gtRewardManager>(),
            Prefab<StarDialogManager>(), Prefab<StarConsumableManager>(), Prefab<StarMasteryManager>() };
        manager.SetActive(true);

        var load = new GameObject("LoadScene");
        load.SetActive(false);
        var loadScene = load.AddComponent<StarProjectLoadScene>();
        loadScene.FirstScene = FirstScene;
        loadScene.loadingText = Child<Text>(load, "LoadingText");
        loadScene.tipText = Child<Text>(load, "TipText");
        load.SetActive(true);

        new GameObject("Location").AddComponent<Location>();

        if (s_Console == null)
        {
            var console = new GameObject("DebugConsole");
            console.SetActive(false);
            s_Console = console.AddComponent<DebugHud>();
            s_Console.keepOnSceneChange = true;
            s_Console.inputField = Child<InputField>(console, "Input");
            var output = gtUIText.CreateUIText("Output");
            output.transform.SetParent(console.transform);
            s_Console.outputText = output;
            console.SetActive(true);
            s_Console.SetActive();
        }
    }

    // A line typed on the console's input field, submitted; the answer is what the console shows for it.
    static string Submit(string line)
    {
        s_Console.inputField.text = line;
        s_Console.OnSubmit_Click();
        string shown = s_Console.outputText.text.text;
        int end = shown.IndexOf("\n<b><<</b> " + line, StringComparison.Ordinal);
        return Regex.Replace(end < 0 ? shown : shown.Substring(0, end), "<[^>]*>", string.Empty);
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform);
        return go.AddComponent<T>();
    }

    // A prefab holding one component, as the manager's inspector references hold them.
    static T Prefab<T>() where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        var c = go.AddComponent<T>();
        EngineLoop.AddAsset("Prefabs/" + typeof(T).Name, go);
        go.SetActive(true);
        return c;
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
}
