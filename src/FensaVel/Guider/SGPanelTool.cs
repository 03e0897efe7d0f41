/*
 * When enabled, places this object's UIPanel just above the named page. Its depth becomes one more
 * than the highest depth among the page's panel and all of its child panels, and it copies the
 * page's sorting order. For example, panels at depths 10, 12 and 11 give depth 13. Nothing changes
 * if the page is missing or inactive.
 */
using FensaVel;
using FensaVel.UI;
using UnityEngine;

namespace FensaVel.Guider
{
    public class SGPanelTool : MonoBehaviour
    {
        [SerializeField]
        private string relatePageName;

        private void OnEnable()
        {
            var relatePage = MMUIManager.Instance.GetWindow(relatePageName);
            if (relatePage != null && relatePage.IsActived)
            {
                var sourcePanel = relatePage.UIWindowComp.Panel;
                this.GetComponent<UIPanel>().depth = FindMaxDepth(sourcePanel.gameObject) + 1;
                this.GetComponent<UIPanel>().sortingOrder = sourcePanel.sortingOrder;
            }
        }

        private int FindMaxDepth(GameObject root)
        {
            int maxDepth = root.GetComponent<UIPanel>().depth;
            var panelList = root.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panelList.Length; i++)
            {
                if (panelList[i].depth > maxDepth)
                {
                    maxDepth = panelList[i].depth;
                }
            }
            return maxDepth;
        }

    }
}
