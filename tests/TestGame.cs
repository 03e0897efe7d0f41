using System.Net;
using System.Net.Sockets;
using System.Reflection;
using IxdeZo;
using IxdeZo.Data;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The game in-process: a fresh engine and save folder, the config bundle loaded as GameManager's
    /// InitGame loads it, the server stand-in on a local port, and a hero made as a createHero reply
    /// makes it.
    /// </summary>
    public static class TestGame
    {
        static int serverPort;

        /// <summary>What the game logs as an error or exception since the last Reset.</summary>
        public static StringWriter Errors { get; private set; } = new StringWriter();

        /// <summary>The project's root: the folder above the one this file was compiled from.</summary>
        public static string RepoRoot => Path.GetDirectoryName(Path.GetDirectoryName(SourceFile()));

        static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = null) => path;

        /// <summary>Destroys every object, forgets every manager and starts a new save folder.</summary>
        public static void Reset()
        {
            EngineLoop.Reset();
            EngineLoop.AssetsPath = Path.Combine(RepoRoot, "Assets");
            EngineLoop.PersistentPath = Directory.CreateTempSubdirectory("game-test").FullName;
            foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            {
                for (Type t = type.BaseType; t != null; t = t.BaseType)
                {
                    if (t.IsGenericType && !t.ContainsGenericParameters && t.GetGenericTypeDefinition() == typeof(Singleton<>))
                    {
                        t.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, null);
                    }
                }
            }
            typeof(LocalSaveDataManager).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            User.Me = new User();
            new GameObject("UIRoot");
            Errors = new StringWriter();
            Console.SetError(Errors);
        }

        /// <summary>Reset, then the data phase of the start: config tables, managers' Init and listeners.</summary>
        public static void Load()
        {
            Reset();
            LocalDataManager.Instance.InitDataAttri();
            LocalDataManager.Instance.InitData();
            LocalDataManager.Instance.InitEventListener();
            RoleDataManager.Instance.InitRoleDataLogic(DataLogicManager.Instance, DataLogicManager.Instance);
        }

        /// <summary>The server stand-in, started once per test run on a free local port.</summary>
        public static int ServerPort
        {
            get
            {
                if (serverPort == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                    new Thread(() => GameServer.Program.Main(new[] { port.ToString(), "--root", RepoRoot })) { IsBackground = true }.Start();
                    for (int i = 0; i < 100 && !Listening(port); i++) Thread.Sleep(50);
                    serverPort = port;
                }
                return serverPort;
            }
        }

        static bool Listening(int port)
        {
            try { using var c = new TcpClient("127.0.0.1", port); return true; }
            catch (SocketException) { return false; }
        }

        /// <summary>Points the game at the server stand-in and opens its WebSocket.</summary>
        public static ServerManager Connect()
        {
            string host = "127.0.0.1:" + ServerPort;
            ServerManager.MainServerUri = ServerManager.ApkServerUri = "http://" + host + "/";
            ServerManager server = MonoSingleton<ServerManager>.Instance;
            server.Connect("ws://" + host + "/ws");
            Assert.True(RunUntil(() => server.EDWebSocket.IsOpen), "the WebSocket did not open");
            return server;
        }

        /// <summary>Runs frames (each also lets the network deliver) until done, for at most ten seconds.</summary>
        public static bool RunUntil(Func<bool> done, int seconds = 10)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > seconds) return false;
                EngineLoop.Frame();
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>A createHero or selectHero reply starts the main scene's load, which ends by opening the fight page
        /// (closing other pages): let it end, or fail on the scene objects a test lacks, before windows are used.</summary>
        public static void AwaitMainScene()
        {
            // the login reply opens the create window after a fade (0.15 s), which would close the pages opened after it
            for (float end = Time.time + 0.3f; Time.time < end;) EngineLoop.Frame();
            RunUntil(() => FensaVel.UI.MMUIManager.Instance.IsWindowOpen("FightWindow") || Errors.ToString().Contains("Exception"), 20);
        }

        /// <summary>A new hero, made locally from its template as the createHero reply makes it, while connected.</summary>
        public static HeroInfo NewHero(HeroType type = HeroType.Warrior, string name = "Tester")
        {
            ServerManager server = MonoSingleton<ServerManager>.Instance;
            if (server.EDWebSocket == null || !server.EDWebSocket.IsOpen)
            {
                Connect();
            }
            User.Me.CreateNewHero(type, name, Guid.NewGuid().ToString("N"));
            return User.Me.CurHero;
        }
    }
}
