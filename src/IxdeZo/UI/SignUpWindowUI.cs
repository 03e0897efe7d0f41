/*
 * Daily sign-up window. It lays out one cell per entry of SignUpManager.SignUpPrizeList in a
 * five-column grid, marks claimed cells and the current one, and shows progress toward the current
 * cumulative prize. LoadContent finds the fixed widgets, and OnInitialize subscribes to "Data"
 * messages and hooks up the buttons. OnWindowOpen builds the grid only while
 * SignUpManager.isUIInitialized is false; after that it only refreshes cell state. Button clicks
 * call SignUpManager, and the message keys handled in EventHandler redraw the grid and the bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.UI
{
    public class SignUpWindowUI : MMUIBaseWindow
    {
		/// <summary>
		/// Templates cloned per reward type in InitializePrizeGrid. Each must carry a
		/// SignUpPrizeItemUI and a BoxCollider, because the grid code reads both from every clone.
		/// </summary>
		public GameObject PrizeItemGold;
		
		public GameObject PrizeItemDiamond;
		
		public GameObject PrizeItemHonor;

		public GameObject PrizeItemGeniusFrag;

		public GameObject PrizeItemJewel;

		public GameObject PrizeItemPetFrag;

		public GameObject PrizeItemEquip;

		public GameObject PrizeItemItem;
		
		public GameObject PrizeItem6;
		
		
		GameObject TotalPrizeTargetLabel;
		
		GameObject CurrentTotalPrizeLabel;
		
		GameObject TotalPrizeBar;
		
		GameObject TotalPrizeChest;
		
		GameObject GetTotalPrizeButton;
		
		GameObject GetPrizeButton;
		
		GameObject CloseButton;
		
		GameObject TestButton;


				
		/// <summary>
		/// Holds the spawned cells in the order they were added. RefreshPrizeGrid treats position i
		/// in this list as day index i when it compares against CurrentSignUpPositionID.
		/// </summary>
		public List<GameObject> prizeObjectList = new List<GameObject>();


		
		

		/// <summary>
		/// Local position of the top-left cell under PrizesGrid. Columns step right by
		/// prizeGridDeltaX and rows step down by prizeGridDeltaY.
		/// </summary>
		public Vector3 PrizeGridInitialPosition = new Vector3(-222f,260f,0);

		float prizeGridDeltaX = 114f;
		
		float prizeGridDeltaY = 114f;

		
		List<GameObject> prizeButtonList = new List<GameObject>();
		
		public void Register(string type)
		{
			MessageManager.Instance.AddListener(EventHandler, type);
		}

		public void Obsolete()
		{
			
		}

		/// <summary>
		/// Removes the "Data" subscription that OnInitialize adds through Register.
		/// </summary>
		public override void OnDestroy()
		{
			MessageManager.Instance.RemoveListener(EventHandler, "Data");
			base.OnDestroy();
		}
		
		public void EventHandler(string key, Hashtable hash)
		{
			// GetATotalSignUpPrize touches only the cumulative bar, so the grid is left as is. The
			// other two keys redraw both the grid and the bar.
			if (key == "GetASignUpPrize")
			{
				RefreshPrizeGrid();
				
				RefreshTotalPrizeBar();
			}
			
			if(key == "GetATotalSignUpPrize")
			{
				RefreshTotalPrizeBar();
			}
			
			if(key == "ChangeANewPrizeLabel")
			{
				RefreshPrizeGrid();
				
				RefreshTotalPrizeBar();
			}
		}

		
		public override void OnInitialize()
		{
			
			base.OnInitialize();

			// The listener is added on every initialization and removed in OnDestroy.
			Register("Data");
			
			UIEventListener.Get(GetTotalPrizeButton).onClick = OnTotalPrizeButtonClick;
			
			UIEventListener.Get(GetPrizeButton).onClick = OnCurrentPrizeGetClick;
			
			UIEventListener.Get(CloseButton).onClick = OnClosePageButtonClick;
			
			UIEventListener.Get(TestButton).onClick = OnTestButtonClick;
			
			UIEventListener.Get(TotalPrizeChest).onClick = OnTotalChestClick;
		
			
		}
		
		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
			
			base.OnWindowOpen(hash,windowInfoData);

						
			// The flag lives on the SignUpManager singleton and is set at the end of
			// InitializePrizeGrid. Later openings therefore only restyle the cells already in
			// prizeObjectList.
			if(!SignUpManager.Instance.isUIInitialized)
			{
				InitializePrizeGrid();
			}
			else
			{
				RefreshPrizeGrid();            
			}
			
            
			RefreshTotalPrizeBar();

		}
		
		public void RefreshPrizeGrid()
		{
			
			SignUpPrizeItemUI itemUI = new SignUpPrizeItemUI();
			
			// Cells before CurrentSignUpPositionID show the claimed tip, the cell at that index
			// shows ChooseK, and every collider is turned on. For example, at position 3, cells
			// 0–2 are claimed, cell 3 is highlighted, and cells 4 and later are plain.
			for(int i = 0; i < prizeObjectList.Count;i++)
			{ 
				prizeObjectList[i].GetComponent<BoxCollider>().enabled = true;
				
				itemUI = prizeObjectList[i].GetComponent<SignUpPrizeItemUI>();
				
				// The tip is set first and then cleared for indices at or past the current
				// position, so only earlier cells keep it.
				itemUI.SetAlreadyGetTip(true);

				itemUI.ChooseK.SetActive(false);
				
				if(i >= SignUpManager.Instance.CurrentSignUpPositionID)
				{
					itemUI.SetAlreadyGetTip(false);
				} 
				
				if(i == SignUpManager.Instance.CurrentSignUpPositionID)
				{
					itemUI.ChooseK.SetActive(true);
					
					prizeObjectList[i].GetComponent<BoxCollider>().enabled = true;

				}
					
			}
			
		}
		
		public void InitializePrizeGrid()
		{
			
			
			
			
			SignUpPrizeItemUI itemUI = new SignUpPrizeItemUI();
			
			for(int i = 0;i < prizeObjectList.Count;i++)
			{
				// Old cells are destroyed before respawning so that repeated builds do not stack
				// copies. Destroy takes effect later in the frame, but the list is cleared at
				// once, so it tracks only the new cells.
				Destroy(prizeObjectList[i]);
				
			}
			
			prizeObjectList.Clear();
			
			for(int i = 0; i < SignUpManager.Instance.SignUpPrizeList.Count; i++)
			{
				// The cases differ only in which template they clone and how they fill name, icon
				// and frame. Gold, Diamond and Honour keep the template's icon and show a prefix
				// plus prizeValue, while Item, GeniusFrag, Jewel and PetFrag look prizeID up in
				// their managers. A reward type with no case adds no cell.
				switch(SignUpManager.Instance.SignUpPrizeList[i].prizeType)
				{
					case CommonRewardType.Gold:
						
						GameObject prizeItemGold = (GameObject)GameObject.Instantiate(PrizeItemGold);
						
						
						// Placement depends only on i, so it can happen before the labels are
						// filled.
						PubItemInQueue(prizeItemGold,i);
						
						itemUI = prizeItemGold.GetComponent<SignUpPrizeItemUI>();
						
						// The label shows the 1-based day number, while ItemID keeps the 0-based
						// index.
						itemUI.IDLabel.GetComponent<UILabel>().text = (i + 1).ToString();
						itemUI.NameLabel.GetComponent<UILabel>().text = "银币x" + SignUpManager.Instance.SignUpPrizeList[i].prizeValue.ToString();
						
						prizeObjectList.Add(prizeItemGold);
						
						itemUI.ItemID = i;
						
						break;
						
					case CommonRewardType.Diamond:
						
						GameObject prizeItemDiamond = (GameObject)GameObject.Instantiate(PrizeItemDiamond);
						
						PubItemInQueue(prizeItemDiamond,i);
						
						itemUI = prizeItemDiamond.GetComponent<SignUpPrizeItemUI>();
						
						itemUI.IDLabel.GetComponent<UILabel>().text = (i + 1).ToString();
						itemUI.NameLabel.GetComponent<UILabel>().text = "元宝x" + SignUpManager.Instance.SignUpPrizeList[i].prizeValue.ToString();
						
						prizeObjectList.Add(prizeItemDiamond);
						
						itemUI.ItemID = i;
						
						break;
						
					case CommonRewardType.Honour:
						
						GameObject prizeItemHonor = (GameObject)GameObject.Instantiate(PrizeItemHonor);
						
						PubItemInQueue(prizeItemHonor,i);
						
						itemUI = prizeItemHonor.GetComponent<SignUpPrizeItemUI>();
						
						itemUI.IDLabel.GetComponent<UILabel>().text = (i + 1).ToString();
						itemUI.NameLabel.GetComponent<UILabel>().text = "荣誉x" + SignUpManager.Instance.SignUpPrizeList[i].prizeValue.ToString();
						
						prizeObjectList.Add(prizeItemHonor);
						
						itemUI.ItemID = i;
						
						break;	
						
					case CommonRewardType.Item:
						
						GameObject prizeItemItem = (GameObject)GameObject.Instantiate(PrizeItemItem);
						
						PubItemInQueue(prizeItemItem,i);
						
						itemUI = prizeItemItem.GetComponent<SignUpPrizeItemUI>();
						
						itemUI.IDLabel.GetComponent<UILabel>().text = (i + 1).ToString();
					
						// Item and GeniusFrag resolve prizeID through ID lookups. The label is
						// called three times here, once each for name, icon and frame.
						itemUI.NameLabel.GetComponent<UILabel>().text = ItemManager.Instance.GetItemInfoByID(
							SignUpManager.Instance.SignUpPrizeList[i].prizeID).Name;
						
						itemUI.PrizeItemIcon.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(
							ItemManager.Instance.GetItemInfoByID(SignUpManager.Instance.SignUpPrizeList[i].prizeID));

						itemUI.PrizeItemIconFrame.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemFrameSpriteName(
							ItemManager.Instance.GetItemInfoByID(SignUpManager.Instance.SignUpPrizeList[i].prizeID));

						prizeObjectList.Add(prizeItemItem);
						
						itemUI.ItemID = i;
						
						break;	

				    case CommonRewardType.GeniusFrag:
						
						GameObject prizeItemGeniusFrag = (GameObject)GameObject.Instantiate(PrizeItemGeniusFrag);
						
						PubItemInQueue(prizeItemGeniusFrag,i);
						
						itemUI = prizeItemGeniusFrag.GetComponent<SignUpPrizeItemUI>();
						
						itemUI.IDLabel.GetComponent<UILabel>().text = (i + 1).ToString();
					
						itemUI.NameLabel.GetComponent<UILabel>().text = GeniusManager.Instance.GetGeniusInfoById(
							SignUpManager.Instance.SignUpPrizeList[i].prizeID).GeniusName + "碎片x" + SignUpManager.Instance.SignUpPrizeList[i].prizeValue.ToString();
														
						itemUI.PrizeItemIcon.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(GeniusManager.Instance.GetGeniusInfoById(
							SignUpManager.Instance.SignUpPrizeList[i].prizeID));

						itemUI.PrizeItemIconFrame.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusFrameSprite(GeniusManager.Instance.GetGeniusInfoById(
							SignUpManager.Instance.SignUpPrizeList[i].prizeID));

						prizeObjectList.Add(prizeItemGeniusFrag);
						
						itemUI.ItemID = i;
						
						break;	

					
					
					case CommonRewardType.Jewel:
						
						GameObject prizeItemJewel = (GameObject)GameObject.Instantiate(PrizeItemJewel);
						
						PubItemInQueue(prizeItemJewel,i);
						
						itemUI = prizeItemJewel.GetComponent<SignUpPrizeItemUI>();
						
						itemUI.IDLabel.GetComponent<UILabel>().text = (i + 1).ToString();
					
						// Jewel (and PetFrag below) index AllJewelList and AllPetList directly
						// with prizeID, so prizeID must be a valid position in those lists.
						itemUI.NameLabel.GetComponent<UILabel>().text = JewelManager.Instance.AllJewelList[SignUpManager.Instance.SignUpPrizeList[i].prizeID].Name +
							"x" + SignUpManager.Instance.SignUpPrizeList[i].prizeValue.ToString();
														
						itemUI.PrizeItemIcon.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelSpriteName(JewelManager.Instance.AllJewelList[SignUpManager.Instance.SignUpPrizeList[i].prizeID]);

						itemUI.PrizeItemIconFrame.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelFrameName(JewelManager.Instance.AllJewelList[SignUpManager.Instance.SignUpPrizeList[i].prizeID]);

						prizeObjectList.Add(prizeItemJewel);
						
						itemUI.ItemID = i;
						
						break;	


					case CommonRewardType.PetFrag:
						
						GameObject prizeItemPetFrag = (GameObject)GameObject.Instantiate(PrizeItemPetFrag);
						
						PubItemInQueue(prizeItemPetFrag,i);
						
						itemUI = prizeItemPetFrag.GetComponent<SignUpPrizeItemUI>();
						
						itemUI.IDLabel.GetComponent<UILabel>().text = (i + 1).ToString();
					
						itemUI.NameLabel.GetComponent<UILabel>().text = PetManager.Instance.AllPetList[SignUpManager.Instance.SignUpPrizeList[i].prizeID].PetName+"碎片"+
							"x"+SignUpManager.Instance.SignUpPrizeList[i].prizeValue.ToString();
														
						itemUI.PrizeItemIcon.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetIconName(PetManager.Instance.AllPetList[SignUpManager.Instance.SignUpPrizeList[i].prizeID]);

						itemUI.PrizeItemIconFrame.GetComponent<UISprite>().spriteName = PetUIUtil.GetPetFrameName(PetManager.Instance.AllPetList[SignUpManager.Instance.SignUpPrizeList[i].prizeID]);

						prizeObjectList.Add(prizeItemPetFrag);
						
						itemUI.ItemID = i;
						
						break;	
						
						
				}
				
				
					
					
			}
			
			// Applies the same claimed and current pass as RefreshPrizeGrid to the freshly spawned
			// cells.
			for(int i = 0; i < prizeObjectList.Count;i++)
			{
				
				prizeObjectList[i].GetComponent<BoxCollider>().enabled = true;
				
				itemUI = prizeObjectList[i].GetComponent<SignUpPrizeItemUI>();
				
				itemUI.SetAlreadyGetTip(true);
				
				itemUI.ChooseK.SetActive(false);
				
				if(i >= SignUpManager.Instance.CurrentSignUpPositionID)
				{
					itemUI.SetAlreadyGetTip(false);
				} 
				
				if(i == SignUpManager.Instance.CurrentSignUpPositionID)
				{
					itemUI.ChooseK.SetActive(true);
					
					prizeObjectList[i].GetComponent<BoxCollider>().enabled = true;

				}
					
			}
			
			SignUpManager.Instance.isUIInitialized = true;
						
		}
		
		public void PubItemInQueue(GameObject item,int ID)
		{
			
			// tmI is the column (ID mod 5) and tmJ is the row (ID / 5). For ID 7: row 1, column 2,
			// so x = -222 + 2·114 = 6 and y = 260 − 114 = 146.
			int tmI = ID - (ID/5) * 5;
			
			int tmJ = ID/5;
			
			// Assigning transform.parent keeps the world transform, so scale and local position
			// are reset afterwards to place the cell in grid space.
			item.transform.parent = MMUIHelper.FindDeepChild(gameObject, "PrizesGrid");
			item.transform.localScale = new Vector3 (1f, 1f, 1f);
			item.transform.localPosition = new Vector3(PrizeGridInitialPosition.x + tmI * prizeGridDeltaX, PrizeGridInitialPosition.y - tmJ * prizeGridDeltaY,0);

		}
		
		/// <summary>
		/// The label reads TotalSignUpCount/signUpTimeNeeded for the current cumulative entry, and
		/// the fill is their float ratio. For example, 4 of 10 gives "4/10" and a fill of 0.4.
		/// CurrentTotalSignUpPositionID must be a valid index in TotalSignUpPrizeList.
		/// </summary>
		public void RefreshTotalPrizeBar()
		{
			
			CurrentTotalPrizeLabel.GetComponent<UILabel>().text = SignUpManager.Instance.TotalSignUpCount.ToString()
				+ "/" + SignUpManager.Instance.TotalSignUpPrizeList[SignUpManager.Instance.CurrentTotalSignUpPositionID].signUpTimeNeeded.ToString();
			
			TotalPrizeTargetLabel.GetComponent<UILabel>().text = SignUpManager.Instance.TotalSignUpPrizeList[SignUpManager.Instance.CurrentTotalSignUpPositionID].signUpTimeNeeded.ToString();
			
			// If signUpTimeNeeded is 0, the float division gives Infinity, or NaN when the count
			// is also 0, rather than throwing.
			TotalPrizeBar.GetComponent<UISprite>().fillAmount = (float)SignUpManager.Instance.TotalSignUpCount / (float)SignUpManager.Instance.TotalSignUpPrizeList[SignUpManager.Instance.CurrentTotalSignUpPositionID].signUpTimeNeeded ;
			
			
			
			
			// Chest and button sprites are swapped together, so both always reflect the same
			// availability state.
			if(SignUpManager.Instance.IsTotalPrizeAvailable())
			{
				TotalPrizeChest.GetComponent<UISprite>().spriteName = "4.1_3_1";
				
				GetTotalPrizeButton.GetComponent<UISprite>().spriteName = "4.1_button_3_2";
			}
			else
			{
				TotalPrizeChest.GetComponent<UISprite>().spriteName = "4.1_3_2";
				
				GetTotalPrizeButton.GetComponent<UISprite>().spriteName = "4.1_button_3_1";
				
			}
		}

		void OnTotalPrizeButtonClick(GameObject button)
		{
			SignUpManager.Instance.GetATotalSignUpPrize();
		}
		
		void OnTotalChestClick(GameObject button)
		{
			// The preview always lists one Diamond reward whose amount is the current cumulative
			// entry's prizeValue.
			CommonRewardData reward = new CommonRewardData(CommonRewardType.Diamond
				, SignUpManager.Instance.TotalSignUpPrizeList[SignUpManager.Instance.CurrentTotalSignUpPositionID].prizeValue);
			
			List<CommonRewardData> list = new List<CommonRewardData>();
			
			list.Add(reward);
			
			// ChestHintPopup receives the reward list under the "RewardList" key.
			MMUIManager.Instance.OpenWindow("ChestHintPopup", MMUIHelper.Hash(new object[]{"RewardList",list}));
			
		}


		void OnClosePageButtonClick(GameObject button)
		{
			MMUIManager.Instance.CloseWindow("SignUpWindow");
		}
		
		void OnCurrentPrizeGetClick(GameObject button)
		{
			SignUpManager.Instance.GetASignUpPrize();
		}
		
		void OnTestButtonClick(GameObject button)
		{
			// Advances the sign-up day through SignUpManager. The window redraws only when a
			// message with a key handled in EventHandler arrives.
			SignUpManager.Instance.ChangeToANewDay();
		
		}
		
		
		/// <summary>
		/// Finds the fixed widgets by child name. OnInitialize and RefreshTotalPrizeBar use these
		/// fields, so this must run before either of them.
		/// </summary>
		public override void LoadContent()
		{
			
			TotalPrizeTargetLabel = MMUIHelper.FindDeepChild(gameObject,"totalText").gameObject;
			
			CurrentTotalPrizeLabel = MMUIHelper.FindDeepChild(gameObject,"progressText").gameObject;
			
			TotalPrizeBar = MMUIHelper.FindDeepChild(gameObject,"ForeGround").gameObject;
			
			GetTotalPrizeButton = MMUIHelper.FindDeepChild(gameObject,"TotalPrizeButton").gameObject;
			
			GetPrizeButton = MMUIHelper.FindDeepChild(gameObject,"SignUpButton").gameObject;
			
			CloseButton = MMUIHelper.FindDeepChild(gameObject,"CloseButton").gameObject;
			
			TestButton = MMUIHelper.FindDeepChild(gameObject,"TestButton").gameObject;
			
			TotalPrizeChest = MMUIHelper.FindDeepChild(gameObject, "ChestIcon").gameObject;
			
		}
    }
}
