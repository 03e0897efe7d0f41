/*
 * Popup for the next stage chest the hero has not yet claimed. The chest id is the number of
 * claimed chests plus one, and chest N opens once CurMaxStage goes beyond N times 10. OnWindowOpen
 * finds that chest and SetDetail sets the title, enables or disables the claim button and lays out
 * its rewards. GetReward grants the rewards, records the id, saves, and shows a reward popup. It
 * then disables the button when every chest is claimed, or moves on to the next chest and casts
 * "GetChestReward" on "Data".
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;

namespace IxdeZo.UI
{
	public class StageChestDetailPopupUI : FensaVel.UI.MMUIBaseWindow {
        
		private Transform bg;
		private Transform contentBg;
		private GameObject btn_get;
		private UILabel label_title;
		private GameObject btn_close;
        private GameObject btn_close_bg;

		//prefab
		[SerializeField]
		private GameObject pre_diamond;
		[SerializeField]
		private GameObject pre_item;
		[SerializeField]
		private GameObject pre_geniusFrag;

		//data
		private Data.StageChestInfo thisStageChestInfo;
		/// <summary>
		/// One cell per reward in list order, so a chest shows at most three rewards.
		/// </summary>
		private Vector3[] positions = new Vector3[]{
			new Vector3(-122, -78, 0), new Vector3(0, -78, 0), new Vector3(122, -78, 0)
		};

		
        public override void LoadContent()
        {
			base.LoadContent();
			this.bg = MMUIHelper.FindDeepChild(this.gameObject, "bg");
			this.contentBg = MMUIHelper.FindDeepChild(this.gameObject, "contentBg");
			this.btn_get = MMUIHelper.FindDeepChild(this.gameObject, "btn_get").gameObject;
			this.label_title = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_title");
			this.btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
            this.btn_close_bg = MMUIHelper.FindDeepChild(this.gameObject, "btn_close_bg").gameObject;
        }
        
        public override void OnInitialize()
        {
            base.OnInitialize();

			UIEventListener.Get(this.btn_get).onClick = this.GetReward;
			UIEventListener.Get(this.btn_close).onClick = (GameObject a) => {
				Singleton<MMUIManager>.Instance.CloseWindow("StageChestDetailPopup", null);
			};
            UIEventListener.Get(this.btn_close_bg).onClick = (GameObject a) => {
                Singleton<MMUIManager>.Instance.CloseWindow("StageChestDetailPopup", null);
            };
        }

        public override void OnWindowOpen (Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen (hash, windowInfoData);
			//根据已领取的宝箱数量获得下一个宝箱
			int idTemp = User.Me.CurHero.StageChestGetList.Count + 1;
			this.thisStageChestInfo = Singleton<Data.StageManager>.Instance.StageChestRewardList.Find(
				(Data.StageChestInfo scInfo) => {return scInfo.Id == idTemp;}
			);
			SetDetail(this.thisStageChestInfo);
        }

		//设置宝箱可领取的物品
		public void SetDetail(Data.StageChestInfo scInfo)
		{
			//设置标题
			this.label_title.text = "通过" + this.thisStageChestInfo.Id * 10 + "关之后可领取";
			//设置领取按钮及提示
			if(User.Me.CurHero.CurMaxStage > (this.thisStageChestInfo.Id * 10))
			{ //领取条件满足显示领取按钮
				this.btn_get.GetComponent<UIButton>().isEnabled = true;
			}
			else
			{
				this.btn_get.GetComponent<UIButton>().isEnabled = false;
			}

			//生成领取物品
			MMUIHelper.DestroyAllChildren(contentBg);
			// posIndex moves on for every reward, so a reward of a type not handled below leaves
			// an empty cell.
			int posIndex = 0;
			foreach(Data.CommonRewardData reward in scInfo.RewardList)
			{
				switch(reward.RewardType)
				{
				case Data.CommonRewardType.Diamond:
					GameObject temp1 = Instantiate(this.pre_diamond) as GameObject;
					temp1.transform.SetParent(contentBg);
					// Every reward icon is shown at 80% scale.
					temp1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					temp1.transform.localPosition = this.positions[posIndex];
					temp1.transform.FindChild("label_name").GetComponent<UILabel>().text = 
						Localization.Get("diamond") + " x" + reward.Value.ToString();
					break;
				case Data.CommonRewardType.Item:
					GameObject temp3 = Instantiate(this.pre_item) as GameObject;
					temp3.transform.SetParent(contentBg);
					temp3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					temp3.transform.localPosition = this.positions[posIndex];
					temp3.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(reward.Item);
					temp3.transform.FindChild("label_name").GetComponent<UILabel>().text = 
						reward.Item.Name + " x" + reward.Value.ToString();
					break;
				case Data.CommonRewardType.GeniusFrag:
					GameObject temp6 = Instantiate(this.pre_geniusFrag) as GameObject;
					temp6.transform.SetParent(contentBg);
					temp6.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					temp6.transform.localPosition = this.positions[posIndex];
					temp6.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(reward.Genius);
					temp6.transform.FindChild("label_name").GetComponent<UILabel>().text = 
						reward.Genius.Name + " x" + reward.Value.ToString();
					break;
				}
				posIndex++;
			}
		}

		//领取按钮
		private void GetReward(GameObject button)
		{
			//发放奖励
			foreach(Data.CommonRewardData rewardData in this.thisStageChestInfo.RewardList)
			{
				// Each reward is granted with NormalStage as its source.
				Data.RewardHelper.GetReward(rewardData, Data.RewardSourceType.NormalStage);
			}
			//加入领取列表
			if(!User.Me.CurHero.StageChestGetList.Contains(this.thisStageChestInfo.Id))
			{
				// The Contains check keeps the id from being added twice, so the claimed count
				// still points to the next chest. The save runs only when an id is added.
				User.Me.CurHero.StageChestGetList.Add(this.thisStageChestInfo.Id);
			    User.Me.CurHero.SaveCommonData();
			}
			//弹出奖励界面
			Data.RewardHelper.ShowCommonRewardPopup(this.thisStageChestInfo.RewardList, 0f, 0);
			//刷新数据
			if(User.Me.CurHero.StageChestGetList.Count >= Singleton<Data.StageManager>.Instance.StageInfoList.Count/10)
			{ //已经没有需要领取的奖励
				// Integer division sets how many chests exist: 95 stages give 9, so after the
				// ninth claim the button is disabled and no event is cast.
				this.btn_get.GetComponent<UIButton>().isEnabled = false;
				return;
			}
			// The count has just grown by one, so this picks the following chest and redraws the
			// same popup for it.
			int idTemp = User.Me.CurHero.StageChestGetList.Count + 1;
			this.thisStageChestInfo = Singleton<Data.StageManager>.Instance.StageChestRewardList.Find(
				(Data.StageChestInfo scInfo) => {return scInfo.Id == idTemp;}
			);
			SetDetail(this.thisStageChestInfo);
			//发送领取宝箱成功信息
			Singleton<Data.MessageManager>.Instance.CastEvent("Data", "GetChestReward");
		}
	}
}
