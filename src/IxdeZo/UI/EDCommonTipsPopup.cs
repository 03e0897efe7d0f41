/*
 * Shows a detail tip for one reward. The reward arrives either in the open hashtable or through
 * SetThisCommonReawrd, and RefreshUI fills the name, held-count and description labels and places
 * one icon clone under the rewarditem node. RefreshUI branches on the reward type: currency types
 * get fixed texts and the common prefab, while equip, item, fashion, genius, pet and jewel rewards
 * read their texts from the reward's own data and use a matching prefab. Held counts come from the
 * current hero or from a manager singleton. LoadContent must run before any refresh, because every
 * label and the icon parent are looked up there.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using System.Collections.Generic;
using IxdeZo.Data;

namespace IxdeZo.UI {
    public class EDCommonTipsPopup : MMUIBaseWindow {

		/// <summary>
		/// Prefab templates cloned by RefreshUI. The common prefab serves the currency types
		/// (diamond, gold, courage essence, guild gold, honour, melten), and each other prefab
		/// serves one reward family.
		/// </summary>
		[SerializeField] private GameObject common;
		[SerializeField] private GameObject item;
		[SerializeField] private GameObject equip;
		[SerializeField] private GameObject fashion;
		[SerializeField] private GameObject genius;
		[SerializeField] private GameObject pet;
        [SerializeField] private GameObject jewel;

		/// <summary>
		/// Parent node that holds the icon clone. It is emptied at the start of every refresh.
		/// </summary>
		private Transform rewarditem;
		private UILabel label_name,label_ownNum,label_describe;
		
		/// <summary>
		/// Reward being displayed. RefreshUI dereferences it, so it must be assigned before any
		/// refresh.
		/// </summary>
		private CommonRewardData thisCommonReward;

		/// <summary>
		/// Caches the icon parent and the three labels by deep child name. The other methods use
		/// these fields without looking them up again.
		/// </summary>
		public override void LoadContent () {
			rewarditem = MMUIHelper.FindDeepChild(gameObject,"rewarditem");
			label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject,"label_name");
			label_ownNum = MMUIHelper.FindDeepChild<UILabel>(gameObject,"label_ownNum");
			label_describe = MMUIHelper.FindDeepChild<UILabel>(gameObject,"label_describe");
		}

		/// <summary>
		/// Expects the reward under the hashtable key ThisReward as a CommonRewardData and displays
		/// it straight away.
		/// </summary>
		public override void OnWindowOpen(Hashtable hash,MMUIWindowInfo windowInfoData){
			base.OnWindowOpen(hash,windowInfoData);
			thisCommonReward = (CommonRewardData)hash["ThisReward"];
			SetThisCommonReawrd(thisCommonReward);
		}

		public override void OnInitialize () {
			base.OnInitialize();
		}

		/// <summary>
		/// Lets a caller switch to another reward while the window stays open. It replaces the
		/// stored reward and rebuilds the whole display.
		/// </summary>
		public void SetThisCommonReawrd(CommonRewardData reward){
			thisCommonReward = reward;
			RefreshUI ();
		}
		
		/// <summary>
		/// Each branch sets the three labels and clones one prefab. The clone's
		/// ActivityRewardItemUI draws the reward, and the clone's own name label is hidden because
		/// the popup shows the name itself. A reward type with no case leaves the labels with their
		/// previous text and the icon area empty.
		/// </summary>
		public void RefreshUI(){

			// Clearing first keeps a single icon under rewarditem when the popup is refreshed
			// several times.
			MMUIHelper.DestroyAllChildren (rewarditem);

			switch (thisCommonReward.RewardType) {

			case CommonRewardType.Equip:
				label_name.text = thisCommonReward.Equip.Name;
				// Equipment shows no held count; the label gets a single space.
				label_ownNum.text = MMUIHelper.BuildString(" ");
				label_describe.text = thisCommonReward.Equip.Description;
				GameObject geb = GameObject.Instantiate (equip) as GameObject;
				geb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (geb, "label_name").gameObject.SetActive (false);
				// Setting transform.parent keeps the world transform. Local scale and position are
				// therefore reset afterwards, so the clone sits at the parent's origin at unit
				// scale.
				geb.transform.parent = rewarditem;
				geb.transform.localScale = Vector3.one;
				geb.transform.localPosition = Vector3.zero;
				break;
			case CommonRewardType.Diamond:
				label_name.text = "元宝";
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",User.Me.CurHero.Diamond);
				label_describe.text = "非常珍贵的通用货币";
				GameObject cdb = GameObject.Instantiate (common) as GameObject;
				cdb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (cdb, "label_name").gameObject.SetActive (false);
				cdb.transform.parent = rewarditem;
				cdb.transform.localScale = Vector3.one;
				cdb.transform.localPosition = Vector3.zero;
				break;
			case CommonRewardType.Gold:
				label_name.text = "银币";
				// Gold is passed through GetSNDisplay as a float, instead of being printed
				// directly like the other counts.
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",MMUIHelper.GetSNDisplay((float)User.Me.CurHero.Gold));
				label_describe.text = "地下城世界的通用货币";
				GameObject gdb = GameObject.Instantiate (common) as GameObject;
				gdb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (gdb, "label_name").gameObject.SetActive (false);
				gdb.transform.parent = rewarditem;
				gdb.transform.localScale = Vector3.one;
				gdb.transform.localPosition = Vector3.zero;
				break;
			case CommonRewardType.CourageEssence:
				label_name.text = "勇气勋章";
				// This count comes from WorldBossManager rather than from the hero data.
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",Singleton<WorldBossManager>.Instance.MyCourageEssenceNumber.ToString());
				label_describe.text = "挑战世界的勇气，小雨给的";
				GameObject ceb = GameObject.Instantiate (common) as GameObject;
				ceb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (ceb, "label_name").gameObject.SetActive (false);
				ceb.transform.parent = rewarditem;
				ceb.transform.localScale = Vector3.one;
				ceb.transform.localPosition = Vector3.zero;
				break;
			case CommonRewardType.GuildGold:
				label_name.text = "帮贡";
				// This count comes from GuildDataManager rather than from the hero data.
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",Singleton<GuildDataManager>.Instance.MyGuildGoldNumber.ToString());
				label_describe.text = "可以在帮会商店中购买物品";
				GameObject ggb = GameObject.Instantiate (common) as GameObject;
				ggb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (ggb, "label_name").gameObject.SetActive (false);
				ggb.transform.parent = rewarditem;
				ggb.transform.localScale = Vector3.one;
				ggb.transform.localPosition = Vector3.zero;
				break;
			case CommonRewardType.Honour:
				label_name.text = "荣誉";
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",User.Me.CurHero.CurrentHonour);
				label_describe.text = "只有真正的勇者才能拥有";
                GameObject hb = GameObject.Instantiate (common) as GameObject;
				hb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (hb, "label_name").gameObject.SetActive (false);
				hb.transform.parent = rewarditem;
				hb.transform.localScale = Vector3.one;
				hb.transform.localPosition = Vector3.zero;
				break;
			case CommonRewardType.Melten:
				label_name.text = "锻造点";
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",User.Me.CurHero.MeltValue);
				label_describe.text = "用来打造装备的能量";
				GameObject eb = GameObject.Instantiate (common) as GameObject;
				eb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (eb, "label_name").gameObject.SetActive (false);
				eb.transform.parent = rewarditem;
				eb.transform.localScale = Vector3.one;
				eb.transform.localPosition = Vector3.zero;
				break;
				
			case CommonRewardType.Genius:
				label_name.text = thisCommonReward.Genius.Name;
				// A genius reward always shows a fixed held count of 1.
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",1);
				// Called before GeniusDisplayDes is read, so the description reflects whatever
				// this call changes on the genius data.
				thisCommonReward.Genius.AddCurrentLevelForShow();
				label_describe.text = thisCommonReward.Genius.GeniusDisplayDes;
				GameObject gebb = GameObject.Instantiate (genius) as GameObject;
				gebb.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (gebb, "label_name").gameObject.SetActive (false);
				gebb.transform.parent = rewarditem;
				gebb.transform.localScale = Vector3.one;
				gebb.transform.localPosition = Vector3.zero;
				break;
				
			case CommonRewardType.GeniusFrag:
				label_name.text = thisCommonReward.Genius.Name;
				// The fragment count is looked up in the hero's GeniusFragList by the genius Id.
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",User.Me.CurHero.GeniusFragList[thisCommonReward.Genius.Id]);
				label_describe.text = thisCommonReward.Genius.CommonDescribe;
				GameObject geba = GameObject.Instantiate (genius) as GameObject;
				geba.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (geba, "label_name").gameObject.SetActive (false);
				geba.transform.parent = rewarditem;
				geba.transform.localScale = Vector3.one;
				geba.transform.localPosition = Vector3.zero;
				break;
				
			case CommonRewardType.Item:
				label_name.text = thisCommonReward.Item.Name;
				// ItemInfoList is indexed by the item object itself, not by an id.
				label_ownNum.text = MMUIHelper.BuildString("持有数量:  ",User.Me.CurHero.ItemInfoList[thisCommonReward.Item]);
				label_describe.text = thisCommonReward.Item.Description;
				GameObject gg = GameObject.Instantiate (item) as GameObject;
				gg.GetComponent<ActivityRewardItemUI> ().SetReward (thisCommonReward);
				MMUIHelper.FindDeepChild (gg, "label_name").gameObject.SetActive (false);
				gg.transform.parent = rewarditem;
				gg.transform.localScale = Vector3.one;
				gg.transform.localPosition = Vector3.zero;
				break;	
			case CommonRewardType.Fashion:
				label_name.text = thisCommonReward.fashion.FaName;
				// For fashion, the count label is reused to list stat bonuses. Each entry becomes
				// attribute text, a plus sign and the value as a whole percent, so 0.15 becomes
				// 15%. Entries are appended with no separator.
				string str = string.Empty;
				foreach(KeyValuePair<SLAttri,float> kvp in thisCommonReward.fashion.BonusDic){
					str += MMUIHelper.BuildString(AttributeUIUtil.GetSLAttriString (kvp.Key),"+",string.Format ("{0:0%}",kvp.Value));
				}
				label_ownNum.text = str;
				label_describe.text = thisCommonReward.fashion.Des;
				GameObject gfa = GameObject.Instantiate(fashion) as GameObject;
				gfa.GetComponent<ActivityRewardItemUI>().SetReward(thisCommonReward);
				MMUIHelper.FindDeepChild (gfa, "label_name").gameObject.SetActive (false);
				gfa.transform.parent = rewarditem;
				gfa.transform.localScale = Vector3.one;
				gfa.transform.localPosition = Vector3.zero;
				break;	
			case CommonRewardType.FashionReward:
				// Only a reward id is carried here, so the fashion data is resolved through
				// FashionManager. Its bonuses are then formatted the same way as in the Fashion
				// case.
				FashionInfo faInfo = Singleton<FashionManager>.Instance.GetFashionByRewardId(thisCommonReward.FashionReward.RewardId);
				label_name.text = faInfo.FaName;
				string fastr = string.Empty;
				foreach(KeyValuePair<SLAttri,float> kvp in faInfo.BonusDic){
					fastr += MMUIHelper.BuildString(AttributeUIUtil.GetSLAttriString (kvp.Key),"+",string.Format ("{0:0%}",kvp.Value));
				}
				label_ownNum.text = fastr;
				label_describe.text = faInfo.Des;
				GameObject fg = GameObject.Instantiate(fashion) as GameObject;
				fg.GetComponent<ActivityRewardItemUI>().SetReward(thisCommonReward);
				MMUIHelper.FindDeepChild (fg, "label_name").gameObject.SetActive (false);
				fg.transform.parent = rewarditem;
				fg.transform.localScale = Vector3.one;
				fg.transform.localPosition = Vector3.zero;
				break;
			// Pet and PetFrag share one branch. Both show the fragment count that PetManager
			// reports for the pet's PetID.
			case CommonRewardType.Pet:
			case CommonRewardType.PetFrag:
				label_name.text = thisCommonReward.pet.PetName;
				label_ownNum.text = MMUIHelper.BuildString("碎片数量:  ",Singleton<PetManager>.Instance.GetPetFragNum(thisCommonReward.pet.PetID));
				label_describe.text = thisCommonReward.pet.PetDescribe;
				GameObject pg = GameObject.Instantiate(pet) as GameObject;
				pg.GetComponent<ActivityRewardItemUI>().SetReward(thisCommonReward);
				MMUIHelper.FindDeepChild (pg, "label_name").gameObject.SetActive (false);
				pg.transform.parent = rewarditem;
				pg.transform.localScale = Vector3.one;
				pg.transform.localPosition = Vector3.zero;
				break;		
                //符文
            case CommonRewardType.Jewel:
                label_name.text = thisCommonReward.jewel.Name;
                // The count comes from JewelManager's JewelsBag, indexed by the jewel Id.
                label_ownNum.text = MMUIHelper.BuildString("持有数量:  ", Singleton<JewelManager>.Instance.JewelsBag[thisCommonReward.jewel.Id]);
                label_describe.text = thisCommonReward.jewel.ShowDescribe;
                GameObject rfa = GameObject.Instantiate(jewel) as GameObject;
                rfa.GetComponent<ActivityRewardItemUI>().SetReward(thisCommonReward);
                MMUIHelper.FindDeepChild(rfa, "label_name").gameObject.SetActive(false);
                rfa.transform.parent = rewarditem;
                rfa.transform.localScale = Vector3.one;
                rfa.transform.localPosition = Vector3.zero;
                break;
			}
 		}
    }
}
