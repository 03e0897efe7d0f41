/*
 * Displays one attribute row as its description followed by the current value and, when a next
 * level exists, an arrow and the next value. Child widgets are looked up once in Awake.
 */
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class SLAttriRefineUI : MonoBehaviour
    {
        private UILabel label_attriDes;
        private UILabel label_curValue;
        private UILabel label_nextValue;
        private GameObject valueGroup;
        private GameObject arrow;

        private void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            valueGroup = MMUIHelper.FindDeepChild(gameObject, "valueGroup").gameObject;
            label_attriDes = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");
            label_curValue = MMUIHelper.FindDeepChild<UILabel>(valueGroup, "label_curLevel");
            label_nextValue = MMUIHelper.FindDeepChild<UILabel>(valueGroup, "label_nextLevel");
            arrow = MMUIHelper.FindDeepChild(valueGroup, "arrow").gameObject;
        }

        public void SetSLAttri(SLAttri slAttri, int curValue, int nextValue)
        {
            label_attriDes.text = AttributeUIUtil.GetSLAttriString(slAttri);
            label_curValue.text = curValue.ToString();
            label_nextValue.text = nextValue.ToString();

            arrow.SetActive(true);
            label_nextValue.gameObject.SetActive(true);

            // Places the value group at the description's scaled width so the values follow the
            // text. For example, width 120 at scale 0.8 puts it at x 96.
            valueGroup.transform.localPosition = new Vector3(label_attriDes.width * label_attriDes.transform.localScale.x, 0, 0);
        }

        /// <summary>
        /// This form hides the arrow and the next value, and leaves the value group where the last
        /// SetSLAttri call put it.
        /// </summary>
        public void SetFullAttri(SLAttri slAttri, int curValue)
        {
            label_attriDes.text = AttributeUIUtil.GetSLAttriString(slAttri);
            label_curValue.text = curValue.ToString();

            arrow.SetActive(false);
            label_nextValue.gameObject.SetActive(false);
        }
    }

}
