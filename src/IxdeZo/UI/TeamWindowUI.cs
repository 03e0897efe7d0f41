/*
 * Main window for team secret stages. It lays out the stage cards on two pages, shows either the
 * reset or the intro button, and opens the teammate picker. OnInitialize binds all buttons and
 * subscribes to the "Data" channel, which OnDestroy unsubscribes. A "ResetSecret" message rebuilds
 * the cards while the window is active. OnWindowOpen always starts on page 1.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using System.Collections.Generic;

namespace IxdeZo.UI
{
public class TeamWindowUI : MMUIBaseWindow {

	private Transform SecretItemList;
	
	private GameObject btn_back;

	private GameObject btn_Team;

	private GameObject btn_intro;

	private GameObject btn_reset;

	private GameObject btn_right;

	private GameObject btn_left;

    /// <summary>
    /// Page index starting at 1. Page 1 holds stages with ID 9 or below, and any other value holds
    /// the rest.
    /// </summary>
    private int PageId;

    [SerializeField]
	GameObject[] SpineArray;
	
	/// <summary>
	/// Prefab that is cloned once per stage card on every refresh.
	/// </summary>
	public GameObject secretAreaChooseItem;

	#region  消息广播

	//注册消息 
	public void Register(string type)
	{
		Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
	}
	public void Obsolete()
	{
	}

	public void EventHandler(string key, Hashtable hash)
	{
		// 如果页面是打开的 才接收消息
		if (gameObject.activeSelf == false)
		{
			return;
		}
		// 重置了组队秘境
		if (key == "ResetSecret")
		{
		    RefreshUI();
		}
	}
	#endregion

	#region 初始化开始

	public override void OnInitialize()
	{
		base.OnInitialize();
		UIEventListener.Get(btn_back).onClick = ClosePage;

		UIEventListener.Get(btn_reset).onClick = (go)=>
		{
			Singleton<SecretStageManager>.Instance.ResetSecretData();
		};
		
		UIEventListener.Get(btn_Team).onClick = (go)=>
		{
			Singleton<MMUIManager>.Instance.OpenWindow("TeamPlayerPopup");
		};


		UIEventListener.Get (btn_left).onClick = (go) => 
		{
		    // Moving left stops at page 1.
		    PageId--;
		    if (PageId < 1)
		    {
		        PageId = 1;
		    }

			RefreshUI();
		};

		UIEventListener.Get (btn_right).onClick = (go) => 
		{
		    PageId++;
		    if (PageId < 1)
		    {
		        PageId = 1;
		    }

			RefreshUI();
		};

		Register("Data");

		// 规则介绍
		UIEventListener.Get(btn_intro).onClick = OpenIntro;
	}

	public override void OnDestroy()
	{
		Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
		base.OnDestroy();
	}

	public override void LoadContent()
	{
		SecretItemList = gameObject.FindDeepChild("SecretItemList");		
		btn_back = gameObject.FindDeepChild("btn_back").gameObject;
		btn_Team = gameObject.FindDeepChild("btn_Team").gameObject;
		btn_intro = gameObject.FindDeepChild("btn_intro").gameObject;
		btn_reset = gameObject.FindDeepChild("btn_reset").gameObject;
		btn_right = gameObject.FindDeepChild ("btn_right").gameObject;
		btn_left = gameObject.FindDeepChild ("btn_left").gameObject;
	}

	public override void OnWindowOpen(Hashtable hash,MMUIWindowInfo windowInfoData)
	{
		base.OnWindowOpen(hash,windowInfoData);

        PageId = 1;
        RefreshUI();

		// Logs a menu-open user behaviour event on each open.
		MonoSingleton<ServerManager>.Instance.UserBehavior("打开菜单", "组队");
	}

	#endregion

	public void RefreshUI()
	{
		// Exactly one of the intro and reset buttons is visible, depending on whether a reset is
		// available.
		btn_intro.SetActive(!Singleton<SecretStageManager>.Instance.IsResetAvailable);

		btn_reset.SetActive(Singleton<SecretStageManager>.Instance.IsResetAvailable);

		// Existing cards are destroyed first, so every refresh rebuilds the grid from scratch.
		SecretItemList.DestroyAllChildren();

		List<TeamSecretInfo> tempList = new List<TeamSecretInfo>();
		if (PageId == 1)
		{
			tempList = Singleton<SecretStageManager>.Instance.AllSecretInfoList.FindAll(t=>t.ID <= 9);
			
			// Arrow visibility is set per page, so only the arrow that leads to the other page is
			// shown.
			btn_left.SetActive(false);
			btn_right.SetActive(true);
		}
		else
		{
			btn_left.SetActive(true);
			btn_right.SetActive(false);
			
			tempList = Singleton<SecretStageManager>.Instance.AllSecretInfoList.FindAll(t=>t.ID > 9);
		}
		
		for (int i = 0; i < tempList.Count; i++)
		{
			GameObject SecretItem = Instantiate(secretAreaChooseItem);
			SecretItem.transform.parent = SecretItemList;
			SecretItem.transform.localScale = Vector3.one;
			// Cards fill a three-column grid, 234 units apart horizontally and 258 vertically.
			// Index 4 lands in column 1, row 1, at (0, -1).
			SecretItem.transform.localPosition = new Vector3(-234f + 234f * (i % 3), 257f - 258f * (i / 3), 0);
			SecretItem.GetComponent<SecretChooseItemUI>().SetThisInfo(tempList[i]);
		}
	}

	public void ClosePage(GameObject btn)
	{
		// Going back reopens CastleWindow before this window is closed.
		Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
        Singleton<MMUIManager>.Instance.CloseWindow("TeamWindow");
    }

	public void OpenIntro(GameObject btn)
	{
		string str = "[87BCCDFF]1.不同秘境需要达到不同的等级解锁\t\t\t" +
			"\r\n" +
			"2.进入组队秘境时,必须选择1个好友一起进入,比自己高10级以内的用户才会进入被选择列表。\t\t" +
			"\r\n" +
			"3.每天有1次进入秘境的机会(所有秘境共享),5:00重置进度和次数\t\t\t" +
			"\r\n" +
			"4.秘境中战胜boss后自动进入下一层,进入下一层会复活所有队员\t\t\t\t\t\t" +
			"\r\n"+
			"5.在秘境中死亡后，可重新进入秘境再次挑战（从死亡的层数开始）\t\t\t\t\t\t" +
			"\r\n"+
			"6.好友的战斗力和双方亲密度有关，最多能到100%[-]\t";
		MessageHelper.ShowNormalText(str, "玩法介绍");
	}
	
}
}
