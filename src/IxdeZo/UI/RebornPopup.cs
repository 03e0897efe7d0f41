/*
 * Shows the result of a hero rebirth: the new title, the genius slot count before and after, and
 * the genius reward passed in by the opener. OnWindowOpen reads the optional "Reward" entry and
 * fills the view. It then clears the manager's OnReborn flag and saves, so the flag is reset once
 * the popup has been shown.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using DG.Tweening;
using IxdeZo.Data;

namespace IxdeZo.UI
{
	public class RebornPopup : MMUIBaseWindow
	{
		private UITexture bg;

		private UILabel Occupation;

		private GameObject label_petSlot;
		
		private UILabel initialSlot;

		private UILabel currentSlot;

		private GameObject label_unlockGenius;
		
		private RewardGeniusItemUI GeniusIcon;
		
		private int rebornLevel;
		
		private CommonRewardData GeniusReward;

        public AudioSource Sound;
        
		#region 初始化开始


		public override void LoadContent()
		{
			bg = gameObject.FindDeepChild<UITexture>("bg");
			Occupation = gameObject.FindDeepChild<UILabel>("Occupation");
			label_petSlot = gameObject.FindDeepChild("label_petSlot").gameObject;
			initialSlot = gameObject.FindDeepChild<UILabel>("initialSlot");
			currentSlot = gameObject.FindDeepChild<UILabel>("currentSlot");
			label_unlockGenius = gameObject.FindDeepChild("label_unlockGenius").gameObject;
			GeniusIcon = gameObject.FindDeepChild<RewardGeniusItemUI>("GeniusIcon");
		}
		


		public override void OnWindowOpen(Hashtable hash,MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash,windowInfoData);
			// Without a "Reward" key, the previously stored GeniusReward is kept and passed on to
			// the icon.
			if (hash.ContainsKey("Reward"))
			{
				GeniusReward = hash["Reward"] as CommonRewardData;
			}
			RefreshUI();
			
			if(Singleton<UpgradeManager>.Instance.OnReborn == true)
			{
				Singleton<UpgradeManager>.Instance.OnReborn = false;
				Singleton<UpgradeManager>.Instance.Save();
			}

		    // Sound is a public field that is set outside this class, and it plays on every open.
		    Sound.Play();
		}

		#endregion
		
		private void RefreshUI()
		{
			rebornLevel = (int)Singleton<UpgradeManager>.Instance.ReBornLevel;
			Occupation.text = Singleton<UpgradeManager>.Instance.GetHeroNickName(User.Me.CurHero.HeroType,(int)Singleton<UpgradeManager>.Instance.TargetLevel);
			bg.height = 605;
			label_petSlot.SetActive(true);
			label_unlockGenius.transform.localPosition = new Vector3(-226, 18,0);
			
			int curSlot = User.Me.CurHero.UnlockedGeniusNum;
			currentSlot.text = curSlot.ToString();
			// The earlier count is taken as one less than the current one, so 4 unlocked slots
			// displays 3 and 4.
			initialSlot.text = (curSlot -1).ToString();
			GeniusIcon.SetThisRewardInfo(GeniusReward);
		}
	}
}
