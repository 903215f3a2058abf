using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using pellaNo.Manager;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The game booted once for every game test, as the start boots it: the REST stand-in and the game-server stand-in
    // on this machine, the first scene's objects, then frames until the first location shows. Saves and the REST
    // stand-in's data go to a fresh folder.
    public class GameFixture : IDisposable
    {
        public GameFixture()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_PATH", folder);
            Environment.SetEnvironmentVariable("REST_SERVER_DATA", Path.Combine(folder, "RestServer"));
            Port = FreePort();
            // The game-server stand-in the chat of every location logs in to, on ports of its own, as the start points it.
            int lb = FreePort();
            EdgePort = FreePort();
            chatServer = new GameServer.Server();
            chatServer.Start(lb, EdgePort);
            Environment.SetEnvironmentVariable("GAME_SERVER_LB_PORT", lb.ToString());
            Program.Boot(Port);
            if (!RunUntil(() => InLocation, 120f))
                throw new InvalidOperationException("The game did not reach its first location.");
        }

        public int Port { get; private set; }
        public int EdgePort { get; private set; }
        readonly GameServer.Server chatServer;

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // A location shows: the load stages are over and no scene change is under way.
        public static bool InLocation
        {
            get { return Application.loadedLevelName != "loadscene" && !gtGameManager.instance.inTransition(); }
        }

        // Runs frames until the condition holds; false if it doesn't within the given seconds.
        public bool RunUntil(Func<bool> condition, float seconds)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    return false;
                EngineLoop.Frame();
                Thread.Sleep(2);
            }
            return true;
        }

        // A line typed on the debug console; the console's answer.
        public string Submit(string line)
        {
            return Program.Submit(line);
        }

        public void Dispose()
        {
            EngineLoop.Quit();
            chatServer.Stop();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
