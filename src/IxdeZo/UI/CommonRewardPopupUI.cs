/*
 * Shows a popup of up to five rewards that appear one after another. OnWindowOpen chooses the
 * vertical layout from the reward count and an optional "Content" text, then calls GenerateReward.
 * GenerateReward places the panel by count and starts one delayed coroutine per reward, which
 * creates the prefab for that reward type. The title and quit button stay hidden until SetBtnTrue
 * runs 0.3 seconds later. isPageOpen ignores repeat opens until OnWindowClose, which runs the
 * optional callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel;
using FensaVel.UI;
using System;

namespace IxdeZo.UI
{
    public class CommonRewardPopupUI : FensaVel.UI.MMUIBaseWindow
    {

           /// <summary>
           /// LoadContent finds these widgets and OnInitialize uses btn_quit, so LoadContent must
           /// run first.
           /// </summary>
           private GameObject btn_quit;
           private Transform rewardPanel;
           private GameObject bg_title;
           private UILabel label_title;
           private UILabel label_more;

           /// <summary>
           /// The action passed as "CallBack" on the latest open; it runs when the window closes.
           /// </summary>
           private Action ShowCallBack;

        /// <summary>
        /// Template prefabs set in the inspector, one for each group of reward types handled by the
        /// reward coroutine.
        /// </summary>
        public GameObject common;
        public GameObject equip;
        public GameObject genius;
        public GameObject item;
        public GameObject fashion;
        public GameObject pet;
        public GameObject jewel;

        /// <summary>
        /// Set at the end of OnWindowOpen and cleared in OnWindowClose; while it is true, further
        /// opens are dropped.
        /// </summary>
        private bool isPageOpen;
        /// <summary>
        /// Panel x offsets for 1, 2, 3 and 4 rewards; Position4 is also used for five or more.
        /// </summary>
        public float Position1;
        public float Position2;
        public float Position3;
        public float Position4;

        /// <summary>
        /// Set in OnWindowOpen before GenerateReward reads it: 45 when the extra text line is
        /// shown, 35 otherwise.
        /// </summary>
        private float rewardPanelY;
        /// <summary>
        /// Set by GenerateReward and read by each reward coroutine after its delay, when it places
        /// its item.
        /// </summary>
        private float StartX;
        private float Distance;

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_quit).onClick = ClosePage;

        }

        public override void LoadContent()
        {
            btn_quit = MMUIHelper.FindDeepChild(gameObject, "btn_quit").gameObject;
            rewardPanel = MMUIHelper.FindDeepChild(gameObject, "rewardPanel");
            bg_title = MMUIHelper.FindDeepChild(gameObject, "title_bg").gameObject;
            label_title = MMUIHelper.FindDeepChild<UILabel>(bg_title, "label_title");
            label_more = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_more");
        }

        public override void OnWindowOpen(Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData)
        {
            // A repeat open while the popup is showing returns before anything, including the base
            // call, runs.
            if (isPageOpen == true)
            { return; }
            base.OnWindowOpen(hash, windowInfoData);

            // Hidden here and shown by SetBtnTrue, so the popup cannot be closed during the first
            // 0.3 seconds.
            btn_quit.gameObject.SetActive(false);
            bg_title.SetActive(false);

            if (hash.ContainsKey("RewardList"))
            {
                var theList = hash["RewardList"] as List<CommonRewardData>;
                // More than five rewards shows only the first five plus a note and uses the taller
                // layout; seven rewards, for example, show five.
                if (theList.Count > 5)
                {
                    label_more.text = "（其他物品已送往背包中）";
                    btn_quit.transform.localPosition = new Vector3(0, -131, 0);
                    rewardPanelY = 45;
                    label_more.gameObject.SetActive(true);
                }
                else
                {
                    btn_quit.transform.localPosition = new Vector3(0, -118, 0);
                    rewardPanelY = 35;
                    label_more.gameObject.SetActive(false);
                }
                GenerateReward(theList);
            }

            if (hash.ContainsKey("Title"))
            {
                label_title.text = hash["Title"].ToString();
            }
            // "Content" replaces the note text and moves the quit button to the taller layout even
            // when there are five rewards or fewer.
            if (hash.ContainsKey("Content"))
            {
                label_more.text = hash["Content"].ToString();
                btn_quit.transform.localPosition = new Vector3(0, -131, 0);
                rewardPanelY = 45;
                label_more.gameObject.SetActive(true);
            }
   

            // Cleared when "CallBack" is missing, so a callback from an earlier open does not
            // run again on a later close.
            ShowCallBack = null;
            if (hash.ContainsKey("CallBack"))
            {
                ShowCallBack = hash["CallBack"] as Action;

            }
            // Invoke finds the method by name, so renaming SetBtnTrue silently stops the title and
            // button from appearing.
            Invoke("SetBtnTrue", 0.3f);
            isPageOpen = true;
        }

        /// <summary>
        /// Target of the delayed Invoke in OnWindowOpen.
        /// </summary>
        public void SetBtnTrue()
        {
            bg_title.SetActive(true);
            btn_quit.gameObject.SetActive(true);
        }

        /// <summary>
        /// The guard is cleared before the callback runs, so the callback may open this popup
        /// again.
        /// </summary>
        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
            isPageOpen = false;
            if (ShowCallBack != null)
            {
                ShowCallBack();
            }
        }

        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("CommonRewardPopup");
        }

        /// <summary>
        /// Clears earlier items, then sets the panel position and spacing by count. One to four
        /// rewards start at -191 with a step of 135; four give -191, -56, 79 and 214. Five or more
        /// start at -229 with a step of 115, giving -229, -114, 1, 116 and 231.
        /// </summary>
        public void GenerateReward(List<CommonRewardData> theList)
        {
            MMUIHelper.DestroyAllChildren(rewardPanel);
            switch (theList.Count)
            {
                case 1:
                    rewardPanel.localPosition = new Vector3(Position1, rewardPanelY, 0);
                    StartX = -191;
                    Distance = 135;
                    break;
                case 2:
                    rewardPanel.localPosition = new Vector3(Position2, rewardPanelY, 0);
                    StartX = -191;
                    Distance = 135;
                    break;
                case 3:
                    rewardPanel.localPosition = new Vector3(Position3, rewardPanelY, 0);
                    StartX = -191;
                    Distance = 135;
                    break;
                case 4:
                    rewardPanel.localPosition = new Vector3(Position4, rewardPanelY, 0);
                    StartX = -191;
                    Distance = 135;
                    break;
                case 5:
                    rewardPanel.localPosition = new Vector3(Position4, rewardPanelY, 0);
                    StartX = -229;
                    Distance = 115;
                    break;

                default:
                    rewardPanel.localPosition = new Vector3(Position4, rewardPanelY, 0);
                    StartX = -229;
                    Distance = 115;
                    break;
            }
            // At most five items are created; the rest are only covered by the note.
            for (int i = 0; i < (theList.Count >= 5 ? 5 : theList.Count); i++)
            {
                StartCoroutine(GenerateReward(theList[i], i));
            }

        }

        /// <summary>
        /// Waits 0.35 * i + 0.2 seconds, so the first item appears at 0.2 s and the fifth at 1.6 s.
        /// The reward type then picks the prefab. Currency types share one prefab, Pet and PetFrag
        /// share another, and any type not listed creates nothing.
        /// </summary>
        public IEnumerator GenerateReward(CommonRewardData theReward, int i)
        {
            yield return new WaitForSeconds(0.35f * i + 0.2f);
            switch (theReward.RewardType)
            {
                case CommonRewardType.Gold:
                case CommonRewardType.Diamond:
                case CommonRewardType.Honour:
                case CommonRewardType.Melten:
                case CommonRewardType.GuildGold:
                case CommonRewardType.VipValue:
                case CommonRewardType.CourageEssence:
                    var common1 = Instantiate(common);
                    // Setting parent keeps the world scale, so the scale is reset to one after
                    // reparenting.
                    common1.transform.parent = rewardPanel.transform;
                    common1.transform.localScale = Vector3.one;
                    common1.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);

                    common1.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.Equip:
                    var equip1 = Instantiate(equip);
                    equip1.transform.parent = rewardPanel.transform;
                    equip1.transform.localScale = Vector3.one;
                    equip1.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);

                    equip1.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.GeniusFrag:
                    var genius1 = Instantiate(genius);
                    genius1.transform.parent = rewardPanel.transform;
                    genius1.transform.localScale = Vector3.one;
                    genius1.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);

                    genius1.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.Item:
                    var item1 = Instantiate(item);
                    item1.transform.parent = rewardPanel.transform;
                    item1.transform.localScale = Vector3.one;
                    item1.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);

                    item1.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.Fashion:
                    var cloth1 = Instantiate(fashion);
                    cloth1.transform.parent = rewardPanel.transform;
                    cloth1.transform.localScale = Vector3.one;
                    cloth1.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                    // A Fashion reward already carries its fashion data; the FashionReward case
                    // below looks it up by reward ID instead.
                    cloth1.GetComponent<RewardFashionItemUI>().SetFashionItemInfo(theReward.fashion);
                    break;
                case CommonRewardType.FashionReward:
                    {
                        var goCloth = Instantiate(fashion);
                        goCloth.transform.parent = rewardPanel.transform;
                        goCloth.transform.localScale = Vector3.one;
                        goCloth.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        IxdeZo.Data.FashionInfo info = IxdeZo.Data.FashionManager.Instance.GetFashionByRewardId(theReward.FashionReward.RewardId);
                        goCloth.GetComponent<RewardFashionItemUI>().SetFashionItemInfo(info);
                    }
                    break;
                case CommonRewardType.PetFrag:
                case CommonRewardType.Pet:
                    var pet1 = Instantiate(pet);
                    pet1.transform.parent = rewardPanel.transform;
                    pet1.transform.localScale = Vector3.one;
                    pet1.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);

                    pet1.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;
                case CommonRewardType.Jewel:
                    var jewel1 = Instantiate(jewel);
                    jewel1.transform.parent = rewardPanel.transform;
                    jewel1.transform.localScale = Vector3.one;
                    jewel1.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);

                    jewel1.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    break;

            }
           

        }

        public IEnumerator CloseCount(float delay)
        {
            yield return new WaitForSeconds(delay);
        }
    }
}
