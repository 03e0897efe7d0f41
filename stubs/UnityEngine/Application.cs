// Stand-in for the Unity engine's services: Debug (to the console), Application, Screen, SystemInfo, QualitySettings,
// Input (no device: only the start's taps and keys, each for one frame), PlayerPrefs (kept in PersistentPath/playerprefs.json), LayerMask,
// SceneManagement.SceneManager, Social with IUserProfile, and AndroidJavaObject/Class (calls do nothing, return default or a do-nothing Java object).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public interface ILogger { bool logEnabled { get; set; } }
    internal sealed class ConsoleLogger : ILogger { public bool logEnabled { get; set; } = true; }

    public static class Debug
    {
        static readonly ILogger log = new ConsoleLogger();
        public static ILogger logger => log;
        static void Write(string kind, object message)
        {
            if (!log.logEnabled) return;
            var s = message?.ToString() ?? "Null";
            if (kind == null) Console.WriteLine(s); else Console.Error.WriteLine(kind + s);
        }
        public static void Log(object message) => Write(null, message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        internal static void LogException(Exception e) => Write("Exception: ", e);
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // The player's platform: the OS this runs on, unless the start says which build it plays (stand-in only setter).
        public static RuntimePlatform platform { get; set; } =
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static string dataPath => EngineLoop.AssetsPath;
        internal static string streamingAssetsPath => Path.Combine(EngineLoop.AssetsPath, "StreamingAssets");
        public static string persistentDataPath => EngineLoop.PersistentPath;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        // Sends OnApplicationQuit once and asks the frame loop to stop.
        public static void Quit()
        {
            if (EngineLoop.QuitRequested) return;
            EngineLoop.QuitRequested = true;
            EngineLoop.Broadcast("OnApplicationQuit", null);
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        // One device a player data folder: a run with another --data is another device (another guest account).
        public static string deviceUniqueIdentifier => Convert.ToHexString(System.Security.Cryptography.MD5.HashData(
            System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName + "/" + EngineLoop.PersistentPath))).ToLowerInvariant();
    }

    public sealed class QualitySettings : Object
    {
        static int level = 2;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, B = 98, C = 99, D = 100 }

    public static class Input
    {
        static bool tapped;
        static KeyCode pressed;
        internal static Collider tappedCollider;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == pressed;
        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
        public static Vector3 mousePosition => Vector3.zero;
        /// <summary>Stand-in only: a tap in the next frame on this collider (the one under the finger; null for none).</summary>
        public static void Tap(Collider at) { tapped = true; tappedCollider = at; }
        /// <summary>Stand-in only: the key goes down in the next frame.</summary>
        public static void Press(KeyCode key) => pressed = key;
        internal static void EndFrame() { tapped = false; tappedCollider = null; pressed = KeyCode.None; }
    }

    public sealed class PlayerPrefs
    {
        internal static Dictionary<string, JsonElement> loaded;
        static Dictionary<string, JsonElement> Data
        {
            get
            {
                if (loaded != null) return loaded;
                var f = FilePath;
                try { loaded = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(f)) : null; }
                catch (JsonException) { loaded = null; }
                return loaded ??= new Dictionary<string, JsonElement>();
            }
        }
        static string FilePath => Path.Combine(EngineLoop.PersistentPath, "playerprefs.json");
        static void Set(string key, object v) { Data[key] = JsonSerializer.SerializeToElement(v); Save(); }
        public static void Save() { if (loaded != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(loaded)); }
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static void SetFloat(string key, float value) => Set(key, value);
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) =>
            Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        // The engine's built-in layers; a name the project never defined gives -1.
        public static int NameToLayer(string layerName) => layerName == "" ? -1 : Array.IndexOf(names, layerName);
    }

    public static partial class Social
    {
        // Nobody is signed in to a platform's social service here.
        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUserStandIn();
        sealed class LocalUserStandIn : SocialPlatforms.ILocalUser { public string userName => ""; }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        // A Java object asked for (e.g. the current activity) is another do-nothing object; other results are default.
        public T Call<T>(string methodName, params object[] args) => JavaDefault<T>(methodName);
        public T GetStatic<T>(string fieldName) => JavaDefault<T>(fieldName);
        static T JavaDefault<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { string userName { get; } }
    public interface ILocalUser : IUserProfile { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // No scene files here: the start builds a scene's root objects in SceneLoading (stand-in only), called on the
        // next frame; then the load completes.
        public static Action<string> SceneLoading;
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Debug.Log("LoadSceneAsync " + sceneName);
            EngineLoop.Post(() => { SceneLoading?.Invoke(sceneName); op.m_done = true; });
            return op;
        }
    }
}

namespace UnityEngine.Events { internal static class NamespacePlaceholder { } }
namespace UnityEngine.EventSystems { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Networking { internal static class NamespacePlaceholder { } }
