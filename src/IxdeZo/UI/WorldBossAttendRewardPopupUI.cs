/*
 * Shows the reward popup after a world boss fight: up to four reward cards, the boss's overall
 * progress bar, the progress this attendance added and the total damage. Every value arrives in
 * the Hashtable given to OnWindowOpen. LoadContent finds the child widgets, and OnInitialize then
 * wires the quit button. OnWindowOpen fills the labels and hands the list to GenerateReward, which
 * places the panel and starts one delayed coroutine per card so the cards appear one after
 * another. The quit button and title stay hidden until SetBtnTrue runs 0.3 seconds after opening.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    [Hotfix(HotfixFlag.Stateless)]
    public class WorldBossAttendRewardPopupUI : MMUIBaseWindow
    {
        /// <summary>
        /// Found by LoadContent. OnInitialize attaches its click handler, so LoadContent has to run
        /// before OnInitialize.
        /// </summary>
        private GameObject btn_quit;
        /// <summary>
        /// Parent of every spawned reward card. GenerateReward clears it and moves it sideways on
        /// each call, so only the latest list's cards are kept.
        /// </summary>
        private Transform rewardPanel;
        private GameObject bg_title;
        private UILabel label_title;
        private UILabel label_more;
        private UISprite bossProgress;
        private UILabel label_progress;

        private UILabel label_damage;
        private UILabel label_curProgress;
        public GameObject common;
        public GameObject equip;
        public GameObject genius;
        public GameObject item;
        public GameObject fashion;
        public GameObject pet;

        /// <summary>
        /// Horizontal offsets of rewardPanel for lists of 1, 2, 3 and 4 or more rewards, so that
        /// the cards sit centred. As public fields, they are set in the Unity inspector.
        /// </summary>
        public float Position1;
        public float Position2;
        public float Position3;
        public float Position4;
        /// <summary>
        /// Vertical position given to rewardPanel. It is set in OnWindowOpen before GenerateReward
        /// reads it, and it stays at -50 whether or not the extra-items note is shown.
        /// </summary>
        private float rewardPanelY;

        /// <summary>
        /// The card at index i is placed at local x = StartX + i * Distance inside rewardPanel.
        /// </summary>
        public float StartX;
        public float Distance;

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
            bossProgress = MMUIHelper.FindDeepChild<UISprite>(gameObject, "barSprite");
            label_progress = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_progress");
            label_damage = MMUIHelper.FindDeepChild<UILabel>(gameObject, "dmgCountLabel");
            label_curProgress = MMUIHelper.FindDeepChild<UILabel>(gameObject, "progressLabel");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Hidden at first. The Invoke at the end shows these again after a delay, so the
            // player can't close the popup before the reward animation starts.
            btn_quit.gameObject.SetActive(false);
            bg_title.SetActive(false);
            if (hash.ContainsKey("RewardList"))
            {
                var rewardlist = hash["RewardList"] as List<CommonRewardData>;
                // At most four cards are drawn, so when there are more the label tells the player
                // that the remaining items were sent to the bag.
                if (rewardlist.Count > 4)
                {
                    label_more.text = "（其他物品已送往背包中）";
                    rewardPanelY = -50f;
                    label_more.gameObject.SetActive(true);
                }
                else
                {
                    rewardPanelY = -50f;
                    label_more.gameObject.SetActive(false);
                }
                GenerateReward(rewardlist);
            }
            var bossprogress = 0;
            float progressNum = 0f;
            if (hash.ContainsKey("progress"))
            {
                // Keeps one decimal of the percentage by truncating. For example, "0.1234" gives
                // 0.1234 * 1000 = 123.4, cast to 123, then 123 / 10 = 12.3, shown as "12.3%". The
                // value is parsed from the string form, so a float, a double or a numeric string
                // all work.
                bossprogress = (int)(float.Parse(hash["progress"].ToString()) * 10 * 100);
                progressNum = (float)bossprogress / 10;
                label_progress.text = progressNum + "%";
                // fillAmount takes the raw fraction, not the percentage, so the bar is full at 1.
                bossProgress.fillAmount = float.Parse(hash["progress"].ToString());
            }
            if (hash.ContainsKey("curProgress"))
            {
                // Same one-decimal truncation as the total progress, for example 0.05 gives "+5%".
                // It shows how much progress this attendance added.
                var curBossprogress = (int)(float.Parse(hash["curProgress"].ToString()) * 10 * 100);
                var curProgressNum = (float)curBossprogress / 10;
                label_curProgress.text = "+" + curProgressNum + "%";
            }
            if (hash.ContainsKey("totalDamage"))
            {
                label_damage.text = hash["totalDamage"].ToString();
            }
            // Invoke calls the method by name, so renaming SetBtnTrue would make this call do
            // nothing without any compile error.
            Invoke("SetBtnTrue", 0.3f);
        }

        public void SetBtnTrue()
        {
            bg_title.SetActive(true);
            btn_quit.gameObject.SetActive(true);
        }

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
        }

        /// <summary>
        /// Closes by the key this window was opened with, not by a fixed name.
        /// </summary>
        public void ClosePage(GameObject btn)
        {
            // the guild boss's attend reward is this popup too (GuildBossAttendRewardPopup)
            Singleton<MMUIManager>.Instance.CloseWindow(WindowInfo.WindowKeyName);
        }

        /// <summary>
        /// Removes the previous cards, places the panel from the list size and starts one coroutine
        /// for each of the first four rewards. An empty list or one with more than four rewards
        /// falls to the default case and uses Position4. The coroutines belong to this
        /// MonoBehaviour, so Unity stops them if its GameObject is deactivated.
        /// </summary>
        public void GenerateReward(List<CommonRewardData> theList)
        {
            MMUIHelper.DestroyAllChildren(rewardPanel);
            switch (theList.Count)
            {
                case 1:
                    rewardPanel.localPosition = new Vector3(Position1, rewardPanelY, 0);
                    break;
                case 2:
                    rewardPanel.localPosition = new Vector3(Position2, rewardPanelY, 0);
                    break;
                case 3:
                    rewardPanel.localPosition = new Vector3(Position3, rewardPanelY, 0);
                    break;
                case 4:
                    rewardPanel.localPosition = new Vector3(Position4, rewardPanelY, 0);
                    break;
                default:
                    rewardPanel.localPosition = new Vector3(Position4, rewardPanelY, 0);
                    break;
            }
            for (var i = 0; i < (theList.Count >= 4 ? 4 : theList.Count); i++)
                StartCoroutine(GenerateReward(theList[i], i));
        }

        /// <summary>
        /// Builds one card after a stagger of 0.35 * i + 0.3 seconds: 0.3, 0.65, 1.0 and 1.35
        /// seconds for i = 0 to 3. The card's prefab depends on its reward type, and any reward
        /// type not listed here produces no card. Most prefabs get their data through IRewardSet,
        /// while both fashion types go through FashionItemUI instead.
        /// </summary>
        public IEnumerator GenerateReward(CommonRewardData theReward, int i)
        {
            yield return new WaitForSeconds(0.35f * i + 0.3f);
            switch (theReward.RewardType)
            {
                // All six currency-like types share the generic prefab.
                case CommonRewardType.Gold:
                case CommonRewardType.Diamond:
                case CommonRewardType.Honour:
                case CommonRewardType.Melten:
                case CommonRewardType.GuildGold:
                case CommonRewardType.CourageEssence:
                    {
                        var go = Object.Instantiate(common);
                        go.transform.parent = rewardPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        go.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                    }
                    break;
                case CommonRewardType.Equip:
                    {
                        var go = Object.Instantiate(equip);
                        go.transform.parent = rewardPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        go.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        break;
                    }
                case CommonRewardType.GeniusFrag:
                    {
                        var go = Object.Instantiate(genius);
                        go.transform.parent = rewardPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        go.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        break;
                    }
                case CommonRewardType.Item:
                    {
                        var go = Object.Instantiate(item);
                        go.transform.parent = rewardPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        go.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        break;
                    }
                case CommonRewardType.Fashion:
                    {
                        var go = Object.Instantiate(fashion);
                        go.transform.parent = rewardPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        go.GetComponent<FashionItemUI>().SetFashionItemInfo(theReward.fashion);
                        break;
                    }
                // Unlike Fashion, which passes its fashion data straight on, this type carries
                // only a reward id. FashionManager resolves that id to a FashionInfo before the
                // card is filled.
                case CommonRewardType.FashionReward:
                    var fashionGo = Object.Instantiate(fashion);
                    fashionGo.transform.parent = rewardPanel.transform;
                    fashionGo.transform.localScale = Vector3.one;
                    fashionGo.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                    FashionInfo fashionInfo = Singleton<FashionManager>.Instance.GetFashionByRewardId(theReward.FashionReward.RewardId);
                    fashionGo.GetComponent<FashionItemUI>().SetFashionItemInfo(fashionInfo);
                    break;
                case CommonRewardType.PetFrag:
                case CommonRewardType.Pet:
                    {
                        var go = Object.Instantiate(pet);
                        go.transform.parent = rewardPanel.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        go.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        break;
                    }
            }
        }

        /// <summary>
        /// Finishes after delay seconds and has no other effect.
        /// </summary>
        public IEnumerator CloseCount(float delay)
        {
            yield return new WaitForSeconds(delay);
        }
    }
}
