/*
 * Startup component. Start initializes GameManager, renders a fixed character set from a text
 * resource into DefaultFont's texture ahead of use, and then applies a saved quality level.
 */
using UnityEngine;
using UnityEngine.UI;

namespace IxdeZo
{
    public class GameEntry : MonoBehaviour
    {

    public Font DefaultFont;

        // Use this for initialization
        void Start()
        {
            MonoSingleton<GameManager>.Instance.Init();
            PreLoadGeneralText();
            LoadQualitySetting();
        }

        // Update is called once per frame
        void Update () {
	
        }

        string generalCharacter;

        void PreLoadGeneralText()
        {
            // The text is loaded once per component and kept; if the resource is missing, the
            // as-cast yields null and ToString on it throws.
            if(generalCharacter == null){
                var preload = Resources.Load("NewResource/Font/DefaultText") as TextAsset;
                generalCharacter = preload.ToString();
            }
            DefaultFont.RequestCharactersInTexture(generalCharacter);
        }

        void LoadQualitySetting()
        {
            // A value of -1 means nothing was saved, and the current level is kept. A saved level
            // equal to the current one is also left alone, so SetQualityLevel runs only on a real
            // change. Its true argument also applies the expensive changes, such as anti-aliasing.
            int savedQuality = PlayerPrefs.GetInt("WELLAVIAUserQualitySettings", -1);
            Debug.Log(savedQuality);
            if (savedQuality == -1)
            {
                return;
            }
            int currentQuality = QualitySettings.GetQualityLevel();
            if (currentQuality == savedQuality)
            {
                Debug.Log("没有设置画质变量" + savedQuality + currentQuality);
                return;
            }
            Debug.Log("设置了画质变量" + savedQuality + currentQuality);
            QualitySettings.SetQualityLevel(savedQuality, true);
        }
    }
}
