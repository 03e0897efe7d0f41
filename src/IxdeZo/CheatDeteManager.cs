/*
 * Forwards cheat detections to AntiCheatManager, each tagged with its own suspicion string. Start
 * subscribes the alteration handler to ObscuredPrefs, while the three public handlers run only
 * when something outside calls them.
 */
using UnityEngine;
using IxdeZo.Data;
using IxdeZo.AntiCheat;

namespace IxdeZo
{
    public class CheatDeteManager : MonoBehaviour
    {

        // Use this for initialization
        void Start() {
            // The static event reports altered saved preferences, which the handler tags as
            // AlterationCheating.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.onAlterationDetected += HandleAlterationCheating;
        
        }

        public void HandleObscuredCheating() {
            MonoSingleton<AntiCheatManager>.Instance.SendSuspection("ObscuredCheating");
        }

        public void HandleSpeedCheating() {
            MonoSingleton<AntiCheatManager>.Instance.SendSuspection("SpeedCheating");
        }

        public void HandleInjectCheating() {
            MonoSingleton<AntiCheatManager>.Instance.SendSuspection("InjectCheating");
        }

        void HandleAlterationCheating() {
            MonoSingleton<AntiCheatManager>.Instance.SendSuspection("AlterationCheating");
        }

    }
}
