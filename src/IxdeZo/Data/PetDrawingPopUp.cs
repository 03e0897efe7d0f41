/*
 * Shows the results of a pet draw in a popup window and offers a button to draw again.
 * OnWindowOpen reads the reward list, retry action, close callback and reward type from a
 * Hashtable, and RefreshUI sizes the layout and sets the price for one draw or ten. About 0.3
 * seconds later ShowReward reveals the buttons, plays a sound and spawns one prefab per reward
 * through GenerateReward into a grid. The NeedRotate flag is shared between OnWindowClose and
 * Retry, so the close callback runs at most once per opening and never when the player retries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IxdeZo.UI;
using System;

namespace IxdeZo.Data
{
    public class PetDrawingPopUp : FensaVel.UI.MMUIBaseWindow
    {
        /// <summary>
        /// Set true on each open. OnWindowClose runs ShowCallBack only while it is true and then
        /// clears it, and Retry clears it first so the callback is skipped.
        /// </summary>
        private bool NeedRotate;
        #region 空间
        GameObject btn_quit;
        GameObject btn_retry;
        GameObject bg_title;
        UISprite sprite_icon;
        UILabel label_des;
        UILabel label_price;
        UILabel label_petCoin;
        Transform label_tips;
        Transform rewardPanel;
        public AudioClip AC;
        public GameObject GeniusEffect;//精灵闪闪特效
        public GameObject ShowEffect;//背部特效
        public UISprite tip_type;
        /// <summary>
        /// Compared with "PetActivity" in RefreshUI and SetPrice, where it picks the tip icon and
        /// the price source. Any other value, or null, takes the non-activity branches.
        /// </summary>
        private string RewardType;
        /// <summary>
        /// These are public fields, so they are set in the Unity inspector. StartX and StartY place
        /// the first grid cell, and DistanceX and DistanceY are the column and row spacing used by
        /// GenerateReward.
        /// </summary>
        public float StartX;
        public float StartY;
        public float DistanceX;
        public float DistanceY;

        /// <summary>
        /// Taken from the "CallBack" key. The field is not cleared on open, so a value from an
        /// earlier opening stays if the hash lacks the key.
        /// </summary>
        private System.Action ShowCallBack;
        /// <summary>
        /// Taken from the "Retry" key and invoked by Retry after the window-close logic has run.
        /// Like the other hash-fed fields, it keeps its old value when the key is absent.
        /// </summary>
        private System.Action RetryAction;
        #endregion
        #region 数据
        /// <summary>
        /// Its Count drives both RefreshUI's layout choice and the number of prefabs ShowReward
        /// spawns.
        /// </summary>
        List<CommonRewardData> RewardList;

        #endregion

        #region 表现模块
        /// <summary>
        /// Templates that GenerateReward clones, one per reward category. Pet is used for both Pet
        /// and PetFrag rewards.
        /// </summary>
        public GameObject common;
        public GameObject equip;
        public GameObject genius;
        public GameObject item;
        public GameObject fashion;
        public GameObject pet;
        #endregion

        public override void OnInitialize()
        {
            base.OnInitialize();
            // Uses btn_quit and btn_retry, so LoadContent must have filled them before this runs.
            // Quit closes the window through the manager by its registered name.
            UIEventListener.Get(btn_quit).onClick = q =>
            {
                Singleton<FensaVel.UI.MMUIManager>.Instance.CloseWindow("PetDrawingRewardPopup");
            };
            UIEventListener.Get(btn_retry).onClick = Retry;

        }

        /// <summary>
        /// Finds every widget by child name under the window. The price, icon and description
        /// labels are searched under btn_retry, not the whole window.
        /// </summary>
        public override void LoadContent()
        {
            btn_quit = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_quit").gameObject;
            bg_title = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "title_bg").gameObject;
            btn_retry = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "btn_retry").gameObject;
            label_price = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(btn_retry, "label_price");
            sprite_icon = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(btn_retry, "sprite_icon");
            label_des = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(btn_retry, "label_des");
            rewardPanel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "rewardPanel");
            label_tips = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "label_tips");
            label_petCoin = FensaVel.UI.MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_petCoin");
            tip_type = FensaVel.UI.MMUIHelper.FindDeepChild<UISprite>(gameObject, "tip_type");
        }

        /// <summary>
        /// Hides the buttons and tips so they appear only when ShowReward runs, and removes the
        /// previous opening's reward prefabs.
        /// </summary>
        public override void OnWindowOpen(System.Collections.Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            label_tips.gameObject.SetActive(false);
            NeedRotate = true;
            btn_quit.SetActive(false);
            btn_retry.SetActive(false);
            FensaVel.UI.MMUIHelper.DestroyAllChildren(rewardPanel);
            // Each key is optional. A missing key leaves the field from the last opening
            // unchanged, while a key holding the wrong type sets the field to null through the as
            // casts.
            if (hash.Contains("RewardList"))
            {
                RewardList = hash["RewardList"] as List<CommonRewardData>;
            }
               
            if (hash.Contains("Retry"))
                RetryAction = hash["Retry"] as Action;
            if (hash.Contains("CallBack"))
            {
                ShowCallBack = hash["CallBack"] as Action;
            }

            if (hash.Contains("RewardType"))
                RewardType = hash["RewardType"].ToString();
            // Must run before ShowReward, because it also sets the retry button's text and price
            // that ShowReward then reveals.
            RefreshUI(RewardList.Count);
            // Invoke finds the method by its string name, so renaming ShowReward without updating
            // this string means it is never called.
            Invoke("ShowReward", 0.3f);
        }

        /// <summary>
        /// Runs ShowCallBack only on a close that is not a retry, and only once, because NeedRotate
        /// is cleared afterwards.
        /// </summary>
        public override void OnWindowClose(System.Collections.Hashtable hash)
        {
            base.OnWindowClose(hash);
            if (ShowCallBack != null&&NeedRotate)
            {
                ShowCallBack();
                NeedRotate = false;
            }
              
            
        }

        /// <summary>
        /// Adds an AudioSource on first use and reuses it later, then plays AC. Each reward gets a
        /// back-layer ShowEffect tied to its widget by a RenderQueueModifier.
        /// </summary>
        void ShowReward()
        {
            if (this.gameObject.GetComponent<AudioSource>() == null)
            {
                this.gameObject.AddComponent<AudioSource>();
            }
            btn_quit.SetActive(true);
            btn_retry.SetActive(true);
            
            label_tips.gameObject.SetActive(true);
            AudioSource au = this.gameObject.GetComponent<AudioSource>();
            au.clip = AC;
            au.Play();

            if (RewardList.Count == 1)
            {
                GameObject rewardPrefab = GenerateReward(RewardList[0], 0);
                // A single reward is centred at the panel origin, which overrides the grid cell
                // (StartX, StartY) that GenerateReward gave index 0.
                rewardPrefab.transform.localPosition = Vector3.zero;
                GameObject effectPrefab = (GameObject)GameObject.Instantiate(ShowEffect);
                GameObject thisEffect = RewardHelper.AddPrefab(rewardPrefab.transform, effectPrefab, Vector3.zero, Vector3.one);
                // RenderType.BACK, with m_target set to the reward's UIWidget, keeps the particle
                // effect's render queue behind that widget.
                FensaVel.UI.RenderQueueModifier effectQueue = thisEffect.AddComponent<FensaVel.UI.RenderQueueModifier>();
                effectQueue.m_target = rewardPrefab.GetComponent<UIWidget>();
                effectQueue.m_type = FensaVel.UI.RenderQueueModifier.RenderType.BACK;
            }
            else
            {
                for (int i = 0; i < RewardList.Count; i++)
                {
                    GameObject rewardPrefab = GenerateReward(RewardList[i], i);
                    GameObject effectPrefab = (GameObject)GameObject.Instantiate(ShowEffect);
                    GameObject thisEffect = RewardHelper.AddPrefab(rewardPrefab.transform, effectPrefab, Vector3.zero, Vector3.one);
                    FensaVel.UI.RenderQueueModifier effectQueue = thisEffect.AddComponent<FensaVel.UI.RenderQueueModifier>();
                    effectQueue.m_target = rewardPrefab.GetComponent<UIWidget>();
                    effectQueue.m_type = FensaVel.UI.RenderQueueModifier.RenderType.BACK;
                }
            }


        }
        /// <summary>
        /// Clears NeedRotate first so the OnWindowClose call below does not fire ShowCallBack. The
        /// window-close logic is called directly here rather than through MMUIManager.CloseWindow,
        /// and RetryAction runs after it.
        /// </summary>
        void Retry(GameObject btn)
        {
            NeedRotate = false;
            OnWindowClose(new System.Collections.Hashtable());
            if (RetryAction != null)
                RetryAction();
         
        }
        /// <summary>
        /// Picks one of two fixed layouts by reward count. Exactly 10 uses the tall layout with a
        /// target height of 600 and the ten-draw price; any other count, such as 1 or 5, uses the
        /// short layout with 450 and the single-draw price.
        /// </summary>
        void RefreshUI(int rewardNum)
        {
            TweenHeight bg = FensaVel.UI.MMUIHelper.FindDeepChild< TweenHeight>(gameObject, "bg");
            // Resetting before changing the target makes PlayForward at the end animate from the
            // tween's start height every time the window opens.
            bg.ResetToBeginning();
            if (rewardNum==10)
            {
                bg.to = 600;
                rewardPanel.transform.localPosition = new Vector3(0, 24, 0);
                label_tips.transform.localPosition = new Vector3(-52, -175, 0);
                btn_retry.transform.localPosition = new Vector3(-115, -240);
                btn_quit.transform.localPosition = new Vector3(115, -240);
                label_des.text = "再来10次";
                SetPrice(10);
            }
            else
            {
                bg.to = 450;
                rewardPanel.transform.localPosition = new Vector3(0, 68, 0);
                label_tips.transform.localPosition = new Vector3(-52, -73, 0);
                btn_retry.transform.localPosition = new Vector3(-115, -157);
                btn_quit.transform.localPosition = new Vector3(115, -157);
                label_des.text = "再来1次";
                SetPrice(1);
            }

            // The tip icon takes the item name of item id 32 for the activity and item id 22
            // otherwise, read from ItemManager.AllItemDic. A missing key there would throw.
            if (RewardType== "PetActivity")
            {
                tip_type.spriteName = IxdeZo.UI.ItemUIUtil.GetItemName(Singleton<ItemManager>.Instance.AllItemDic[32]);
            }
            else
            tip_type.spriteName= IxdeZo.UI.ItemUIUtil.GetItemName(Singleton<ItemManager>.Instance.AllItemDic[22]);
            // Shows the reward count, for example "x10" after a ten-draw.
            label_petCoin.text = "x" + rewardNum.ToString();
            bg.PlayForward();
        }

        /// <summary>
        /// num 10 selects ten-draw pricing, and any other value selects single-draw pricing. For
        /// PetActivity the activity manager's price is always shown.
        /// </summary>
        void SetPrice(int num)
        {
            if (num == 10)
            {
                if (RewardType == "PetActivity")
                {
                    sprite_icon.spriteName = "ding_5_2";
                    label_price.text = Singleton< PetActivityManager>.Instance.TencePrice.ToString();
                }
                else
                {
                    // If the player holds item id 29 (id 28 in the single-draw branch), the button
                    // shows that item's count with its own icon instead of a price. For example,
                    // holding 3 of item 29 shows "3"; holding none shows PetTencePrice with the
                    // ding_5_2 icon.
                    if (Singleton<ItemManager>.Instance.GetItemNumById(29) > 0)
                    {
                        sprite_icon.spriteName = "ding_5_14";
                        label_price.text = Singleton<ItemManager>.Instance.GetItemNumById(29).ToString();
                    }
                    else
                    {
                        sprite_icon.spriteName = "ding_5_2";
                        label_price.text = Singleton<PetDrawingManager>.Instance.PetTencePrice.ToString();
                    }
                }
               
            }
            else
            {
                if (RewardType== "PetActivity")
                {
                    sprite_icon.spriteName = "ding_5_2";
                    label_price.text =Singleton<PetActivityManager>.Instance.OncePrice.ToString();
                }
                else
                {
                    if (Singleton<ItemManager>.Instance.GetItemNumById(28) > 0)
                    {
                        sprite_icon.spriteName = "ding_5_13";
                        label_price.text = Singleton<ItemManager>.Instance.GetItemNumById(28).ToString();
                    }
                    else
                    {
                        sprite_icon.spriteName = "ding_5_2";
                        label_price.text = Singleton<PetDrawingManager>.Instance.PetOncePrice.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Clones the template for the reward's category, parents it to rewardPanel and places it
        /// in a five-column grid by index i. It then fills the clone through IRewardSet, or
        /// FashionItemUI for fashion rewards.
        /// </summary>
        private GameObject GenerateReward(CommonRewardData theReward, int i)
        {
    
            switch (theReward.RewardType)
            {
                case CommonRewardType.Gold:
                case CommonRewardType.Diamond:
                case CommonRewardType.Honour:
                case CommonRewardType.Melten:
                    GameObject commonPrefab = (GameObject)GameObject.Instantiate(common);
                    commonPrefab.transform.parent = rewardPanel;
                    commonPrefab.transform.localScale = Vector3.one;
                    // Column is i % 5 and row is i / 5, with rows going downward. For i = 7 the
                    // column is 2 and the row is 1, giving x = StartX + 2·DistanceX and y = StartY
                    // − DistanceY.
                    commonPrefab.transform.localPosition = new Vector3(StartX + (i % 5) * DistanceX, StartY - ((int)(i / 5)) * DistanceY, 0f);
                    commonPrefab.transform.localEulerAngles = Vector3.zero;
                    commonPrefab.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    return commonPrefab;
                case CommonRewardType.Equip:
                    GameObject equipPrefab = (GameObject)GameObject.Instantiate(equip);
                    equipPrefab.transform.parent = rewardPanel;
                    equipPrefab.transform.localScale = Vector3.one;
                    equipPrefab.transform.localPosition = new Vector3(StartX + (i % 5) * DistanceX, StartY - ((int)(i / 5)) * DistanceY, 0f);
                    equipPrefab.transform.localEulerAngles = Vector3.zero;
                    equipPrefab.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    return equipPrefab;
                case CommonRewardType.GeniusFrag:
                    GameObject geniusPrefab = (GameObject)GameObject.Instantiate(genius);
                    geniusPrefab.transform.parent = rewardPanel;
                    geniusPrefab.transform.localScale = Vector3.one;
                    geniusPrefab.transform.localPosition = new Vector3(StartX + (i % 5) * DistanceX, StartY - ((int)(i / 5)) * DistanceY, 0f);
                    geniusPrefab.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    return geniusPrefab;
                case CommonRewardType.Item:
                    GameObject itemPrefab = (GameObject)GameObject.Instantiate(item);
                    itemPrefab.transform.parent = rewardPanel;
                    itemPrefab.transform.localPosition = new Vector3(StartX + (i % 5) * DistanceX, StartY - ((int)(i / 5)) * DistanceY, 0f);
                    itemPrefab.transform.localScale = Vector3.one;
                    itemPrefab.transform.localEulerAngles = Vector3.zero;
                    itemPrefab.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    return itemPrefab;
                case CommonRewardType.Fashion:
                    GameObject fashionPrefab = (GameObject)GameObject.Instantiate(fashion);
                    fashionPrefab.transform.parent = rewardPanel;
                    fashionPrefab.transform.localPosition = new Vector3(StartX + (i % 5) * DistanceX, StartY - ((int)(i / 5)) * DistanceY, 0f);
                    fashionPrefab.transform.localEulerAngles = Vector3.zero;
                    fashionPrefab.transform.localScale = Vector3.one;
                    // Fashion rewards are filled from theReward.fashion through FashionItemUI
                    // rather than through the IRewardSet interface the other cases use.
                    fashionPrefab.GetComponent<FashionItemUI>().SetFashionItemInfo(theReward.fashion);

                    return fashionPrefab;
                case CommonRewardType.Pet:
                    GameObject petPrefab = (GameObject)GameObject.Instantiate(pet);
                    petPrefab.transform.parent = rewardPanel;
                    petPrefab.transform.localPosition = new Vector3(StartX + (i % 5) * DistanceX, StartY - ((int)(i / 5)) * DistanceY, 0f);
                    petPrefab.transform.localScale = Vector3.one;
                    petPrefab.transform.localEulerAngles = Vector3.zero;
                    petPrefab.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);

                    // Whole pets also get the GeniusEffect, render-queued behind the pet widget.
                    // This is on top of the ShowEffect that ShowReward adds to every reward.
                    GameObject petEffectPrefab = (GameObject)GameObject.Instantiate(GeniusEffect);
                    RewardHelper.AddPrefab(petPrefab.transform, petEffectPrefab, Vector3.one, Vector3.zero);
                    FensaVel.UI.RenderQueueModifier effectQueue = petEffectPrefab.AddComponent<FensaVel.UI.RenderQueueModifier>();
                    effectQueue.m_target = petPrefab.GetComponent<UIWidget>();
                    effectQueue.m_type = FensaVel.UI.RenderQueueModifier.RenderType.BACK;
                    return petPrefab;
                case CommonRewardType.PetFrag:
                    // Pet fragments reuse the pet template but get no GeniusEffect.
                    GameObject pseudopetPrefab = (GameObject)GameObject.Instantiate(pet);
                    pseudopetPrefab.transform.parent = rewardPanel;
                    pseudopetPrefab.transform.localPosition = new Vector3(StartX + (i % 5) * DistanceX, StartY - ((int)(i / 5)) * DistanceY, 0f);
                    pseudopetPrefab.transform.localScale = Vector3.one;
                    pseudopetPrefab.transform.localEulerAngles = Vector3.zero;
                    pseudopetPrefab.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    return pseudopetPrefab;
                // Reward types not listed above produce no object and return null.
                default:
                    return null;
            }
        }
    }
}
