using UnityEngine;
using IxdeZo.Data;

namespace FensaVel.UI
{
    /// <summary>
    /// A page of the activity popup. The page finds its own label_timecount and btn_help; the
    /// popup hands it its activity, then asks it to refresh.
    /// </summary>
    public class BaseSecondPage : MonoBehaviour
    {
        /// <summary>
        /// The rules text the help button shows.
        /// </summary>
        public string ActivityTips;

        public UILabel label_timecount;

        public GameObject btn_help;

        /// <summary>
        /// Writes the activity's dates to the time label, in the form the overriding pages use.
        /// </summary>
        public virtual void SetActivityInfo(ActivityInfo activity)
        {
            if (label_timecount != null && activity != null)
            {
                label_timecount.text = activity.BeginDate.ToString("MM月dd日5点") + "到" + activity.EndDate.ToString("MM月dd日5点");
            }
        }

        public virtual void RefreshUI()
        {
        }

        /// <summary>
        /// Draws the page's panels just above the window it was put in.
        /// </summary>
        public void SetPagePanelLayer()
        {
            UIPanel parentPanel = transform.parent == null ? null : transform.parent.gameObject.GetComponentInParent<UIPanel>();
            if (parentPanel == null)
            {
                return;
            }
            foreach (UIPanel panel in gameObject.GetComponentsInChildren<UIPanel>())
            {
                panel.depth = parentPanel.depth + 1;
                panel.sortingOrder = parentPanel.sortingOrder;
            }
        }
    }
}
