using LitJson;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Music and sound volume. Each change applies at once and is kept in PlayerPrefs under the keys
    /// BGMManager reads at start; Save also stores it with the hero, locally and on the server.
    /// </summary>
    public class GameSetting : Singleton<GameSetting>
    {
        private const string BgmKey = "_BgmVolumn";
        private const string AudioKey = "_AudioVolumn";
        private const string SaveKey = "_GameSettingData";

        private float bgmVolumn;
        private float audioVolumn;

        public GameSetting()
        {
            bgmVolumn = PlayerPrefs.GetFloat(BgmKey, 1f);
            audioVolumn = PlayerPrefs.GetFloat(AudioKey, 1f);
        }

        public float BgmVolumn
        {
            get { return bgmVolumn; }
            set
            {
                bgmVolumn = Mathf.Clamp01(value);
                PlayerPrefs.SetFloat(BgmKey, bgmVolumn);
                // Only a music player already in the scene is changed; it reads the key itself at start.
                BGMManager bgm = Object.FindObjectOfType<BGMManager>();
                if (bgm != null)
                {
                    bgm.SetBGMVolumn(bgmVolumn);
                }
            }
        }

        public float AudioVolumn
        {
            get { return audioVolumn; }
            set
            {
                audioVolumn = Mathf.Clamp01(value);
                PlayerPrefs.SetFloat(AudioKey, audioVolumn);
                AudioListener.volume = audioVolumn;
            }
        }

        public void Save()
        {
            GameSettingSaveData saveData = new GameSettingSaveData();
            saveData.BgmVolumn = bgmVolumn;
            saveData.AudioVolumn = audioVolumn;
            LocalSaveDataManager.Instance.SaveHeroData(SaveKey, saveData);
            Singleton<ServerDataManager>.Instance.SaveGameSettingData(saveData);
        }

        [SingletonData("LoadData")]
        public void Load()
        {
            Apply(LocalSaveDataManager.Instance.LoadHeroData<GameSettingSaveData>(SaveKey));
        }

        /// <summary>
        /// Reads recoveryData["gameSettingData"]["GameSettingData"], the text the save event sent.
        /// </summary>
        public void LoadFromServer(JsonData data)
        {
            if (data == null || !data.ContainsKey("gameSettingData"))
            {
                return;
            }
            JsonData settingData = data["gameSettingData"];
            if (settingData == null || !settingData.ContainsKey("GameSettingData"))
            {
                return;
            }
            Apply(JsonHelper.Deserialize<GameSettingSaveData>(settingData["GameSettingData"].ToString()));
        }

        private void Apply(GameSettingSaveData saveData)
        {
            if (saveData == null)
            {
                return;
            }
            BgmVolumn = saveData.BgmVolumn;
            AudioVolumn = saveData.AudioVolumn;
        }
    }
}
