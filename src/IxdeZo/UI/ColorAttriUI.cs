/*
 * Shows one attribute bonus as the description label on this object plus a value label on the
 * child "label_bonus".
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ColorAttriUI : MonoBehaviour
    {
        UILabel attriDes;
        UILabel attriValue;
        void Awake()
        {
            attriDes = GetComponent<UILabel>();
            attriValue = transform.FindChild("label_bonus").GetComponent<UILabel>();
        }
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        public void SetAttri(FLAttri attri, float value)
        {
            attriDes.text = AttributeUIUtil.GetFLAttriString(attri);
            // The value is rounded to a whole number, so 12.6 shows as "+13".
            attriValue.text = "+" + value.ToString("0");

        }

        public void SetDepth(int depth)
        {
            attriDes.depth = depth;
            // The value label sits two depth steps above the description so it draws over it.
            attriValue.depth = depth + 2;
        }
    }
}
