/*
 * Runs the skill window: three SelectedSkillUI slots, the hero's current honour, and buttons for
 * going back, unlocking skills and getting honour. LoadContent finds the children by name, and
 * OnInitialize wires the buttons and subscribes to NewLogicManager. InitEventListener and
 * RemoveEventListener attach and detach EventHandler on the "Data" message channel. Each time the
 * window opens it refills the slots from the current hero, redraws honour and updates the badge on
 * the unlock button. Later "Data" messages refresh only the affected part.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo;
using IxdeZo.Data;

namespace IxdeZo.UI
{
		public class SkillWindowUI : MMUIBaseWindow
		{
				#region component
				GameObject btn_back;
				GameObject btn_unlockSkill;
				
				SelectedSkillUI selectedSkill1;
				SelectedSkillUI selectedSkill2;
				SelectedSkillUI selectedSkill3;
				
				UILabel label_curHonour;
				GameObject btn_addHonour;
				GameObject haveNew;
				#endregion
				
				public void HandleNewLogicChange (string key)
				{
						if (key == "NewSkillLogicDataChange") {
				
								RefreshNewLogic ();
						}
			
				}
		
				private void RefreshNewLogic ()
		{
			haveNew.SetActive (false);
			// The badge needs both the manager's new-skill flag and a non-empty SkillToUnlock. It
			// is hidden first so it clears as soon as either condition stops holding.
			if (Singleton<NewLogicManager>.Instance.HaveNewSkill && Singleton<NewLogicManager>.Instance.SkillToUnlock.Count > 0) {
				haveNew.SetActive (true);
			}
		}
		
				#region implemented abstract members of MMUIBaseWindow

				public override void LoadContent ()
				{
						base.LoadContent ();
						GameObject bottomPanel = this.gameObject.FindDeepChild ("bottomBtn").gameObject;
						btn_back = bottomPanel.FindDeepChild ("btn_back").gameObject;
						btn_unlockSkill = bottomPanel.FindDeepChild ("btn_unlock").gameObject;
						
						GameObject skillPanel = this.gameObject.FindDeepChild ("skillPanel").gameObject;
						selectedSkill1 = skillPanel.FindDeepChild<SelectedSkillUI> ("skill1");
						selectedSkill2 = skillPanel.FindDeepChild<SelectedSkillUI> ("skill2");
						selectedSkill3 = skillPanel.FindDeepChild<SelectedSkillUI> ("skill3");
						
						GameObject bottomPart = this.gameObject.FindDeepChild ("honourBg").gameObject;
            
                        label_curHonour = bottomPart.FindDeepChild<UILabel> ("label_honour");
						btn_addHonour = bottomPart.FindDeepChild ("btn_honour").gameObject;
						haveNew = btn_unlockSkill.FindDeepChild ("haveNew").gameObject;
				}
				
				public override void OnInitialize ()
				{
						base.OnInitialize ();
						Singleton<NewLogicManager>.Instance.NewLogicEvent += new NewLogicManager.NewLogicEventHandler (HandleNewLogicChange);
						//back
						UIEventListener.Get (btn_back).onClick = delegate(GameObject o) {
								FensaVel.UI.MMUIManager.Instance.CloseWindow ("SkillWindow");
								FensaVel.UI.MMUIManager.Instance.OpenWindow ("HeroDetailWindow");
						};
						//unlock skill
						UIEventListener.Get (btn_unlockSkill).onClick = delegate(GameObject o) {
								FensaVel.UI.MMUIManager.Instance.OpenWindow ("UnlockSkillPopup");
						};
						
						//get new honour
						UIEventListener.Get (btn_addHonour).onClick = delegate(GameObject btn) {
								FensaVel.UI.MMUIManager.Instance.OpenWindow ("HonourTipsPopup");
						};
				}

				public override void InitEventListener ()
				{
						base.InitEventListener ();
						Singleton<MessageManager>.Instance.AddListener (EventHandler, "Data");
				}
				
				public override void RemoveEventListener ()
				{
						base.RemoveEventListener ();
						Singleton<MessageManager>.Instance.RemoveListener (EventHandler, "Data");
				}
				
				public override void OnWindowOpen (Hashtable hash, MMUIWindowInfo windowInfoData)
				{
						base.OnWindowOpen (hash, windowInfoData);
						
						SetSelectSkillInfo ();
						RefreshWindowUI ();
						RefreshNewLogic ();
				}
				public override void OnDestroy ()
				{
						base.OnDestroy ();
						// Pairs the subscription made in OnInitialize. A delegate for the same
						// method and instance compares equal, so the new instance removes the old
						// one.
						Singleton<NewLogicManager>.Instance.NewLogicEvent -= new NewLogicManager.NewLogicEventHandler (HandleNewLogicChange);
				}
				
				#endregion
				
				public void EventHandler (string key, Hashtable hash)
				{
						// Slot refreshes run only while the window is active, since OnWindowOpen
						// refills the slots anyway. The honour changes below update the label
						// whether or not the window is visible.
						if (key == "EquipSkill" && this.gameObject.activeSelf) {
								SetSelectSkillInfo ();
						}
			
						if (key == "GainSkill" && this.gameObject.activeSelf) {
								SetSelectSkillInfo ();
						}
			
			
						if (key == "CurrentHonourChange" || key == "TotalHonourChange") {
								RefreshWindowUI ();
						}
				}
		
		public void SetSelectSkillInfo ()
		{
			// Slots are read from SkillSlotInfo at 1, 2 and 3, not 0. With UnlockedSkillSlotNum 1
			// only the first slot is filled and the others are locked; with 2 only the third is
			// locked. Any other value, including 0, fills all three.
			if (User.Me.CurHero.UnlockedSkillSlotNum == 1) {
				selectedSkill1.SetSkillInfo(User.Me.CurHero.SkillSlotInfo[1]);
				selectedSkill2.SetLocked();
				selectedSkill3.SetLocked();
			} else if (User.Me.CurHero.UnlockedSkillSlotNum == 2) {
				selectedSkill1.SetSkillInfo(User.Me.CurHero.SkillSlotInfo[1]);
				selectedSkill2.SetSkillInfo(User.Me.CurHero.SkillSlotInfo[2]);
				selectedSkill3.SetLocked();
			} else {
				selectedSkill1.SetSkillInfo(User.Me.CurHero.SkillSlotInfo[1]);
				selectedSkill2.SetSkillInfo(User.Me.CurHero.SkillSlotInfo[2]);
				selectedSkill3.SetSkillInfo(User.Me.CurHero.SkillSlotInfo[3]);
			}
		}
		
		public void RefreshWindowUI ()
		{
				// Shows current honour, the same figure SelectedSkillUI compares against upgrade
				// costs.
				label_curHonour.text = User.Me.CurHero.CurrentHonour.ToString ();
		}
}
}
