/*
 * Fills an intro panel for an upgrade or rebirth, reading all of its data from the UpgradeManager
 * singleton. Awake caches the child widgets by name. RefreshUI then runs four independent refresh
 * steps, so it must not be called before Awake has run.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
	public class IntroPageUI : MonoBehaviour
	{
		private UILabel Label1;

		private UILabel Label2;

		private UILabel label_detail;

		private GameObject rewardSkill;

		#region 初始化开始
		void Awake()
		{
			LoadContent();
		}

		void LoadContent()
		{
			// Widgets are found by child name anywhere under this object, so renaming a child in
			// the prefab breaks these lookups.
			Label1 = gameObject.FindDeepChild<UILabel>("Label1");
			Label2 = gameObject.FindDeepChild<UILabel>("Label2");
			label_detail = gameObject.FindDeepChild<UILabel>("label_detail");
			rewardSkill = gameObject.FindDeepChild("rewardSkill").gameObject;
		}

		void Start()
		{

		}

		void Update()
		{

		}
		#endregion// 初始化结束

		/// <summary>
		/// 通过数据设置界面
		/// </summary>
		public void RefreshUI()
		{
			RefreshSkill();
			RefreshLabel1();
			RefreshUpgradeLabel();
			RefreshRewardLabel();

		}
        
        /// <summary>
        /// 刷新翻牌技能
        /// </summary>
        private void RefreshSkill()
        {
            // A missing reward skill, or one with Id 0 or below, counts as none. In that case the
            // skill widget is hidden and the two labels move up to y 3 and y 36. Otherwise they
            // drop to y -144 and y -111 to make room for the skill widget.
            if (Singleton<UpgradeManager>.Instance.CurrentRewardSkill == null || Singleton<UpgradeManager>.Instance.CurrentRewardSkill.Id <= 0)
            {
                label_detail.transform.localPosition = new Vector3(0, 3, 0);
                Label2.transform.localPosition = new Vector3(0, 36, 0);
                rewardSkill.SetActive(false);
            }
            else
            {
                label_detail.transform.localPosition = new Vector3(0, -144, 0);
                Label2.transform.localPosition = new Vector3(0, -111, 0);
                rewardSkill.SetActive(true);
                rewardSkill.GetComponent<UpgradeRewardSkillReward>().SetSkillInfo(Singleton<UpgradeManager>.Instance.CurrentRewardSkill);
            } 
           
        }

		/// <summary>
		/// 刷新职业描述label
		/// </summary>
		private void RefreshLabel1()
		{
			// The nickname and the reward label are joined by CRLF, so the label shows two lines.
			string des = string.Empty;

			des += Singleton<UpgradeManager>.Instance.CurrentHeroNickName;
			des += "\r\n";
			des += Singleton<UpgradeManager>.Instance.CurrentHeroRewardLabel;

			Label1.text = des;
		}
		/// <summary>
		/// 刷新描述label
		/// </summary>
		private void RefreshRewardLabel()
		{
			// Each entry gets a trailing CRLF, so entries a and b give "a\r\nb\r\n". An empty list
			// leaves the label blank.
			string reward = string.Empty;
			foreach (string label in Singleton<UpgradeManager>.Instance.RewardLabelList)
			{
				reward += label;
				reward += "\r\n";
			}
			label_detail.text = reward;
		}

		private void RefreshUpgradeLabel()
		{
			
			if (Singleton<UpgradeManager>.Instance.TargetType == UpgradeType.Upgrade)
			{
				Label2.text = Localization.Get("upgradeAbility");
			}
			else
			{
				Label2.text = Localization.Get("rebornAbility");
			}

		}
	}


	
}
