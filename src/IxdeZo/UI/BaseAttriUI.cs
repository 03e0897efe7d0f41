/*
 * Displays one attribute as a caption on this object's label and a value on the child label
 * "label_bonus", placing the value right after the caption.
 */
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class BaseAttriUI : MonoBehaviour
    {
        private UILabel attriDes;
        private UILabel attriValue;

        //--------- Life Cycle --------
        void Awake()
        {
            attriDes = GetComponent<UILabel>();
            attriValue = transform.FindChild("label_bonus").GetComponent<UILabel>();
        }

        void Start()
        {

        }

        void Update()
        {

        }
        //--------- Life Cycle End --------
        public void SetAttri(SLAttri attri, float value)
        {
            attriDes.text = AttributeUIUtil.GetSLAttriString(attri) + "：";
            attriValue.text = value.ToString("0");
            ResetWidth();
        }

        public void SetDepth(int depth)
        {
            attriDes.depth = depth;
            attriValue.depth = depth + 2;
        }

        private void ResetWidth()
        {
            // Width is estimated at 20 units per character: a 4-character caption including the
            // colon gives width 80, and the value label moves to x = 80.
            attriDes.width = attriDes.text.Length * 20;
            attriValue.transform.localPosition = new Vector3(attriDes.width, 0.0f, 0.0f);
        }

    }
}
