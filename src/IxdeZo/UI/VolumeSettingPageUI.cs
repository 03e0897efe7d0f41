/*
 * Volume and graphics-quality page: two sliders mirror GameSetting's background and overall
 * volume, and each button in the inspector-set QualitySettingButtons array applies its own quality
 * level. RefreshUI reads the current level, shows only the matching button's hook, and saves the
 * level to PlayerPrefs.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class VolumeSettingPageUI : MonoBehaviour {
        private UISlider totalVolumeSlider;
        private UISlider backVolumeSlider;
        [SerializeField]
        private GameObject[] QualitySettingButtons;

        void Awake()
        {
            LoadContent();
            // Each entry must carry a ChooseQualityButtonUI, since RefreshUI and SetQualityLevel
            // read it.
            foreach (GameObject obj in QualitySettingButtons)
            {
                UIEventListener.Get(obj).onClick = SetQualityLevel;
            }

        }

        public void LoadContent()
        {
            totalVolumeSlider = MMUIHelper.FindDeepChild<UISlider>(gameObject, "totalvolumeSlider");
            backVolumeSlider = MMUIHelper.FindDeepChild<UISlider>(gameObject, "backVolumeSlider");
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            
        }

        public void RefreshUI()
        {
            backVolumeSlider.value = GameSetting.Instance.BgmVolumn;
            totalVolumeSlider.value = GameSetting.Instance.AudioVolumn;
            int _Level = QualitySettings.GetQualityLevel();;
            foreach (GameObject obj in QualitySettingButtons)
            {
                
                ChooseQualityButtonUI _button = obj.GetComponent<ChooseQualityButtonUI>();
                if ((int)_button.QualityNum == _Level)
                {
                    _button.SetActive();
                }
                else
                {
                    _button.SetFalse();
                }
            }
            // Saved on every refresh, including each time SettingPopupUI shows this page, even
            // when the level did not change.
            PlayerPrefs.SetInt("WELLAVIAUserQualitySettings", _Level);
            PlayerPrefs.Save();
            Debug.Log("储存画面设置！" + _Level);
        }

        /// <summary>
        /// Copies the slider value into GameSetting; RefreshUI does the reverse.
        /// </summary>
        public void SetBgmVolume()
        {
            GameSetting.Instance.BgmVolumn = backVolumeSlider.value;
        }

        public void SetAudioVolume()
        {
            GameSetting.Instance.AudioVolumn = totalVolumeSlider.value;
        }

        public void SetQualityLevel(GameObject btn)
        {
            int num = ((int)btn.GetComponent<ChooseQualityButtonUI>().QualityNum);
            // The true argument tells Unity to apply expensive changes such as anti-aliasing
            // immediately; RefreshUI then moves the hook and saves the new level.
            QualitySettings.SetQualityLevel(num, true);
            RefreshUI();
        }
    }
}
