using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using LitJson;

namespace IxdeZo.AntiCheat
{
    /// <summary>
    /// Reports suspected cheating to the server as event cheatSuspection {HeroUUID, reason}.
    /// Reports made before a hero is chosen wait and go out when the game starts.
    /// </summary>
    public class AntiCheatManager : MonoSingleton<AntiCheatManager>
    {
        private bool detectionEnabled;
        private readonly List<string> pendingReasons = new List<string>();

        /// <summary>
        /// Adds the detector handlers (CheatDeteManager) and listens on the AntiCheat channel.
        /// </summary>
        public void EnableCheatDetection()
        {
            if (detectionEnabled)
            {
                return;
            }
            detectionEnabled = true;
            if (GetComponent<CheatDeteManager>() == null)
            {
                gameObject.AddComponent<CheatDeteManager>();
            }
            Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(OnAntiCheatEvent), "AntiCheat");
        }

        public void SendSuspection(string reason)
        {
            if (User.Me == null || User.Me.CurHero == null)
            {
                pendingReasons.Add(reason);
                return;
            }
            JsonData data = new JsonData();
            data["HeroUUID"] = User.Me.CurHero.HeroUUID;
            data["reason"] = reason;
            MonoSingleton<ServerManager>.Instance.Send("cheatSuspection", data);
        }

        private void OnAntiCheatEvent(string keyName, Hashtable hash)
        {
            if (keyName == "StartGame" && pendingReasons.Count > 0)
            {
                // One report for all of them: the event is batched, and a later payload replaces an
                // earlier one still waiting.
                string reasons = string.Join("\n", pendingReasons.ToArray());
                pendingReasons.Clear();
                SendSuspection(reasons);
            }
        }
    }
}
