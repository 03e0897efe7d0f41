using System.Collections.Generic;
using System.Text;
using IxdeZo;
using IxdeZo.Encrypt.RC4Crypto;
using UnityEngine;

namespace FensaVel.Helper
{
    /// <summary>
    /// The encrypted store under PlayerPrefs: each value is kept as the JSON of the object
    /// (JsonHelper), RC4-encrypted with the store key and written as Base64 text.
    /// </summary>
    public class DBHelper : MonoSingleton<DBHelper>
    {
        private const string StoreKey = "FensaVel.DBHelper.LocalStore";

        /// <summary>
        /// The ints joined by commas, "" for a null or empty list: [1, 5, 9] gives "1,5,9".
        /// </summary>
        public static string GetStringFromIntList(List<int> list)
        {
            if (list == null || list.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(',');
                }
                builder.Append(list[i]);
            }
            return builder.ToString();
        }

        public string EncryptString(string plain)
        {
            return RC4.Encrypt(plain, StoreKey);
        }

        public string DecryptString(string cipher)
        {
            if (string.IsNullOrEmpty(cipher))
            {
                return string.Empty;
            }
            return RC4.Decrypt(cipher, StoreKey);
        }

        public void SavePlayerPrefs(string key, object value)
        {
            PlayerPrefs.SetString(key, EncryptString(JsonHelper.Serialize(value)));
            PlayerPrefs.Save();
        }

        /// <summary>
        /// default(T) when the key was never saved.
        /// </summary>
        public T LoadPlayerPref<T>(string key)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return default(T);
            }
            return JsonHelper.Deserialize<T>(DecryptString(PlayerPrefs.GetString(key)));
        }

        /// <summary>
        /// null when the key was never saved.
        /// </summary>
        public List<T> LoadPlayerPrefs<T>(string key)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                return null;
            }
            return JsonHelper.JsonToClasses<T>(DecryptString(PlayerPrefs.GetString(key)));
        }
    }
}
