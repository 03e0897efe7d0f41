using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// A class button of the create-hero window: its "select" child marks the chosen class.
    /// </summary>
    public class HeroTypeItemUI : MonoBehaviour
    {
        private GameObject selectMark;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            if (selectMark != null)
            {
                return;
            }
            var mark = MMUIHelper.FindDeepChild(gameObject, "select");
            selectMark = mark != null ? mark.gameObject : null;
        }

        public void SetState(bool selected)
        {
            LoadContent();
            if (selectMark != null)
            {
                selectMark.SetActive(selected);
            }
        }
    }
}
