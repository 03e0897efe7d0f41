/*
 * Shows the team setup popup for a secret stage: the player's own hero card, the current teammate
 * or an empty slot, and the stage's name, unlock level and layer progress. LoadContent caches the
 * child widgets, OnInitialize wires the buttons and subscribes EventHandler to "Data" messages,
 * and OnWindowOpen stores the TeamSecretInfo passed under "SecretInfo" before drawing. RefreshUI
 * rebuilds the whole view from the live hero and SecretStageManager state, and it runs again when
 * a "selectTeamMate" message arrives while the popup is active. The go button hands the stored
 * stage info to SecretStageManager.StartSecret.
 */
using System;
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ChooseTeamPopupUI : MMUIBaseWindow
    {

        //---------------------------w_UI  中对组件的映射---------------------------
        private GameObject myItem;

        private GameObject myTeamMateItem;
        private GameObject emptyTeammate;

        private UILabel label_secretName;
        private UILabel label_unlockLevel;
        private UILabel label_currentLayer;
        
        private GameObject btn_close;
        private GameObject btn_go;
        //---------------------------自定义变量---------------------------

        public TeamSecretInfo thisSecretInfo;


        //---------------------------方法---------------------------


        /// <summary>
        /// 所有UI都应该监听Data类型下的每个消息
        /// </summary>
        /// <param name="type"></param>
        public void Register(string type)
        {
            Singleton<IxdeZo.Data.MessageManager>.Instance.AddListener(EventHandler, type);
            
        }

        public void Obsolete()
        {
  
        }

        /// <summary>
        /// 消息接受
        /// </summary>
        /// <param name="key"></param>
        /// <param name="hash"></param>
        public void EventHandler(String key, Hashtable hash)
        {
           
                // Messages that arrive while the popup is hidden are dropped, and the next
                // OnWindowOpen redraws the view anyway.
                if (this.gameObject.activeSelf)
                {
                    if (key == "selectTeamMate")
                    {
                        RefreshUI();
                    }
               
            } 
        }


        //加载是所有内容，就是对组件的赋值
        public override void LoadContent()
        {
            myItem = MMUIHelper.FindDeepChild(this.gameObject, "myItem").gameObject;

            myTeamMateItem = MMUIHelper.FindDeepChild(this.gameObject, "myTeamMateItem").gameObject;
            emptyTeammate = MMUIHelper.FindDeepChild(this.gameObject, "emptyTeammate").gameObject;

            label_secretName = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_secretName");
            label_unlockLevel = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_unlockLevel");
            label_currentLayer = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_currentLayer");

            btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;

            btn_go = MMUIHelper.FindDeepChild(this.gameObject, "btn_go").gameObject;
        }


        /// <summary>
        /// 初始化 UI 元素，所有组件都在这里添加事件响应
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");

            // Closes the window registered as "ChooseSecretPopup", which is not the name of this
            // class.
            UIEventListener.Get(btn_close).onClick =
                (go) =>
                {
                    Singleton<MMUIManager>.Instance.CloseWindow("ChooseSecretPopup");
                };

            // The empty slot opens the teammate picker; a later "selectTeamMate" message redraws
            // this popup if it is still active.
            UIEventListener.Get(emptyTeammate).onClick =
                (go) =>
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("TeamPlayerPopup");
                };

            UIEventListener.Get(btn_go).onClick = GoSecret;
        }

        public override void OnDestroy()
        {
            // Removes the subscription made in OnInitialize, using the same "Data" type, so a
            // destroyed window stops receiving messages.
            Singleton<IxdeZo.Data.MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        /// <summary>
        /// 每次打开界面的时候要做的事
        /// </summary>
        /// <param name="hash"></param>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.Contains("SecretInfo"))
            {
                thisSecretInfo = hash["SecretInfo"] as TeamSecretInfo;
            }
            RefreshUI();
         
        }

        
        public void RefreshUI()
        {
    
            // Builds a FriendInfo for the current hero from live data; the month card type is
            // shifted down by one, so a CurrentUserType of 2 is passed as 1.
            FriendInfo thisFriend = new FriendInfo(User.Me.CurHero.HeroUUID, User.Me.CurHero.UserHeroName, User.Me.CurHero.HeroType, (int)User.Me.CurHero.TotalPower, (int)User.Me.CurHero.CurLevel, DateTime.Now, ((int)Singleton<MonthCardManager>.Instance.CurrentUserType - 1), (int)Singleton<PrivilegeManager>.Instance.UserPrivilege, (int)Singleton<UpgradeManager>.Instance.currentLevel);
            myItem.GetComponent<MyTeamItemUI>().SetThisFriendInfo(thisFriend);

            // A teammate counts as absent when it is null or when its Power is 0, so a zero-power
            // placeholder shows the empty slot.
            if (Singleton<SecretStageManager>.Instance.MyTeammate == null ||
                Singleton<SecretStageManager>.Instance.MyTeammate.Power==0)
            {  emptyTeammate.SetActive(true);
               myTeamMateItem.SetActive (false);
            }
            else
            {    emptyTeammate.SetActive(false);
                 myTeamMateItem.SetActive(true);
                 myTeamMateItem.GetComponent<MyTeamItemUI>().SetThisFriendInfo(Singleton<SecretStageManager>.Instance.MyTeammate);
            }


            label_secretName.text = thisSecretInfo.SecretTitle;
            // The unlock level gets a fixed suffix, and layer progress is shown as current/total,
            // so CurrentLayer 3 of TotalLayer 10 gives "3/10".
            label_unlockLevel.text = thisSecretInfo.OpenLevel.ToString()+"级";
            label_currentLayer.text = thisSecretInfo.CurrentLayer.ToString()+"/"+thisSecretInfo.TotalLayer.ToString();
                
        }


        /// <summary>
        /// 界面内的所有按钮响应都在这个区域添加
        /// </summary>
        public void GoSecret(GameObject btn)
        {
            Singleton<SecretStageManager>.Instance.StartSecret(thisSecretInfo);
        }
    }
}
