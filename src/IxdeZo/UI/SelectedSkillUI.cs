/*
 * Drives one equipped-skill slot on the skill window. The slot shows either a locked page, or an
 * unlocked page with an empty picker button or the equipped skill's level, description, next
 * upgrade cost and a "new" badge. Awake finds the child objects by name, wires the icon, empty and
 * upgrade buttons, and subscribes to NewLogicManager, so LoadContent must run before any other
 * member uses the fields. The owning window then calls SetSkillInfo or SetLocked. Upgrading checks
 * current honour against SkillLevelUpDic and the hero-level cap before calling LevelUp. Tapping
 * the icon or the empty button opens ChooseSkillPopup with this slot's id, unless the equipped
 * skill is still on cooldown.
 */
using UnityEngine;
using System.Linq;
using FensaVel.UI;
using System;
using IxdeZo.Data;
using IxdeZo.Skill;

namespace IxdeZo.UI
{
		public class SelectedSkillUI : MonoBehaviour
		{
				#region component
				GameObject page_locked;
		
				GameObject page_unlocked;
				GameObject page_empty;
				GameObject page_equiped;
		
				GameObject btn_skill;
				GameObject btn_empty;
				UILabel label_sTitle;
				UILabel label_des;
				GameObject btn_upgrade;
		
				UILabel label_honour;
		
				GameObject SkillRankIcon;
				GameObject haveNew;
				#endregion
		
				#region data
				SkillInfo thisSkillInfo;
		
				/// <summary>
				/// Set per slot in the Inspector; it is the only value that tells ChooseSkillPopup
				/// which slot to fill.
				/// </summary>
				[SerializeField]
				int slotId;
				#endregion
		
				#region override method
		
				// Use this for initialization
				void Awake ()
				{
						LoadContent ();
			
						UIEventListener.Get (btn_skill).onClick = ChooseSkill;
						UIEventListener.Get (btn_upgrade).onClick = UpgradeSkill;
						UIEventListener.Get (btn_empty).onClick = ChooseSkill;
						Singleton<NewLogicManager>.Instance.NewLogicEvent += new NewLogicManager.NewLogicEventHandler (HandleNewLogicChange);
				}
		
				void OnDestroy ()
				{
						// Removing a newly built delegate works because delegates for the same
						// method on the same instance compare equal, so the singleton stops
						// calling into this slot once it is destroyed.
						Singleton<NewLogicManager>.Instance.NewLogicEvent -= new NewLogicManager.NewLogicEventHandler (HandleNewLogicChange);
				}
		
				public void HandleNewLogicChange (string key)
		{
			if (key == "NewSkillLogicDataChange") {
				
				RefreshNewLogic ();
			} 
			
		}
		
		private void RefreshNewLogic ()
		{
			haveNew.SetActive (false);
						// The badge shows only when the manager flags new skills and this slot's
						// own skill is in SkillToLevelUp. It is cleared first so a stale badge
						// does not linger, and an empty slot never shows one.
						if (Singleton<NewLogicManager>.Instance.HaveNewSkill && thisSkillInfo != null && Singleton<NewLogicManager>.Instance.SkillToLevelUp.Contains (thisSkillInfo)) {
								haveNew.SetActive (true);
						}
		}
		
				void LoadContent ()
				{
						//locked and unlocked pages
						page_locked = this.gameObject.FindDeepChild ("locked").gameObject;
						
						page_unlocked = this.gameObject.FindDeepChild ("unlocked").gameObject;
						page_empty = page_unlocked.FindDeepChild ("empty").gameObject;
						page_equiped = page_unlocked.FindDeepChild ("equiped").gameObject;
						
						btn_skill = page_equiped.FindDeepChild ("skillIcon").gameObject;
						label_sTitle = page_equiped.FindDeepChild<UILabel> ("label_sTitle");
						label_des = page_equiped.FindDeepChild<UILabel> ("label_des");
						btn_upgrade = page_equiped.FindDeepChild ("btn_upgrade").gameObject;
						
						label_honour = page_equiped.FindDeepChild<UILabel> ("label_honour");
						
						btn_empty = page_empty.FindDeepChild ("btn_selectSkill").gameObject;
			
						haveNew = btn_skill.FindDeepChild ("haveNew").gameObject;
					
						SkillRankIcon = this.gameObject.FindDeepChild ("SkillRankIcon").gameObject;
				}
		
				#endregion
		
				#region interface
		
		
				public void SetSkillInfo (SkillInfo sInfo)
				{
						this.thisSkillInfo = sInfo;
						page_locked.SetActive (false);
						page_unlocked.SetActive (true);
						// A null skill means an unlocked but empty slot: the picker button shows
						// and RefreshUI is skipped, since RefreshUI dereferences the skill.
						if (sInfo == null) {
								page_empty.SetActive (true);
								page_equiped.SetActive (false);
								haveNew.SetActive (false);
						} else {
								page_empty.SetActive (false);
								page_equiped.SetActive (true);
								RefreshUI ();
								RefreshNewLogic ();
						}
				}
				
				public void SetLocked ()
				{
						page_locked.SetActive (true);
						page_unlocked.SetActive (false);
			
				}
		
				private void RefreshUI ()
				{
						btn_skill.GetComponent<UISprite> ().spriteName = SkillUIUtil.GetSkillIconSprite (thisSkillInfo);
						btn_skill.GetComponent<UIButton> ().normalSprite = SkillUIUtil.GetSkillIconSprite (thisSkillInfo);
						SkillRankIcon.GetComponent<UISprite> ().spriteName = SkillUIUtil.GetSkillRankSprite (thisSkillInfo);
			
			
						label_sTitle.text = MMUIHelper.BuildString (thisSkillInfo.SkillName, "  Lv", thisSkillInfo.CurrentLevel);
						label_des.text = thisSkillInfo.SkillDesDisplay;
						
						// Shows the honour cost of the next level, looked up by the current level;
						// a skill at level 2 shows SkillLevelUpDic[2]. UpgradeSkill compares
						// against the same entry.
						label_honour.text = Singleton<CommonData>.Instance.SkillLevelUpDic [(int)thisSkillInfo.CurrentLevel].ToString ();
				}
		
				#endregion

		
				void UpgradeSkill (GameObject button)
				{
			if (User.Me.CurHero.CurrentHonour >= Singleton<CommonData>.Instance.SkillLevelUpDic[(int)thisSkillInfo.CurrentLevel])
			{
				if (thisSkillInfo.IsOverHeroLevel)
				{
					MessageHelper.ShowShortMessage(new string[]
					{
						"技能等级不能超过人物等级"
					});
					return;
				}
				thisSkillInfo.LevelUp();
				RefreshUI();
				return;
			}
			else
			{
						MessageHelper.ShowShortMessage(new string[]
						{
								Localization.Get("notEnoughHonour")
						});
				
			}
			
		}
		
		private void ChooseSkill (GameObject button)
		{
				RoleSkillData rData = this.thisSkillInfo == null ? null : RoleDataManager.Me.Skills.Find (rsData => rsData.SkillBaseData.SkillID == this.thisSkillInfo.Id);
				// Empty slots skip the lookup and go straight to the picker; an equipped skill
				// with cooldown left blocks swapping.
				if (rData != null && rData.SkillCDRemain > 0) {
						MessageHelper.ShowShortMessage ("技能正在冷却，暂时无法更换!");
						return;
				}
				MMUIManager.Instance.OpenWindow ("ChooseSkillPopup", MMUIHelper.Hash ("SlotId", this.slotId));
		}
}
}
