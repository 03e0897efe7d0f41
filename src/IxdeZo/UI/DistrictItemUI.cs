/*
 * A row that shows one district's state icon, number, name and a marker when the player's district
 * list contains it. Clicking the row makes it the current district and broadcasts a change event.
 * Awake must run before SetDistrictData so that the child widgets are found.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System;
using UnityEngine;
using System.Linq;


namespace IxdeZo.UI
{
    public class DistrictItemUI : MonoBehaviour
    {
        UISprite stateIcon;
        UILabel disId;
        UILabel disName;
        GameObject charObj;
        
        DistrictData disData;

        void Awake()
        {
            LoadContent();
        }

        void LoadContent()
        {
            stateIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "state");
            disId = MMUIHelper.FindDeepChild<UILabel>(gameObject, "disId");
            disName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "disName");
            charObj = MMUIHelper.FindDeepChild(gameObject, "char").gameObject;
        }

        public void SetDistrictData(DistrictData data)
        {
            disData = data;
            stateIcon.spriteName = CommonUIUtil.GetDistrictStateSN(disData.DisState);
            disId.text = disData.DisId + "区";
            disName.text = disData.DisName;
            // Contains uses DistrictData's equality, so the marker shows only when the same
            // object, or one equal to it, is in the player's list.
            charObj.SetActive(DistrictManager.MyDistrictList.Contains(data));

            UIEventListener.Get(gameObject).onClick = a =>
            {
                // The current district is set before the event is cast so that listeners read the
                // new value.
                DistrictManager.CurDistrict = disData;
                MessageManager.Instance.CastEvent("Data", "ChangeDistrict");
            };
        }

    }
}
