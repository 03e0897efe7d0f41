/*
 * Persists game data through PlayerPrefsX and a DBHelper serializer, and keeps itself as a lazily
 * created singleton that is saved under "_LocalDataConfig". Hero methods prefix each key with the
 * current hero's BaseKey, so every hero gets its own slots. SaveData, LoadData and LoadDataList
 * use the key as given. SaveData also records the key and bumps DataVersion, then re-saves this
 * object so the key list and counter survive restarts.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.Helper;
namespace IxdeZo
{
    public class LocalSaveDataManager 
    {
        private static LocalSaveDataManager _instance;
        public List<string> DataKeyList = new List<string>();
        public static LocalSaveDataManager Instance
        {
            get
            {
               // On first access, restores the saved copy, along with its DataKeyList and
               // DataVersion, if one exists; otherwise starts empty.
               if (_instance == null)
               {
                  if (PlayerPrefsX.HasKey("_LocalDataConfig"))
                  {
                     _instance = MonoSingleton<DBHelper>.Instance.LoadPlayerPref<LocalSaveDataManager>("_LocalDataConfig");
                  }
                  else
                  {
                     _instance = new LocalSaveDataManager();
                  }
               }
               return _instance;
            }
        }

        public int DataVersion { get; set; }

        public string GameVersion
        {
            get { return "1.0"; }
        }

        public string BaseKey
        {
            // Read on every call, so switching User.Me.CurHero redirects all later hero reads and
            // writes; for example, BaseKey "h1" and key "gold" give "h1gold".
            get { return User.Me.CurHero.BaseKey; }
        }

        public void SaveHeroData(string dataKey, object value)
        {
            // Writes through LocalCacheDataManager rather than PlayerPrefsX directly, unlike the
            // typed Save methods below.
            MonoSingleton<LocalCacheDataManager>.Instance.UpdateLocalData(BaseKey + dataKey, value);         
        }

        public void SaveHeroData<T>(string dataKey, T value)
        {
            // Boxes the value so the call binds to the object overload instead of recursing into
            // this generic one.
            SaveHeroData(dataKey, (object)value);
        }

        public T LoadHeroData<T>(string key) where T:class
        {
            return LoadData<T>(BaseKey + key);
        }

        public bool ContainsKey(string key)
        {
            return PlayerPrefsX.HasKey(BaseKey + key);
        }

        public List<T> LoadHeroDataList<T>(string key) where T:class
        {
            return LoadDataList<T>(BaseKey + key);
        }

        public void SaveData(string dataKey, object value)
        {
            if (!DataKeyList.Contains(dataKey))
            {
                DataKeyList.Add(dataKey);
            }
            MonoSingleton<DBHelper>.Instance.SavePlayerPrefs(dataKey, value);
            // Incremented before the config save, so the stored copy carries the new count.
            DataVersion++;
            MonoSingleton<DBHelper>.Instance.SavePlayerPrefs("_LocalDataConfig", this);
        }

        public void SaveString(string dataKey, string value)
        {
            PlayerPrefsX.SetString(BaseKey + dataKey, value);
        }

        public void SaveFloat(string dataKey, float value)
        {
            PlayerPrefsX.SetFloat(BaseKey + dataKey, value);
        }

        public void SaveBool(string dataKey, bool value)
        {
            PlayerPrefsX.SetBool(BaseKey + dataKey, value);
        }

        public string LoadString(string dataKey)
        {
            return PlayerPrefsX.GetString(BaseKey + dataKey, string.Empty);
        }

        public float LoadFloat(string dataKey)
        {
            return PlayerPrefsX.GetFloat(BaseKey + dataKey);
        }

        public bool LoadBool(string dataKey)
        {
            return PlayerPrefsX.GetBool(BaseKey + dataKey);
        }

        public void SaveDateTime(string dataKey, DateTime value)
        {
            PlayerPrefsX.SetDateTime(BaseKey + dataKey, value);
        }

        public DateTime LoadDateTime(string dataKey)
        {
            return PlayerPrefsX.GetDateTime(BaseKey+dataKey);
        }

        public T LoadData<T>(string key) where T:class
        {
            return MonoSingleton<DBHelper>.Instance.LoadPlayerPref<T>(key);
        }

        public List<T> LoadDataList<T>(string key) where T : class
        {
            return MonoSingleton<DBHelper>.Instance.LoadPlayerPrefs<T>(key);
        }
    }
}
