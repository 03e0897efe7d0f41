/*
 * Holds one cached value under a string key with a dirty flag, so Save writes through
 * LocalSaveDataManager only after UpdateValue has changed it. It also keeps a per-hero save
 * timestamp in PlayerPrefsX under the UUID plus key plus "_SaveTime".
 */
using UnityEngine;
using IxdeZo.AntiCheat;

namespace IxdeZo.Data
{
    //单个本地缓存的数据
    public class LocalCacheData
    {
        public string Key;
        public object Value;
        public bool IsDirty;

        public LocalCacheData(string key)
        {
            Key = key;
            Value = null;
            IsDirty = false;
        }

        public void Save()
        {
            if (IsDirty)
            {
                LocalSaveDataManager.Instance.SaveData(Key, Value);
                IsDirty = false;
            }
        }

        public void UpdateValue(object value)
        {
            Value = value;
            IsDirty = true;
        }

        public void SaveTimeTick(string tick)
        {
            PlayerPrefsX.SetString(User.Me.CurHero.HeroUUID + Key+"_SaveTime", tick);
        }

        public string GetTimeTick(string uuid)
        {
            // Falls back to a fixed default tick string when nothing was stored for this uuid and
            // key.
            return PlayerPrefsX.GetString(uuid + Key+"_SaveTime", "1483200000");
        }
    }
}
