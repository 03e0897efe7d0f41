/*
 * Tracks the cached keys for each hero and flushes their LocalCacheData entries on timers.
 * UpdateLocalData creates entries on demand and persists the key list, and InitCacheDataForHero
 * rebuilds the entries from the stored list for a hero UUID. After EnableCacheSaving,
 * SaveLocalData writes dirty values, and SaveTick also stamps each entry with the server time and
 * sends that tick to the server. CheckTickConstant later compares those stamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxdeZo.AntiCheat;

namespace IxdeZo.Data
{
    public class LocalCacheDataManager : MonoSingleton<LocalCacheDataManager>
    {
        public bool IsEnabled;
        public bool IsConstant;
        public string Tick;

        public Dictionary<string, LocalCacheData> CacheDataList = new Dictionary<string, LocalCacheData>();
        public List<string> KeyList = new List<string>();

        public void InitCacheDataForHero(string uuid)
        {
            LoadKeyList(uuid);
            InitCacheDataList();
        }

        /// <summary>
        /// Tick starts at the default and adopts a stored value while it still equals the default;
        /// after that, any entry with a different stored tick clears IsConstant and stops the loop.
        /// Ticks "5","5","7" end false, and with no entries IsConstant stays true with the default
        /// Tick.
        /// </summary>
        public void CheckTickConstant(string uuid)
        {
            InitCacheDataForHero(uuid);
            IsConstant = true;
            Tick = "1483200000";
            foreach (var value in CacheDataList.Values)
            {
                if (Tick == "1483200000")
                    Tick = value.GetTimeTick(uuid);
                else
                {
                    var l = value.GetTimeTick(uuid);
                    if (l!=Tick)
                    {
                        IsConstant = false;
                        break;
                    }
                }
            }
        }

        public void SetServerDataTick(string tick)
        {
            LitJson.JsonData data = new LitJson.JsonData();
            data["heroUUID"] = User.Me.CurHero.HeroUUID;
            data["tick"] = tick;
            ServerManager.Instance.Send("setDataTick", data);
        }

        public void UpdateLocalData(string key, object value)
        {
            // Both the entry and the key are created on first use, and the key list is written to
            // PlayerPrefsX at once, before the value itself is ever saved.
            if (!CacheDataList.ContainsKey(key))
                CacheDataList.Add(key, new LocalCacheData(key));
            if (!KeyList.Contains(key))
            {
                KeyList.Add(key);
                SaveKeyList();
            }
            CacheDataList[key].UpdateValue(value);
        }

        //启动缓存间隔存储
        public void EnableCacheSaving()
        {
            // The IsEnabled guard keeps repeated calls from scheduling duplicate timers, and a
            // zero start delay makes the first save and tick run immediately.
            if (!IsEnabled)
            {
                IsEnabled = true;
                InvokeRepeating("SaveLocalData", 0, UniData.Instance.CacheInterval);
                InvokeRepeating("SaveTick", 0, UniData.Instance.CacheTickInterval);
            }
        }

        //立刻保存
        public void SaveImmediately()
        {
            SaveLocalData();
        }

        //保存所有本地数据
        void SaveLocalData()
        {
            if (!GameManager.IsGameStart || GameManager.BlockGame) //游戏没有开始不保存;
                return;
            
            foreach (var value in CacheDataList.Values)
            {
                try {
                    value.Save();
                } catch (Exception ex) {
                    UnityEngine.Debug.Log("异常key = " + value.Key);
                    UnityEngine.Debug.Log(ex.ToString());

                    AntiCheatManager.Instance.SendSuspection("异常key = " + value.Key + "  ----- ex = " + ex.ToString());

                    PlayerPrefsX.SetBool(User.Me.CurHero.BaseKey + "_needServerData", true);
                }
            } 
        }

        //保存时间
        void SaveTick()
        {
            if (!GameManager.IsGameStart || GameManager.BlockGame) //游戏没有开始不保存;
                return;
            var tick = TimeHelper.DateTimeToTimeStamp(ServerManager.Instance.CurrentServerTime);
            foreach (var value in CacheDataList.Values)
            {
                try {
                    value.Save();
                } catch (Exception ex) {
                    UnityEngine.Debug.Log("异常key = " + value.Key);
                    UnityEngine.Debug.Log(ex.ToString());

                    AntiCheatManager.Instance.SendSuspection("异常key = " + value.Key + "  ----- ex = " + ex.ToString());

                    PlayerPrefsX.SetBool(User.Me.CurHero.BaseKey + "_needServerData", true);
                    // Skipping here leaves the failed entry's older timestamp in place, so
                    // CheckTickConstant can find it differs from the rest.
                    continue;
                }
                value.SaveTimeTick(tick);
            }
            // The server receives the tick even when some entries failed to save.
            SetServerDataTick(tick);
        }

        void SaveKeyList()
        {
            PlayerPrefsX.SetStringArray(User.Me.CurHero.HeroUUID + "_CacheKeyList", KeyList.ToArray());
        }

        void LoadKeyList(string uuid)
        {
            KeyList.Clear();
            // Without a stored list the key list stays empty; otherwise it is replaced by a new
            // list read from PlayerPrefsX.
            if (UnityEngine.PlayerPrefs.HasKey(uuid + "_CacheKeyList"))
                KeyList = PlayerPrefsX.GetStringArray(uuid + "_CacheKeyList").ToList();
        }

        void InitCacheDataList()
        {
            CacheDataList.Clear();
            foreach (string key in KeyList)
                CacheDataList.Add(key, new LocalCacheData(key));
        }
    }
}
