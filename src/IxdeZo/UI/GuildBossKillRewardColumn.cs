/*
 * Shows one guild boss's kill reward row. InitializeMailColumn sets the boss icon, builds up to
 * three rewards from the boss data and spawns an icon for each reward under ItemBar. It then sets
 * the claim button from the saved claim list and the isAvailable flag. Awake must have found the
 * child widgets first, because initialization uses them. Clicking the button grants the stored
 * rewards, marks this boss's slot in GuildDataManager's BossKillPrizeRecordList, saves that list
 * and casts "refreshGuildLoot" on the "Data" channel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class GuildBossKillRewardColumn : MonoBehaviour
    {
        public GameObject MailItemC;
        public GameObject MailItemE;
        public GameObject MailItemG;
        public GameObject MailItemI;
        public GameObject MailItemP;
        public GameObject MailItemJ;
        GameObject TitleLabel;
        GameObject AlreadyRec;
        GameObject RecieveButton;
        GameObject ItemBar;
        UISprite bossIcon;
        /// <summary>
        /// Set by InitializeMailColumn. The click handler reads its LevelID, so the column must be
        /// initialized before the button is used.
        /// </summary>
        GuildBossData thisBossData;

        MailData thisMailData = new MailData();
        /// <summary>
        /// Icons made by the last InitializeMailColumn call, which the next call destroys before it
        /// builds new ones.
        /// </summary>
        List<GameObject> MailItemObjectList = new List<GameObject>();
        /// <summary>
        /// The rewards shown in this row. The click handler grants exactly this list, and it is
        /// replaced on every initialization.
        /// </summary>
        List<CommonRewardData> guildBossRewardDataList = new List<CommonRewardData>();

        /// <summary>
        /// Adds EventHandler as a listener for the given message type. OnDestroy removes only the
        /// "Data" listener that Awake registers.
        /// </summary>
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Callback for messages cast on the registered channel. Its body takes no action for any
        /// key.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
        }

        /// <summary>
        /// Finds the child widgets by name anywhere in the hierarchy. InitializeMailColumn relies
        /// on these fields, so Awake must have run before it is called.
        /// </summary>
        void Awake()
        {
            TitleLabel = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "TitleLabel").gameObject;
            AlreadyRec = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "AlreadyRec").gameObject;
            bossIcon = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "icon").gameObject
                .GetComponent<UISprite>();
            RecieveButton = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "RecieveButton").gameObject;
            ItemBar = FensaVel.UI.MMUIHelper.FindDeepChild(gameObject, "ItemBar").gameObject;

            Register("Data");
            UIEventListener.Get(RecieveButton).onClick = OnRecieveButtonClick;
        }

        void OnDestroy()
        {
            // Matches Register("Data") in Awake, so a destroyed column no longer receives
            // messages.
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        /// <summary>
        /// Shows the popup, adds the rewards and logs the change for guildBossRewardDataList. It
        /// then records the claim and saves before it broadcasts, so listeners that refresh on
        /// "refreshGuildLoot" read the updated record. When the boss is not available,
        /// InitializeMailColumn disables the button's collider, which keeps clicks from reaching
        /// here.
        /// </summary>
        void OnRecieveButtonClick(GameObject button)
        {
            RewardHelper.ShowCommonRewardPopup(guildBossRewardDataList, 0f, 0f);
            RewardHelper.GetReward(guildBossRewardDataList, RewardSourceType.Guild);
            RewardHelper.RewardFigureOut("领取奖励", guildBossRewardDataList, IxviVexDataLog.ChangeType.GuildBossKill);
            // LevelID is 1-based, so boss 3 marks slot 2. The record list is extended with
            // unclaimed slots first when it does not yet cover this level.
            while (Singleton<GuildDataManager>.Instance.BossKillPrizeRecordList.Count < thisBossData.LevelID)
            {
                Singleton<GuildDataManager>.Instance.BossKillPrizeRecordList.Add(false);
            }
            // After the loop, Count is at least LevelID, so this index is valid for any LevelID of
            // 1 or more. A LevelID of 0 would index -1 and throw.
            Singleton<GuildDataManager>.Instance.BossKillPrizeRecordList
                [thisBossData.LevelID - 1] = true;
            Singleton<GuildDataManager>.Instance.SaveGuildBossRewardData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "refreshGuildLoot");

        }

        /// <summary>
        /// Rebuilds the row for thisData. A column can be initialized again with another boss, so
        /// every visual state is reset here rather than in Awake.
        /// </summary>
        public void InitializeMailColumn(GuildBossData thisData, bool isAvailable)
        {
            thisBossData = thisData;

            // Fixed level-to-sprite table for levels 1 to 12. Any other LevelID leaves the sprite
            // the icon already had.
            switch (thisData.LevelID)
            {
                case 1:
                    bossIcon.spriteName = "BOSSH_1_1";
                    break;
                case 2:
                    bossIcon.spriteName = "BOSSH_1_2";
                    break;
                case 3:
                    bossIcon.spriteName = "BOSSH_1_3";
                    break;
                case 4:
                    bossIcon.spriteName = "BOSSH_3_1";
                    break;
                case 5:
                    bossIcon.spriteName = "BOSSH_3_2";
                    break;
                case 6:
                    bossIcon.spriteName = "BOSSH_3_3";
                    break;
                case 7:
                    bossIcon.spriteName = "BOSSH_4_1";
                    break;
                case 8:
                    bossIcon.spriteName = "BOSSH_4_2";
                    break;
                case 9:
                    bossIcon.spriteName = "BOSSH_4_3";
                    break;
                case 10:
                    bossIcon.spriteName = "BOSSH_2_1";
                    break;
                case 11:
                    bossIcon.spriteName = "BOSSH_2_2";
                    break;
                case 12:
                    bossIcon.spriteName = "BOSSH_2_3";
                    break;
            }

            // Removes the icons from a previous call so they do not pile up under ItemBar.
            for (int i = 0; i < MailItemObjectList.Count; i++)
            {
                Destroy(MailItemObjectList[i]);
            }
            // 构建奖励列表
            List<CommonRewardData> rewardList = new List<CommonRewardData>();
            // A prize slot with value 0 is empty and is skipped. PrizeType holds a
            // CommonRewardType member name, and Enum.Parse throws ArgumentException for any name
            // that is not one.
            if (thisData.PrizeValue1 != 0)
            {
                CommonRewardData crd = new CommonRewardData(
                    (CommonRewardType)System.Enum.Parse(typeof(CommonRewardType),
                    thisData.PrizeType1), thisData.PrizeID1, thisData.PrizeValue1);
                rewardList.Add(crd);
            }
            if (thisData.PrizeValue2 != 0)
            {
                CommonRewardData crd = new CommonRewardData(
                    (CommonRewardType)System.Enum.Parse(typeof(CommonRewardType),
                    thisData.PrizeType2), thisData.PrizeID2, thisData.PrizeValue2);
                rewardList.Add(crd);
            }
            if (thisData.PrizeValue3 != 0)
            {
                CommonRewardData crd = new CommonRewardData(
                    (CommonRewardType)System.Enum.Parse(typeof(CommonRewardType),
                    thisData.PrizeType3), thisData.PrizeID3, thisData.PrizeValue3);
                rewardList.Add(crd);
            }
            // Kept for the click handler. List order sets icon positions, so if only slots 2 and 3
            // are filled they take indices 0 and 1.
            guildBossRewardDataList = rewardList;
            for (int i = 0; i < rewardList.Count; i++)
            {
                CommonRewardType type = rewardList[i].RewardType;
                // A reward type that matches no branch gets no icon, but it stays in
                // guildBossRewardDataList and is still granted on click.
                if (type == CommonRewardType.Gold || type == CommonRewardType.Diamond
                    || type == CommonRewardType.Melten || type == CommonRewardType.Honour
                    || type == CommonRewardType.GuildGold)
                {
                    GameObject go = GameObject.Instantiate(MailItemC) as GameObject;
                    go.transform.parent = ItemBar.transform;
                    // Icons sit in a row 96 units apart, starting at x = -90: index 0 at -90,
                    // index 1 at 6, index 2 at 102.
                    go.transform.localPosition = new Vector3(-90 + 96 * i, -9, 0);
                    // Setting parent keeps the world transform, so the scale is reset to 1 in
                    // local space under ItemBar.
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI muiu = go.GetComponent<MailItemUI>();
                    muiu.InitialMailItem(rewardList[i]);
                    MailItemObjectList.Add(go);
                }
                else if (type == CommonRewardType.Genius || type == CommonRewardType.GeniusFrag)
                {
                    GameObject go = GameObject.Instantiate(MailItemG) as GameObject;
                    go.transform.parent = ItemBar.transform;
                    go.transform.localPosition = new Vector3(-90 + 96 * i, -9, 0);
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI muiu = go.GetComponent<MailItemUI>();
                    muiu.InitialMailItem(rewardList[i]);
                    MailItemObjectList.Add(go);
                }
                else if (type == CommonRewardType.Equip || type == CommonRewardType.Fashion
                    || type == CommonRewardType.FashionReward)
                {
                    GameObject go = GameObject.Instantiate(MailItemE) as GameObject;
                    go.transform.parent = ItemBar.transform;
                    go.transform.localPosition = new Vector3(-90 + 96 * i, -9, 0);
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI muiu = go.GetComponent<MailItemUI>();
                    muiu.InitialMailItem(rewardList[i]);
                    MailItemObjectList.Add(go);
                }
                else if (type == CommonRewardType.Item)
                {
                    GameObject go = GameObject.Instantiate(MailItemI) as GameObject;
                    go.transform.parent = ItemBar.transform;
                    go.transform.localPosition = new Vector3(-90 + 96 * i, -9, 0);
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI muiu = go.GetComponent<MailItemUI>();
                    muiu.InitialMailItem(rewardList[i]);
                    MailItemObjectList.Add(go);
                }
                else if (type == CommonRewardType.Pet || type == CommonRewardType.PetFrag)
                {
                    GameObject go = GameObject.Instantiate(MailItemP) as GameObject;
                    go.transform.parent = ItemBar.transform;
                    go.transform.localPosition = new Vector3(-90 + 96 * i, -9, 0);
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI muiu = go.GetComponent<MailItemUI>();
                    muiu.InitialMailItem(rewardList[i]);
                    MailItemObjectList.Add(go);
                }
                else if (type == CommonRewardType.Jewel)
                {
                    GameObject go = GameObject.Instantiate(MailItemJ) as GameObject;
                    go.transform.parent = ItemBar.transform;
                    go.transform.localPosition = new Vector3(-90 + 96 * i, -9, 0);
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    MailItemUI muiu = go.GetComponent<MailItemUI>();
                    muiu.InitialMailItem(rewardList[i]);
                    MailItemObjectList.Add(go);
                }
            }
            // Starts from the hidden, enabled default so that state left by an earlier boss does
            // not carry over.
            RecieveButton.SetActive(false);
            // 重置button状态
            RecieveButton.GetComponent<UISprite>().spriteName = "4.1_button_1_2";
            RecieveButton.GetComponent<UIButton>().normalSprite = "4.1_button_1_2";
            FensaVel.UI.MMUIHelper.FindDeepChild(RecieveButton, "ButtonLabel").gameObject
                .GetComponent<UILabel>().text = "领取";
            RecieveButton.GetComponent<UIButton>().enabled = true;
            RecieveButton.GetComponent<BoxCollider>().enabled = true;
            AlreadyRec.SetActive(false);
            // A record list shorter than LevelID counts as unclaimed, and the Count check keeps
            // the index in range. A claimed boss shows AlreadyRec, and an unclaimed one shows the
            // active button.
            if (Singleton<GuildDataManager>.Instance.BossKillPrizeRecordList.Count >= thisData.LevelID
                && Singleton<GuildDataManager>.Instance.BossKillPrizeRecordList[thisData.LevelID - 1])
            {
                AlreadyRec.SetActive(true);
            }
            else
            {
                RecieveButton.SetActive(true);
            }
            // Not being available overrides both cases. The button is shown with the other sprite
            // and label and cannot be clicked, and AlreadyRec is hidden even for a claimed boss.
            if (!isAvailable)
            {
                RecieveButton.SetActive(true);
                RecieveButton.GetComponent<UISprite>().spriteName = "4.1_button_1_1";
                RecieveButton.GetComponent<UIButton>().normalSprite = "4.1_button_1_1";
                FensaVel.UI.MMUIHelper.FindDeepChild(RecieveButton, "ButtonLabel").gameObject
                    .GetComponent<UILabel>().text = "未达成";
                RecieveButton.GetComponent<BoxCollider>().enabled = false;
                RecieveButton.GetComponent<UIButton>().enabled = false;
                AlreadyRec.SetActive(false);
            }

            // List.Find returns null when no monster has this BOSSID, and GetCopy would then throw
            // NullReferenceException.
            MonsterInfo mInfo = Singleton<MonsterManager>.Instance.MonsterList.Find(
                m => m.ID == thisData.BOSSID).GetCopy();

            TitleLabel.GetComponent<UILabel>().text = "消灭" + mInfo.Name;
        }
    }
}
