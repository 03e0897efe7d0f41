/*
 * Shows one row of a mail list, either for a mailbox mail or for a guild boss cumulative damage
 * reward, and handles its claim and open clicks. Awake finds the child widgets and wires the
 * clicks, and one of the two InitializeMailColumn overloads then fills the row. That overload
 * spawns one reward icon per reward from a prefab picked by reward category, sets the
 * claimed/claim button state and writes the title. Whether thisRewardData is set decides the mode:
 * the click handlers pass the mail to MailBoxManager when it is null, and grant the guild reward
 * directly and record it in GuildDataManager when it is not.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using FensaVel;

namespace IxdeZo.UI
{


	/// <summary>
	/// Needs children named TitleLabel, DateLabel, AlreadyRec, RecieveButton and ItemBar, since
	/// Awake looks them up by name and uses the results without null checks.
	/// </summary>
	public class MailColumnUI : MonoBehaviour
	{

	    /// <summary>
	    /// Icon prefabs, one per reward category. Each must carry a MailItemUI component, and the
	    /// Initialize methods instantiate them under ItemBar.
	    /// </summary>
	    public GameObject MailItemC;
	    public GameObject MailItemE;
	    public GameObject MailItemG;
	    public GameObject MailItemI;
	    public GameObject MailItemP;
	    public GameObject MailItemJ;
	    private GameObject TitleLabel;
	    private GameObject DateLabel;
	    private GameObject AlreadyRec;
	    private GameObject RecieveButton;
	    private GameObject ItemBar;
	    /// <summary>
	    /// Set to the row's own GameObject in Awake, so a click anywhere on the row that the claim
	    /// button does not take opens the mail.
	    /// </summary>
	    private GameObject ReadMailButton;
	    /// <summary>
	    /// Mail shown in mail mode, passed to MailBoxManager on claim or open.
	    /// </summary>
	    private MailData thisMailData = new MailData();
        /// <summary>
        /// Icon instances spawned by the latest Initialize call; both overloads destroy these
        /// before spawning new ones.
        /// </summary>
        private List<GameObject> MailItemObjectList = new List<GameObject>();
        /// <summary>
        /// Stays null in mail mode. The reward overload sets it, and a non-null value switches both
        /// click handlers to guild-reward behaviour.
        /// </summary>
        private GuildBossTotalDamageRewardDataObscured thisRewardData;
        /// <summary>
        /// Rewards built from the reward record's three prize slots; the claim handler grants
        /// exactly this list.
        /// </summary>
        private List<CommonRewardData> guildBossRewardDataList = new List<CommonRewardData>();
        #region 消息管理

        /// <summary>
        /// 注册增加消息管理器的监听.
        /// 默认调用游戏数据管理系统的监听.Data = GameDatas
        /// </summary>
        public void Register(string type)
        {
            // Subscribes EventHandler to the given message channel; Awake uses "Data", and
            // OnDestroy removes the same pairing.
            MessageManager.Instance.AddListener(EventHandler, type);
        }

        /// <summary>
        /// 不在使用该模块的最后调用的方法
        /// </summary>
        public void Obsolete()
        {
        }

        /// <summary>
        /// 消息管理的事件处理方法.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {

        }

        #endregion
         
        private void Awake()
        {
            TitleLabel = MMUIHelper.FindDeepChild(gameObject, "TitleLabel").gameObject;
            DateLabel = MMUIHelper.FindDeepChild(gameObject, "DateLabel").gameObject;
            AlreadyRec = MMUIHelper.FindDeepChild(gameObject, "AlreadyRec").gameObject;
            RecieveButton = MMUIHelper.FindDeepChild(gameObject, "RecieveButton").gameObject;
            ItemBar = MMUIHelper.FindDeepChild(gameObject, "ItemBar").gameObject;
			ReadMailButton = gameObject;
            // Registers on "Data", the same channel the claim handler broadcasts refreshGuildLoot
            // on.
            Register("Data");
			UIEventListener.Get(RecieveButton).onClick = OnRecieveButtonClick;
			UIEventListener.Get(ReadMailButton).onClick = OnReadMailButtonClick;
        }

        /// <summary>
        /// Undoes the Awake registration so the message manager does not call into a destroyed row.
        /// </summary>
        private void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
        }
        // Use this for initialization
        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        /// <summary>
        /// In mail mode, claiming goes through MailBoxManager. In reward mode it shows the reward
        /// popup, grants and logs the rewards, then marks this reward claimed in the guild record
        /// list, saves it and broadcasts refreshGuildLoot.
        /// </summary>
        void OnRecieveButtonClick(GameObject button)
		{
            if(thisRewardData == null)
            {
                
			    MailBoxManager.Instance.TryReceiveAMail(thisMailData);
            }
            else
            {
                RewardHelper.ShowCommonRewardPopup(guildBossRewardDataList, 0, 0);
                RewardHelper.GetReward(guildBossRewardDataList, RewardSourceType.Mail);
                RewardHelper.RewardFigureOut("领取奖励", guildBossRewardDataList, IxviVexDataLog.ChangeType.MailReceive);
                // The record list is indexed by reward ID minus one, so it is first padded with
                // false until it holds ID entries. For example, ID 3 with a list of one entry
                // appends two falses and then sets index 2.
                while (GuildDataManager.Instance.BossTotalDamagePrizeRecordList.Count < thisRewardData.ID)
                {
                    GuildDataManager.Instance.BossTotalDamagePrizeRecordList.Add(false);
                }
                GuildDataManager.Instance.BossTotalDamagePrizeRecordList[thisRewardData.ID - 1] = true;
                // Saves right after marking the record, before the refresh broadcast, so listeners
                // that rebuild rows read the claimed flag.
                GuildDataManager.Instance.SaveGuildBossRewardData();
                MessageManager.Instance.CastEvent("Data", "refreshGuildLoot");
            }
            
		}

		/// <summary>
		/// Opening only applies to real mails; in reward mode a row click does nothing.
		/// </summary>
		void OnReadMailButtonClick(GameObject button)
		{
            if(thisRewardData == null)
            {
                // Stores the mail on MailBoxManager before opening the popup, so the popup can
                // read which mail to show.
                MailBoxManager.Instance.BeingReadingMail = thisMailData;
			    MMUIManager.Instance.OpenWindow("OpenMailPopup");
            }
              
		}

        /// <summary>
        /// Fills the row from a mailbox mail: rebuilds the reward icons, shows either the claimed
        /// marker or the claim button, and writes the title and send time.
        /// </summary>
        public void InitializeMailColumn(MailData thisMail)
        {
            // Destroys the previous icons so a reused row does not pile new icons on top of old
            // ones.
            for (int i = 0; i < MailItemObjectList.Count; i++) {
                Destroy(MailItemObjectList[i]);
            }
            thisMailData = thisMail;
            // Each reward picks its prefab by category. Types that match no branch get no icon,
            // but they still use up their index i, so they leave a gap in the row.
            for (int i = 0; i < thisMail.RewardInMailList.Count; i++)
            {
                CommonRewardType crType = thisMail.RewardInMailList[i].RewardType;
                if(crType == CommonRewardType.Gold || crType == CommonRewardType.Diamond || crType == CommonRewardType.Melten || crType == CommonRewardType.Honour || crType == CommonRewardType.GuildGold||crType==CommonRewardType.CourageEssence)
                {
                    GameObject newOne = Instantiate(MailItemC) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    // Icons are laid out left to right, 110 units apart, starting at x = -219:
                    // index 0 sits at -219, 1 at -109 and 2 at 1.
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisC = newOne.GetComponent<MailItemUI>();
                    thisC.InitialMailItem(thisMail.RewardInMailList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Genius || crType == CommonRewardType.GeniusFrag)
                {
                    GameObject newOne = Instantiate(MailItemG) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisG = newOne.GetComponent<MailItemUI>();
                    thisG.InitialMailItem(thisMail.RewardInMailList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Equip || crType == CommonRewardType.Fashion || crType == CommonRewardType.FashionReward)
                {
                    GameObject newOne = Instantiate(MailItemE) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisE = newOne.GetComponent<MailItemUI>();
                    thisE.InitialMailItem(thisMail.RewardInMailList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Item)
                {
                    GameObject newOne = Instantiate(MailItemI) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisI = newOne.GetComponent<MailItemUI>();
                    thisI.InitialMailItem(thisMail.RewardInMailList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Pet || crType == CommonRewardType.PetFrag)
                {
                    GameObject newOne = Instantiate(MailItemP) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisP = newOne.GetComponent<MailItemUI>();
                    thisP.InitialMailItem(thisMail.RewardInMailList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Jewel)
                {
                    GameObject newOne = Instantiate(MailItemJ) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisP = newOne.GetComponent<MailItemUI>();
                    thisP.InitialMailItem(thisMail.RewardInMailList[i]);
                    MailItemObjectList.Add(newOne);
                }
            }


            // Both are hidden first so that exactly one of them ends up visible, whatever state
            // the row had before.
            RecieveButton.SetActive(false);
            AlreadyRec.SetActive(false);
            if(thisMail.IsReceived)
            {
                AlreadyRec.SetActive(true);
            }
            else
            {
                RecieveButton.SetActive(true);
            }
            TitleLabel.GetComponent<UILabel>().text = thisMail.MailTitle;
            DateLabel.GetComponent<UILabel>().text = thisMail.SendTime;
        }

        /// <summary>
        /// Fills the row from a guild boss damage reward record. isAvailable tells whether the
        /// damage goal is met. The title becomes the damage threshold and the date label is hidden.
        /// </summary>
        public void InitializeMailColumn(GuildBossTotalDamageRewardDataObscured data,bool isAvailable)
        {
            for (int i = 0; i < MailItemObjectList.Count; i++)
            {
                Destroy(MailItemObjectList[i]);
            }
            thisRewardData = data;
            List<CommonRewardData> tmpList = new List<CommonRewardData>();
            // Each of the three prize slots is included only when its value is non-zero. Its type
            // string is parsed by name into CommonRewardType, which throws if the string is not a
            // member name, and ID and value are cast to int.
            if(data.PrizeValue1!=0)
            {
                CommonRewardData rewardData = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.PrizeType1), (int)data.PrizeID1, (int)data.PrizeValue1);
                tmpList.Add(rewardData);
            }
            if(data.PrizeValue2 != 0)
            {
                CommonRewardData rewardData = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.PrizeType2), (int)data.PrizeID2, (int)data.PrizeValue2);
                tmpList.Add(rewardData);
            }
            if(data.PrizeValue3 != 0)
            {
                CommonRewardData rewardData = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.PrizeType3), (int)data.PrizeID3, (int)data.PrizeValue3);
                tmpList.Add(rewardData);
            }
            // Kept so that the claim handler grants exactly the rewards shown here.
            guildBossRewardDataList = tmpList;
            // Same icon layout as the mail overload, but over the non-empty prize slots only, so a
            // skipped slot leaves no gap.
            for (int i = 0; i < tmpList.Count; i++)
            {
                CommonRewardType crType = tmpList[i].RewardType;
                if (crType == CommonRewardType.Gold || crType == CommonRewardType.Diamond || crType == CommonRewardType.Melten || crType == CommonRewardType.Honour || crType == CommonRewardType.GuildGold || crType == CommonRewardType.CourageEssence)
                {
                    GameObject newOne = Instantiate(MailItemC) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisC = newOne.GetComponent<MailItemUI>();
                    thisC.InitialMailItem(tmpList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Genius || crType == CommonRewardType.GeniusFrag)
                {
                    GameObject newOne = Instantiate(MailItemG) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisG = newOne.GetComponent<MailItemUI>();
                    thisG.InitialMailItem(tmpList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Equip || crType == CommonRewardType.Fashion || crType == CommonRewardType.FashionReward)
                {
                    GameObject newOne = Instantiate(MailItemE) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisE = newOne.GetComponent<MailItemUI>();
                    thisE.InitialMailItem(tmpList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Item)
                {
                    GameObject newOne = Instantiate(MailItemI) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisI = newOne.GetComponent<MailItemUI>();
                    thisI.InitialMailItem(tmpList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Pet || crType == CommonRewardType.PetFrag)
                {
                    GameObject newOne = Instantiate(MailItemP) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisP = newOne.GetComponent<MailItemUI>();
                    thisP.InitialMailItem(tmpList[i]);
                    MailItemObjectList.Add(newOne);
                }
                else if (crType == CommonRewardType.Jewel)
                {
                    GameObject newOne = Instantiate(MailItemJ) as GameObject;
                    newOne.transform.parent = ItemBar.transform;
                    newOne.transform.localPosition = new Vector3(-219 + 110 * i, -9f, 0f);
                    newOne.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI thisP = newOne.GetComponent<MailItemUI>();
                    thisP.InitialMailItem(tmpList[i]);
                    MailItemObjectList.Add(newOne);
                }
            }

            // Puts the button back into its enabled claim look first, because a reused row may
            // still carry the disabled look that the !isAvailable branch sets below.
            RecieveButton.SetActive(false);
            RecieveButton.GetComponent<UISprite>().spriteName = "4.1_button_1_2";
            RecieveButton.GetComponent<UIButton>().normalSprite = "4.1_button_1_2";
            MMUIHelper.FindDeepChild(RecieveButton, "ButtonLabel").gameObject.GetComponent<UILabel>().text = "领取";
            RecieveButton.GetComponent<UIButton>().enabled = true;
            RecieveButton.GetComponent<BoxCollider>().enabled = true;
            AlreadyRec.SetActive(false);
            
            // Counts as claimed only when the record list reaches this 1-based ID and that entry
            // is true. The Count check runs first, so a short list is never indexed past its end.
            if (GuildDataManager.Instance.BossTotalDamagePrizeRecordList.Count >= data.ID && GuildDataManager.Instance.BossTotalDamagePrizeRecordList[data.ID - 1])
            {
                AlreadyRec.SetActive(true);
            }
            else
            {
                RecieveButton.SetActive(true);
            }

            // Runs last and overrides the claimed state: an unmet goal shows the button disabled,
            // with collider and UIButton off and the claimed marker hidden.
            if(!isAvailable)
            {
                RecieveButton.SetActive(true);
                RecieveButton.GetComponent<UISprite>().spriteName = "4.1_button_1_1";
                RecieveButton.GetComponent<UIButton>().normalSprite = "4.1_button_1_1";
                MMUIHelper.FindDeepChild(RecieveButton, "ButtonLabel").gameObject.GetComponent<UILabel>().text = "未达成";
                RecieveButton.GetComponent<BoxCollider>().enabled = false;
                RecieveButton.GetComponent<UIButton>().enabled = false;
                AlreadyRec.SetActive(false);
            }
            TitleLabel.GetComponent<UILabel>().text = "累计伤害达到: "+data.DamageValue.ToString();
            // The title is centred and moved up because the date label is hidden in this mode.
            TitleLabel.GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;
            TitleLabel.transform.localPosition = new Vector3(0f, 67f, 0f);
            DateLabel.gameObject.SetActive(false);
        }
	}
}
