// The engine's part of a run: the player's platform, the server setting, the scenes, the frame loop, and the
// input and screen commands (one a line): click <object path>, type <object path> <text>, key <KeyCode name>,
// wait <seconds>, pause <seconds> (the app in the background), screen, quit. A path's name may end in #N, the Nth
// active object of that name (rows of a list), counted in the order screen lists them. A click is a tap: it lands on
// a cover lying over the object if there is one, and the engine reports the mouse button down that frame with the
// ray hitting the tapped collider (a popup's mask); a key is down for the next frame only.
// The console program and the tests drive it the same way.
using System;
using System.Collections.Generic;

using System.IO;
using System.Text;
using System.Threading;
using IxdeZo;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Start
{
    public sealed class GameStart
    {
        /// <summary>The game server's address, host or host:port.</summary>
        public const string DefaultServer = "127.0.0.1:8300";

        readonly TextWriter output;
        readonly System.Diagnostics.Stopwatch clock = new System.Diagnostics.Stopwatch();
        long frames;
        GameObject uiRoot;

        public GameStart(TextWriter output)
        {
            this.output = output ?? Console.Out;
        }

        /// <summary>The server setting: --server host[:port], else the GAME_SERVER variable, else 127.0.0.1:8300.</summary>
        public static string ServerSetting(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--server") return args[i + 1];
            string env = Environment.GetEnvironmentVariable("GAME_SERVER");
            return string.IsNullOrEmpty(env) ? DefaultServer : env;
        }

        /// <summary>--data dir: where the player keeps its files (PlayerPrefs, downloaded bundles) between runs.</summary>
        public static string DataSetting(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--data") return args[i + 1];
            return Path.Combine(Path.GetTempPath(), "game-start-data");
        }

        /// <summary>Points every server address at the setting, and opens the splash scene.</summary>
        public void Boot(string server, string dataDir)
        {
            if (!server.Contains(':')) server += ":8300";
            ServerManager.MainServerUri = "http://" + server + "/";
            ServerManager.ApkServerUri = "http://" + server + "/";
            ServerManager.ServerUri = "ws://" + server + "/ws";

            // The game is an Android build: its update server paths, bundles and sign-in channel are Android's.
            Application.platform = RuntimePlatform.Android;
            EngineLoop.AssetsPath = FindAssets();
            EngineLoop.PersistentPath = dataDir;

            SceneManager.SceneLoading = name =>
            {
                if (name == "Main") Remember(Scenes.BuildMain());
                else Debug.LogError("No scene " + name);
            };
            Remember(Scenes.BuildSplash());
            clock.Start();
        }

        void Remember(List<GameObject> roots)
        {
            foreach (GameObject go in roots)
                if (go.name == "UIRoot") uiRoot = go;
        }

        static string FindAssets()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets")) && Directory.Exists(Path.Combine(d.FullName, "start")))
                        return Path.Combine(d.FullName, "Assets");
            return EngineLoop.AssetsPath;
        }

        /// <summary>Runs one frame, at the engine's pace (FixedStep of real time a frame), so game time keeps
        /// step with the network.</summary>
        public void Frame()
        {
            EngineLoop.Frame();
            frames++;
            long due = (long)(frames * EngineLoop.FixedStep * 1000);
            long wait = due - clock.ElapsedMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
            else if (wait < -1000) frames = (long)(clock.ElapsedMilliseconds / (EngineLoop.FixedStep * 1000));   // fell behind: don't rush
        }

        /// <summary>Runs frames for this many seconds of game time.</summary>
        public void Wait(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / EngineLoop.FixedStep));
            for (int i = 0; i < n && !EngineLoop.QuitRequested; i++) Frame();
        }

        /// <summary>The app in the background for this many seconds of wall-clock time: OnApplicationPause(true),
        /// no frames (game time stands still, as the game's heartbeat timer counts it; the network and the server go
        /// on), then OnApplicationPause(false) and frames resume at the engine's pace.</summary>
        public void Pause(float seconds)
        {
            EngineLoop.ApplicationPause(true);
            Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0f, seconds)));
            EngineLoop.ApplicationPause(false);
            frames = (long)(clock.ElapsedMilliseconds / (EngineLoop.FixedStep * 1000));   // no frames to catch up
        }

        /// <summary>Runs frames until done() holds or the seconds have passed; tells whether it holds.</summary>
        public bool WaitUntil(Func<bool> done, float seconds)
        {
            int n = (int)(seconds / EngineLoop.FixedStep);
            for (int i = 0; i < n && !EngineLoop.QuitRequested; i++)
            {
                if (done()) return true;
                Frame();
            }
            return done();
        }

        /// <summary>Runs one command line; false once the run should end.</summary>
        public bool Execute(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0 || line.StartsWith("#")) return true;
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp);
            string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            switch (cmd)
            {
                case "click":
                    {
                        GameObject go = Find(rest);
                        if (go == null) output.WriteLine("click: no active object " + rest);
                        else
                        {
                            GameObject cover = Cover(go);
                            if (cover != null) output.WriteLine("click: " + cover.name + " lies over " + go.name + " and takes the tap");
                            go = cover ?? go;
                            Input.Tap(go.GetComponent<Collider>());
                            NGUIClick.Click(go);
                        }
                        Frame();
                        return true;
                    }
                case "key":
                    {
                        KeyCode key;
                        if (!Enum.TryParse(rest, out key) || !Enum.IsDefined(key)) output.WriteLine("key: no key " + rest);
                        else Input.Press(key);
                        Frame();
                        return true;
                    }
                case "type":
                    {
                        int s = rest.IndexOf(' ');
                        string path = s < 0 ? rest : rest.Substring(0, s);
                        string text = s < 0 ? "" : rest.Substring(s + 1);
                        GameObject go = Find(path);
                        if (go == null) output.WriteLine("type: no active object " + path);
                        else NGUIClick.Type(go, text);
                        Frame();
                        return true;
                    }
                case "wait":
                    {
                        float seconds;
                        if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                            output.WriteLine("wait: not a number of seconds: " + rest);
                        else Wait(seconds);
                        return !EngineLoop.QuitRequested;
                    }
                case "pause":
                    {
                        float seconds;
                        if (!float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                            output.WriteLine("pause: not a number of seconds: " + rest);
                        else Pause(seconds);
                        return !EngineLoop.QuitRequested;
                    }
                case "screen":
                    output.Write(Screen());
                    output.Flush();
                    return true;
                case "quit":
                    Application.Quit();
                    return false;
                default:
                    output.WriteLine("unknown command: " + cmd + " (click, type, key, wait, pause, screen, quit)");
                    return true;
            }
        }

        /// <summary>The open windows (the active objects under UIRoot, or the splash) and the text of their
        /// active labels, one window a block.</summary>
        public string Screen()
        {
            var sb = new StringBuilder();
            sb.AppendLine("--- screen at " + Time.time.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " s");
            var windows = new List<GameObject>();
            if (uiRoot != null)
            {
                for (int i = 0; i < uiRoot.transform.childCount; i++)
                {
                    GameObject w = uiRoot.transform.GetChild(i).gameObject;
                    if (w.activeInHierarchy && w.name != "UICamera") windows.Add(w);
                }
            }
            else
            {
                GameObject splash = GameObject.Find("SplashUI");
                if (splash != null) windows.Add(splash);
            }
            foreach (GameObject w in windows)
            {
                sb.AppendLine("[" + w.name + "]");
                foreach (UILabel label in w.GetComponentsInChildren<UILabel>())
                    if (label.enabled && label.text.Length > 0)
                        sb.AppendLine("  " + PathIn(label.transform, w.transform) + ": " + label.text.Replace("\n", " / "));
            }
            sb.AppendLine("---");
            return sb.ToString();
        }

        public IEnumerable<string> OpenWindowNames()
        {
            if (uiRoot == null) yield break;
            for (int i = 0; i < uiRoot.transform.childCount; i++)
            {
                GameObject w = uiRoot.transform.GetChild(i).gameObject;
                if (w.activeInHierarchy) yield return w.name;
            }
        }

        static string PathIn(Transform t, Transform top)
        {
            string p = t.name;
            for (Transform x = t.parent; x != null && x != top; x = x.parent) p = x.name + "/" + p;
            return p;
        }

        /// <summary>An active object by path: the first name anywhere (under UIRoot first), each next name
        /// anywhere below the one before, e.g. "LoginWindow/btn_quickLogin". A name may end in #N: the Nth
        /// active object of that name there, counted in the order screen lists them (depth first).</summary>
        public GameObject Find(string path)
        {
            string[] names = path.Trim('/').Split('/');
            Transform cur = null;
            if (uiRoot != null && uiRoot.activeInHierarchy) cur = Deep(uiRoot.transform, names[0]);
            if (cur == null && !names[0].Contains('#'))
            {
                GameObject go = GameObject.Find(names[0]);
                cur = go != null ? go.transform : null;
            }
            for (int i = 1; i < names.Length && cur != null; i++) cur = Deep(cur, names[i]);
            return cur != null ? cur.gameObject : null;
        }

        /// <summary>What a tap on the object lands on: an active cover with a collider over it (its child, or a later
        /// sibling drawn over it in the same cell), such as a locked module's lock or a sold-out offer's cover.
        /// With no layout here, a cover is a bare widget with a collider and no handler of its own.</summary>
        static GameObject Cover(GameObject go)
        {
            Transform t = go.transform, p = t.parent;
            for (int i = 0; i < t.childCount; i++)
                if (IsCover(t.GetChild(i))) return t.GetChild(i).gameObject;
            bool later = false;
            for (int i = 0; p != null && i < p.childCount; i++)
            {
                if (later && IsCover(p.GetChild(i))) return p.GetChild(i).gameObject;
                later |= p.GetChild(i) == t;
            }
            return null;
        }

        static bool IsCover(Transform t)
        {
            Collider collider = t.GetComponent<Collider>();
            if (!t.gameObject.activeInHierarchy || collider == null || !collider.enabled) return false;
            foreach (Component c in t.gameObject.GetComponents<Component>())
                if (!(c is Transform || c is Collider || c is UIWidget)) return false;
            return true;
        }

        static Transform Deep(Transform t, string name)
        {
            int hash = name.LastIndexOf('#'), n;
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
            {
                name = name.Substring(0, hash);
                foreach (Transform c in t.GetComponentsInChildren<Transform>())
                    if (c != t && c.name == name && --n == 0) return c;
                return null;
            }
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                if (c.name == name && c.gameObject.activeInHierarchy) return c;
            }
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                if (!c.gameObject.activeInHierarchy) continue;
                Transform r = Deep(c, name);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>Runs frames and takes commands as they come, until quit, the end of the input, or the game quits.</summary>
        public void Run(TextReader input)
        {
            var lines = new System.Collections.Concurrent.BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string l;
                while ((l = input.ReadLine()) != null) lines.Add(l);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();
            while (!EngineLoop.QuitRequested)
            {
                string line;
                if (lines.TryTake(out line))
                {
                    if (!Execute(line)) break;
                }
                else if (lines.IsCompleted) break;
                else Frame();
            }
            if (!EngineLoop.QuitRequested) Application.Quit();
        }
    }
}
