/*
 * A button that shows one area's name and, when clicked, passes that area's data to the callback
 * supplied by its caller.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System;
using UnityEngine;

namespace IxdeZo.UI
{
    public class DistrictAreaBtnUI : MonoBehaviour
    {
        UILabel label_area;
        DistrictAreaData areaData;

        void Awake()
        {
            LoadContent();
        }

        void LoadContent()
        {
            label_area = MMUIHelper.FindDeepChild<UILabel>(gameObject, "Label");
        }

        /// <summary>
        /// Awake must run before this call to find the label. Each call replaces the earlier click
        /// handler, and a null action makes clicks do nothing.
        /// </summary>
        public void SetBtnInfo(DistrictAreaData data, Action<DistrictAreaData> action)
        {
            areaData = data;
            label_area.text = areaData.AreaName;
            UIEventListener.Get(gameObject).onClick = a =>
            {
                if (action != null)
                {
                    action(areaData);
                }
            };
        }
    }
}
