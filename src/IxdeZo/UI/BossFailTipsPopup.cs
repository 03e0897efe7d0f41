/*
 * Boss-failure tip popup that closes when confirm is clicked, or on its own after more than six
 * seconds. OnWindowOpen resets the timer and sets isShow. Update then adds the frame time only
 * while the GameObject is active, so the count pauses while hidden and restarts from zero on each
 * open.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
namespace IxdeZo.UI
{
    public class BossFailTipsPopup : MMUIBaseWindow
    {
        private GameObject btn_confirm;
        private float closeDelay;
        private bool isShow;
        public override void LoadContent()
        {
            this.btn_confirm = this.gameObject.FindDeepChild("btn_confirm").gameObject;
        }
        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(this.btn_confirm).onClick = (GameObject go) =>
            {
                MMUIManager.Instance.CloseWindow("BossFailTipsPopup");
            };
        }

        private static UIEventListener.VoidDelegate cdr;

        void Update()
        {
            if (isShow && gameObject.activeSelf)
            {
                this.closeDelay += Time.deltaTime;
                if (this.closeDelay > 6)
                {
                    MMUIManager.Instance.CloseWindow("BossFailTipsPopup");
                }
            }
        }
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            this.closeDelay = 0;
            this.isShow = true;
        }
    }
}
