/*
 * Binds one row of the unlock-skill popup: icon, rank icon, name, description, an unlock
 * requirement line, a lock mask, a "new" badge and an arrow pointing to the next row. SetSkillInfo
 * stores the skill, redraws the row, rewires the unlock button and hides the arrow on the last
 * row. Pressing unlock does nothing unless CanUnlock holds. Otherwise it calls Unlock on the
 * object returned by GetCopy and passes that object to the hero's GainSkill.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
		public class UnlockSkillItemUI : MonoBehaviour
		{
				#region component
				UISprite skillIcon;
				UILabel label_honourLevel;
				GameObject sprite_honour;
				UILabel label_name;
				UILabel label_des;
				GameObject btn_unlock;
		
				GameObject bottomSprite;
				GameObject mask_lockedSkill;
		
				UISprite SkillRankIcon;
				GameObject haveNew;
				#endregion
		
				#region data
				SkillInfo thisSkillInfo;
				#endregion
		
				#region override method
		
				// Use this for initialization
				void Awake ()
				{
						LoadContent ();
				}
		
				void Start ()
				{
				}
		
				// Update is called once per frame
				void Update ()
				{
			
				}
		
				void LoadContent ()
				{
						skillIcon = gameObject.FindDeepChild<UISprite> ("skillIcon");
						SkillRankIcon = gameObject.FindDeepChild<UISprite> ("SkillRankIcon");
						label_honourLevel = gameObject.FindDeepChild<UILabel> ("label_title");
						sprite_honour = gameObject.FindDeepChild ("sprite_honour").gameObject;
			
						label_name = gameObject.FindDeepChild<UILabel> ("label_sName");
						label_des = gameObject.FindDeepChild<UILabel> ("label_des");
						btn_unlock = gameObject.FindDeepChild ("btn_unlock").gameObject;
						bottomSprite = gameObject.FindDeepChild ("bottomArrow").gameObject;
						mask_lockedSkill = gameObject.FindDeepChild ("mask_locked").gameObject;
						haveNew = skillIcon.gameObject.FindDeepChild ("haveNew").gameObject;
				}
		
				#endregion
		
				public void SetSkillInfo (SkillInfo sInfo, bool isLast)
				{
						this.thisSkillInfo = sInfo;
						RefreshUI ();
						UIEventListener.Get (btn_unlock).onClick = delegate(GameObject a) {
								if (!this.thisSkillInfo.CanUnlock)
										return;
								SkillInfo copy = this.thisSkillInfo.GetCopy ();
								copy.Unlock ();
								User.Me.CurHero.GainSkill (copy);
						};
			
						if (isLast) {
								bottomSprite.SetActive (false);
						} else {
								bottomSprite.SetActive (true);
						}
				}
				
				private void RefreshUI ()
		{
			skillIcon.spriteName = SkillUIUtil.GetSkillIconSprite (thisSkillInfo);
						SkillRankIcon.spriteName = SkillUIUtil.GetSkillRankSprite (thisSkillInfo);
			// There are three requirement layouts. The first is upgrade level only, with no honour
			// cost and the honour icon hidden. The second is honour progress plus upgrade level.
			// The third, honour progress alone, covers every other combination, including both
			// values being zero.
			if(thisSkillInfo.UnlockHonourNum==0 && thisSkillInfo.NeedUpgradeLevel>0)
			{
				sprite_honour.SetActive(false);
				// NeedUpgradeLevel is split into its remainder and half. A value of 3 gives
				// _prestige 1 and _rebirth 1, so the first wording shows 2; a value of 4 gives 0
				// and 2, so the second wording shows 2.
				int _prestige=thisSkillInfo.NeedUpgradeLevel%2;
				int _rebirth=thisSkillInfo.NeedUpgradeLevel/2;
				if(_prestige>0)
					label_honourLevel.text="解锁条件： 需要转职"+(_prestige+_rebirth);
				else
					label_honourLevel.text="解锁条件： 需要转生"+_rebirth;
			}else if(thisSkillInfo.UnlockHonourNum>0 && thisSkillInfo.NeedUpgradeLevel>0)
			{
				sprite_honour.SetActive(true);
				// Progress reads total honour over the required amount; 120 total against 300
				// shows (120/300). The upgrade requirement is then appended using the same split
				// as above.
				label_honourLevel.text=Localization.Get("honourLevel")+"("+User.Me.CurHero.TotalHonour+"/"+thisSkillInfo.UnlockHonourNum+")";
							//rebirth
							int _prestige = thisSkillInfo.NeedUpgradeLevel % 2;
							int _rebirth = thisSkillInfo.NeedUpgradeLevel / 2;
							if (_prestige > 0) {
								label_honourLevel.text += " 、转职" + (_prestige + _rebirth);
							} else {
								label_honourLevel.text += " 、转生" + _rebirth;
							}

			} else {
				sprite_honour.SetActive(true);
                label_honourLevel.text = MMUIHelper.BuildString(Localization.Get("honourLevel"),
				            "Lv1 (",User.Me.CurHero.TotalHonour, "/", thisSkillInfo.UnlockHonourNum, ")");
			}
			label_name.text = thisSkillInfo.SkillName;
			label_des.text = thisSkillInfo.SkillDesDisplay;
			// Unlockable rows lose the mask and gain the badge; all other rows are masked and show
			// no badge.
			if(thisSkillInfo.CanUnlock)
			{
				mask_lockedSkill.SetActive(false);
				haveNew.SetActive(true);
			} else {
				mask_lockedSkill.SetActive(true);
				haveNew.SetActive(false);
			}
}

		public class UnlockSkillData : LoopItemData
		{
            public SkillInfo SkillData;
			public bool IsLast;

			public UnlockSkillData (SkillInfo sInfo)
			{
				this.SkillData = sInfo;
			}
		}
}
}
