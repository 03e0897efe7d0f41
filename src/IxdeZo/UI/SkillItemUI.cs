/*
 * Binds one row of the skill-choice popup. Awake finds the icon, rank icon, title, description and
 * choose button. SetSkillData stores the skill and the target slot id, rewires the button and
 * redraws the row. Pressing choose equips the skill into that slot through the current hero, shows
 * a confirmation and closes ChooseSkillPopup.
 */
using IxdeZo;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
		public class SkillItemUI : MonoBehaviour
		{
				#region component
				UISprite skillIcon;
				UILabel label_sTitle;
				UILabel label_des;
				GameObject btn_choose;
				GameObject SkillRankIcon;
				#endregion
				#region data
				SkillInfo thisSkillInfo;
				int slotId;
				#endregion
	
				#region override method

				// Use this for initialization
				void Awake ()
				{
						LoadContent ();	
				}
		
				void LoadContent ()
				{
						skillIcon = gameObject.FindDeepChild<UISprite> ("skillIcon");
						label_sTitle = gameObject.FindDeepChild<UILabel> ("label_sTitle");
						label_des = this.gameObject.FindDeepChild<UILabel> ("label_des");
						btn_choose = gameObject.FindDeepChild ("btn_choose").gameObject;
						SkillRankIcon = this.gameObject.FindDeepChild ("SkillRankIcon").gameObject;
				}
		
				#endregion
		
				public void SetSkillData (SkillInfo sInfo, int sId)
				{
						this.thisSkillInfo = sInfo;
						this.slotId = sId;	
						// onClick is assigned rather than added, so calling SetSkillData again on
						// the same row still leaves exactly one handler on the button.
						UIEventListener.Get (btn_choose).onClick = SelectThisSkill;
						RefreshUI ();
				}
		
				private void RefreshUI ()
				{
						skillIcon.spriteName = SkillUIUtil.GetSkillIconSprite (thisSkillInfo);
						SkillRankIcon.GetComponent<UISprite> ().spriteName = SkillUIUtil.GetSkillRankSprite (thisSkillInfo);
						label_sTitle.text = MMUIHelper.BuildString (thisSkillInfo.SkillName, "  Lv", thisSkillInfo.CurrentLevel);
						label_des.text = thisSkillInfo.SkillDesDisplay;
				}
		
				private void SelectThisSkill (GameObject button)
				{
						User.Me.CurHero.EquipSkill (this.slotId, thisSkillInfo);
						MessageHelper.ShowShortMessage ("技能更换成功！");
						FensaVel.UI.MMUIManager.Instance.CloseWindow ("ChooseSkillPopup");
				}
	
				/// <summary>
				/// Wraps a SkillInfo so the list can be fed to a loop scroll view as LoopItemData.
				/// </summary>
				public class SkillItemUIData : LoopItemData
				{
						public SkillInfo SkillData;
			
						public SkillItemUIData (SkillInfo sData)
						{
								this.SkillData = sData;
						}
				}
		}
}
