/*
 * Keeps a static battery percentage and broadcasts a "RefreshLocalStatus" event on the "Data"
 * channel so listeners can refresh the status display. On iPhone, one coroutine polls a native
 * function every 15 seconds to update Battery. A second coroutine fires the same event every 15
 * seconds while GameManager reports the game as started. UpdateBattery sets the value from text,
 * and GetBatteryLevel reads a Linux sysfs file.
 */
using System;
using System.Collections;
using UnityEngine;
using System.IO;
using System.Runtime.InteropServices;

namespace IxdeZo.Data
{
    public class BatteryAndTime : MonoBehaviour
    {
        /// <summary>
        /// Stays at 100 until a platform read replaces it.
        /// </summary>
        public static int Battery = 100;
        [DllImport("__Internal")]
        private static extern int _GetBatteryValue();

        private void Start()
        {
            DontDestroyOnLoad(gameObject);

            if(Application.platform == RuntimePlatform.IPhonePlayer)
            {
                StartCoroutine(UpdateIOSBattery());
            }

            // This coroutine is started by name, so renaming UpdataTime breaks this call.
            StartCoroutine("UpdataTime");
        }

        IEnumerator UpdataTime()
        {
            // If IsGameStart is false when checked, the loop ends for good and nothing here
            // restarts it.
            while (GameManager.IsGameStart)
            {
                Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshLocalStatus");
                yield return new WaitForSeconds(15f);
            }
        }

        //轮训获取电量，表现状态栏电量逐渐降低的效果
        IEnumerator UpdateIOSBattery()
        {
            while (true)
            {
                Battery = _GetBatteryValue ();
                Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshLocalStatus");
                yield return new WaitForSeconds(15f);
            }
        }

        void UpdateBattery(string _battery)
        {
            // int.Parse throws on non-numeric text.
            Battery = int.Parse(_battery);
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshLocalStatus");
        }

        int GetBatteryLevel()
        {
            try
            {
                var text = File.ReadAllText("/sys/class/power_supply/battery/capacity");
                return int.Parse(text);
            }
            catch (Exception e)
            {
                Debug.Log("Failed to read battery power; " + e.Message);
            }
            // -1 signals an unreadable or non-numeric capacity file.
            return -1;
        }
    }
}
