/*
 * Blacksmith window with two pages. The melt page shows up to six bag equips, sorted by
 * EquipPointComparer, and melts all of them in one action for melt value. The make page holds
 * three MakeEquipItemUI slots numbered 1 to 3. OnInitialize wires the buttons and registers
 * EventHandler on the "Data" channel, and OnDestroy removes it. "Melt" and "BuildAEquip" events
 * redraw the totals, and "ChangeEquip" rebuilds the melt list. OnWindowOpen picks a page from
 * "SelectPage", stores the return target from "From" (default "Bag"), and then rebuilds the melt
 * list, the labels and the make slots. meltEquipList mirrors the equips on screen and is exactly
 * what the melt button consumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;

namespace IxdeZo.UI
{
	public class MeltWindowUI : FensaVel.UI.MMUIBaseWindow
	{
        #region UI

		private GameObject btn_meltPage;
		private GameObject btn_makePage;
		private GameObject page_melt;
		private GameObject page_make;
		private GameObject btn_startMelt;
		private GameObject btn_back;
		private UILabel label_meltValue;
		private GameObject des_noMeltEquip;
		private Transform equipList;
		/// <summary>
		/// Slots that SetMakePageData fills with hero data indices 1, 2 and 3 and that
		/// RefreshMakeEquipList regenerates.
		/// </summary>
		private MakeEquipItemUI makeEquipItem1, makeEquipItem2, makeEquipItem3;
		private GameObject btn_refreshEquipToMake;
		private UILabel label_refreshPrice;
		private UILabel label_buildLeftTime; 

		//prefab
		[SerializeField]
		private GameObject equipPrefab;

        #endregion

		//data
		private Vector3[] meltEquipPos = new Vector3[]{ //装备的位置
			new Vector3(-166, 69, 0),new Vector3(0, 69, 0),new Vector3(166, 69, 0),
			new Vector3(-166, -81, 0),new Vector3(0, -81, 0),new Vector3(166, -81, 0)
		};
		/// <summary>
		/// The same equip objects that are on screen, in screen order, and the input that
		/// MeltTheseEquip melts.
		/// </summary>
		private List<Data.EquipInfo> meltEquipList = new List<Data.EquipInfo>();
		/// <summary>
		/// Null until the first SelectPage call, so that first call always lays out a page. After
		/// that it holds "Melt" or "Make" and survives between openings.
		/// </summary>
		private string curPage;
		private string fromWindowKey; //装备栏里的key


		public void Register(string type)
		{
			Singleton<Data.MessageManager>.Instance.AddListener(this.EventHandler, type);
		}
		
		public void Obsolete()
		{
		}

		//消息处理
		public void EventHandler(string key, Hashtable hash)
		{
			// Events that arrive while the window is hidden are ignored. OnWindowOpen rebuilds
			// everything when the window opens again.
			if(this.gameObject.activeSelf)
			{
				if(key == "Melt" || key == "BuildAEquip")  // a piece made at the forge spends its points too
				{
					RefreshWindowUI();
				}
				if(key == "ChangeEquip")
				{
					this.CreateEquipToMelt();
				}
			}
		}

		/// <summary>
		/// btn_startMelt and des_noEquip are searched only under the melt page and the three make
		/// slots only under the make page. equipList and label_buildLeftTime are searched from the
		/// window root.
		/// </summary>
		public override void LoadContent()
		{
			base.LoadContent();
			this.page_melt = MMUIHelper.FindDeepChild(this.gameObject, "meltPage").gameObject;
			this.page_make = MMUIHelper.FindDeepChild(this.gameObject, "makePage").gameObject;
			this.btn_startMelt = MMUIHelper.FindDeepChild(this.page_melt, "btn_startMelt").gameObject;
			//topButton
			GameObject topButton = MMUIHelper.FindDeepChild(this.gameObject, "topButton").gameObject;
			this.btn_makePage = MMUIHelper.FindDeepChild(topButton, "btn_make").gameObject;
			this.btn_meltPage = MMUIHelper.FindDeepChild(topButton, "btn_melt").gameObject;
			//bottomButton
			GameObject bottomButton = MMUIHelper.FindDeepChild(this.gameObject, "bottomButton").gameObject;
			this.btn_back = MMUIHelper.FindDeepChild(bottomButton, "btn_back").gameObject;
			this.label_meltValue = MMUIHelper.FindDeepChild<UILabel>(bottomButton, "valueLabel");
			//装备列表
			this.equipList = MMUIHelper.FindDeepChild(this.gameObject, "equipList");
			this.des_noMeltEquip = MMUIHelper.FindDeepChild(this.page_melt, "des_noEquip").gameObject;
			//打造装备
			this.makeEquipItem1 = MMUIHelper.FindDeepChild<MakeEquipItemUI>(this.page_make, "makeEquip1");
			this.makeEquipItem2 = MMUIHelper.FindDeepChild<MakeEquipItemUI>(this.page_make, "makeEquip2");
			this.makeEquipItem3 = MMUIHelper.FindDeepChild<MakeEquipItemUI>(this.page_make, "makeEquip3");
			this.btn_refreshEquipToMake = MMUIHelper.FindDeepChild(this.page_make, "btn_refresh").gameObject;
			// The price label is a child of the refresh button.
			this.label_refreshPrice = MMUIHelper.FindDeepChild<UILabel>(this.btn_refreshEquipToMake, "valueLabel");
            this.label_buildLeftTime = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_buildLeftTime");//剩余时间
		}

		/// <summary>
		/// Both page buttons share SelectPage, which tells them apart by object reference.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			UIEventListener.Get(this.btn_makePage).onClick = SelectPage;
			UIEventListener.Get(this.btn_meltPage).onClick = SelectPage;
			UIEventListener.Get(this.btn_refreshEquipToMake).onClick = RefreshMakeEquipList;
	        UIEventListener.Get(this.btn_startMelt).onClick = MeltTheseEquip;
			UIEventListener.Get(this.btn_back).onClick = this.BackToLastWindow;

			Register("Data");
		}

		public override void OnWindowOpen (Hashtable hash, FensaVel.UI.MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen (hash, windowInfoData);
            //选择页
            if (hash.ContainsKey("SelectPage"))
            {
                // A value that is neither "Melt" nor "Make" leaves whatever page was shown at the
                // last opening.
                string page = hash["SelectPage"] as string;
                if (page == "Melt")
                {
                    SelectPage(btn_meltPage);
                }
                else if (page == "Make")
                {
                    SelectPage(btn_makePage);
                }
            }
            else
            {
                this.SelectPage(this.btn_meltPage);  
            }

            //来源
			if(hash.ContainsKey("From"))
			{
                fromWindowKey = hash["From"] as string;
			}
			else
			{
				this.fromWindowKey = "Bag";
			}
			// SelectPage does nothing when the page is unchanged since a previous opening, so the
			// melt list, labels and make slots are rebuilt here every time.
			this.CreateEquipToMelt();
			this.RefreshWindowUI();
			this.SetMakePageData();

            MonoSingleton<ServerManager>.Instance.UserBehavior("打开菜单", "铁匠铺");
		}

		public override void OnDestroy ()
		{
			// Matches the Register("Data") call made in OnInitialize.
			Singleton<Data.MessageManager>.Instance.RemoveListener(this.EventHandler, "Data");
		}

		/// <summary>
		/// Shows the hero's melt value and the refreshes left today. The refresh price is looked up
		/// from the number of build refreshes already used, BuildTime_Num.
		/// </summary>
		private void RefreshWindowUI()
		{
			this.label_meltValue.text = User.Me.CurHero.MeltValue.ToString();
            this.label_buildLeftTime.text = string.Format("锻造点可以用来锻造出新装备。今天还可以刷新装备" 
                + "[52DBFDFF]{0}[-]次，每天早上5点重置，[FCBF1CFF]VIP等级[-]提升上限。"
                , Singleton<Data.DailyDataManager>.Instance.LeftBuildTime);

			int buildRefreshPrice = (int)Singleton<Data.CommonData>.Instance.GetTimesDiamondPrice(PurchaseTimesType.Build, Singleton<Data.DailyDataManager>.Instance.BuildTime_Num);
			// Any price of zero or below shows the localized "free" text instead of a number.
			if(buildRefreshPrice <= 0)
			{
				this.label_refreshPrice.text = Localization.Get("free");
			}
			else
			{
				this.label_refreshPrice.text = buildRefreshPrice.ToString();
			}
		}

		//选择页面
		private void SelectPage(GameObject button)
		{
			// Selecting the page already shown returns early, so nothing is rebuilt. Switching to
			// melt rebuilds the melt list, and switching to make refills the three slots.
			if(button == this.btn_meltPage)
			{
				if(this.curPage == "Melt")
				{
					return;
				}

				this.curPage = "Melt";
				this.SetButtonState(this.btn_meltPage, true);
				this.SetButtonState(this.btn_makePage, false);
				this.page_melt.SetActive(true);
				this.page_make.SetActive(false);
				this.CreateEquipToMelt();
			}
			else
			{
				if(this.curPage == "Make")
				{
					return;
				}
				this.curPage = "Make";
				this.SetButtonState(this.btn_meltPage, false);
				this.SetButtonState(this.btn_makePage, true);
				this.page_melt.SetActive(false);
				this.page_make.SetActive(true);
				//初始化打造页面
				SetMakePageData();
			}
		}

		//创建装备列表.只显示最高限6个装备来熔炼
		private void CreateEquipToMelt()
		{
			// The old list and its spawned objects are removed first, so repeated calls never
			// stack duplicates.
			meltEquipList.Clear();
			//销毁存在的装备
			MMUIHelper.DestroyAllChildren(this.equipList);
			//生成装备,显示最多6个熔炼
			int equipListCount = Mathf.Min(6, User.Me.CurHero.BagEquipList.Count);
            // The count is capped at six. A bag of 9 equips shows 6, and an empty bag shows only
            // the no-equip hint.
            if(equipListCount == 0)
            {
                this.des_noMeltEquip.SetActive(true);
            }
			else
			{
                this.des_noMeltEquip.SetActive(false);
            	//首先进行排序
				User.Me.CurHero.BagEquipList.Sort(new Data.EquipPointComparer());
            	// The Sort above reorders the hero's own BagEquipList in place, so the first six
            	// taken here follow comparer order in the bag as well.
            	for(int i=0;i<equipListCount;i++)
                {
					CreateEquipToPosition(User.Me.CurHero.BagEquipList[i], i);
					meltEquipList.Add(User.Me.CurHero.BagEquipList[i]);
				}
			}
		}

		//在指定位置实例化装备
		private void CreateEquipToPosition(Data.EquipInfo equipInfo, int posId)
		{
			// posId from 0 to 5 picks a cell: 0 to 2 form the top row at y 69 and 3 to 5 form the
			// bottom row at y -81.
			GameObject temp = Instantiate(this.equipPrefab) as GameObject;
			temp.transform.SetParent(this.equipList);
			temp.transform.localScale = Vector3.one;
			temp.transform.localRotation = Quaternion.identity;
			temp.transform.localPosition = this.meltEquipPos[posId];
			temp.GetComponent<EquipItemUI>().SetEquipItemInfo(equipInfo);
			temp.GetComponent<EquipItemUI>().SetDepth(20);
		}

		//熔炼按钮
		private void MeltTheseEquip(GameObject button)
		{
			// meltEquipList is empty exactly when the page shows no equips.
			if(this.meltEquipList.Count == 0)
			{
				MessageHelper.ShowShortMessage(new string[]{"没有可回收的装备!"});
				return;
			}

			//检查是否有New装备
			bool isHasNewEquip = false;
			// A single IsNew equip is enough to ask for confirmation before melting.
			foreach(Data.EquipInfo temp in meltEquipList)
			{
				if(temp.IsNew)
				{
					isHasNewEquip = true;
					break;
				}
			}
            
            // Melts every listed equip, builds one popup line per returned equip plus a coloured
            // melt-value line, and then rebuilds the list. The rebuild clears meltEquipList, so it
            // has to come last.
            System.Action action = () => { //执行回收动作
                //开始进行回收
                List<Data.EquipInfo> resultEquipList = Singleton<Data.EquipManager>.Instance.MeltSomeEquip(meltEquipList);
                //传递数据到下一界面,弹出已获得装备gif
                int totalMeltValue = Singleton<Data.EquipManager>.Instance.GetTotalMeltValue(meltEquipList);
                List<string> messageList = new List<string>();
                foreach(Data.EquipInfo temp in resultEquipList)
                {
                    messageList.Add(Localization.Get("getSth") + " " + temp.Name);
                }
                string meltValueAddMessage = MMUIHelper.BuildString("[FCBF1CFF]", Localization.Get("getSth"), " ", Localization.Get("meltValue"), " x", totalMeltValue, "[-]");
                messageList.Add(meltValueAddMessage);
                Singleton<MMUIManager>.Instance.OpenWindow("ShortPopUpWindow", MMUIHelper.Hash("MessageList", messageList));
                CreateEquipToMelt();
            };

			if(isHasNewEquip)
			{
                //有新获得装备的提示
                System.Action SureAction = () => {
    				Singleton<MMUIManager>.Instance.OpenWindow("HeroDetailWindow");
    			};
                // The first callback opens the hero detail window so gear can be changed first.
                // The second runs the same melt action anyway.
                MessageHelper.ShowNormalMessage("有更好的装备，是否先更换？", SureAction, action);
				
			}
            else //直接回收
            {
                action();
            }
            
		}

		//打造页面
		public void SetMakePageData()
		{
			//显示打造装备
			this.makeEquipItem1.SetEquipToMake(new Data.MakeEquipInfo(User.Me.CurHero.MakeEquipList[1],
			                                                          (int)User.Me.CurHero.MakeEquipMeltCost[1], 500), 1);
			// Reads hero data at indices 1, 2 and 3 to match each slot's posId. An entry with no
			// equip makes the slot generate its own item.
			this.makeEquipItem2.SetEquipToMake(new Data.MakeEquipInfo(User.Me.CurHero.MakeEquipList[2],
			                                                          (int)User.Me.CurHero.MakeEquipMeltCost[2], 500), 2);
			this.makeEquipItem3.SetEquipToMake(new Data.MakeEquipInfo(User.Me.CurHero.MakeEquipList[3],
			                                                          (int)User.Me.CurHero.MakeEquipMeltCost[3], 500), 3);
		}

		//刷新打造的装备列表按钮
		private void RefreshMakeEquipList(GameObject button)
		{
			//判断当前还能刷新多少次次数
		    if (Singleton<Data.DailyDataManager>.Instance.IsRefreshTimeAvailable(PurchaseTimesType.Build))
		    {
		        // Runs only when the daily check allows another build refresh. Otherwise the click
		        // does nothing. All three slots are regenerated together.
		        this.makeEquipItem1.SetEquipToMake(Singleton<Data.EquipManager>.Instance.CreateEquipToMake(1), 1);
		        this.makeEquipItem2.SetEquipToMake(Singleton<Data.EquipManager>.Instance.CreateEquipToMake(2), 2);
		        this.makeEquipItem3.SetEquipToMake(Singleton<Data.EquipManager>.Instance.CreateEquipToMake(3), 3);
                // Raising the used count changes both the remaining count and the next price that
                // RefreshWindowUI shows.
                Singleton<Data.DailyDataManager>.Instance.BuildTime_Num++;
                this.RefreshWindowUI();
		    }
		}

        //回到背包界面
		private void BackToLastWindow(GameObject button)
        {
            this.gameObject.SetActive(false);
            // Any source other than "Bag", including a missing one set to a different value,
            // returns to CastleWindow.
            if(this.fromWindowKey == "Bag")
            {
                Singleton<MMUIManager>.Instance.OpenWindow("BagWindow");
            }
            else //From Town
            {
                Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
            }
        }
		
		//设置按钮的选中状态
		private void SetButtonState(GameObject button, bool isSelect)
		{
            // The selected state uses the _1 sprite and the unselected state the _2 sprite.
            // normalSprite is set too, so the button keeps that sprite across state changes. The
            // label stays white in both states.
            if(isSelect)
            {
                button.GetComponent<UISprite>().spriteName = "beibao_button_1";
                button.GetComponent<UIButton>().normalSprite = "beibao_button_1";
                button.transform.FindChild("Label").GetComponent<UILabel>().color = UnityEngine.Color.white;
            }
            else
            {
                button.GetComponent<UISprite>().spriteName = "beibao_button_2";
                button.GetComponent<UIButton>().normalSprite = "beibao_button_2";
                button.transform.FindChild("Label").GetComponent<UILabel>().color = UnityEngine.Color.white;
            }
		}
	}
}
