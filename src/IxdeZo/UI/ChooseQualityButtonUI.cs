/*
 * A quality-choice button that pairs a QualityLevelType value with a "hook" child marker.
 * VolumeSettingPageUI casts the value to an int and compares it with Unity's quality level, then
 * shows or hides the hook through SetActive and SetFalse.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ChooseQualityButtonUI : MonoBehaviour
    {

        private GameObject Hook;
        public QualityLevelType QualityNum;

        void Awake()
        {
            LoadContent();
        }

        void LoadContent()
        {
            Hook = MMUIHelper.FindDeepChild(gameObject, "hook").gameObject;
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void SetActive()
        {
            Hook.gameObject.SetActive(true);
        }

        public void SetFalse()
        {
            Hook.gameObject.SetActive(false);
        }
    }
}
