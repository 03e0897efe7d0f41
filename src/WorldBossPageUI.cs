/*
 * Runs the world store page. Awake finds its child objects, wires the back, currency and refresh
 * buttons, and subscribes to "Data" messages, which OnDestroy removes. Messages act only while the
 * page is active and "StoreWindow" is open. A store refresh rebuilds every item card, while
 * currency or sale updates redraw the labels and the existing cards.
 */
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldBossPageUI : MonoBehaviour
{
	private GameObject btn_back;

	private UILabel label_guildCoin;

	private GameObject btn_guildCoin;

	private Transform content;

	private UILabel label_refreshPrice;

	private GameObject btn_refresh;

	public GameObject StoreItem;

	/// <summary>
	/// Holds the cards made by GenerateItems, so RefreshItems can update them without rebuilding.
	/// </summary>
	private List<WorldStoreItemUI> theList = new List<WorldStoreItemUI>();

	public void Register(string type)
	{
		Singleton<MessageManager>.Instance.AddListener(new MessageDelegate(this.EventHandler), type);
	}

	public void Obsolete()
	{
	}

	public void EventHandler(string key, Hashtable hash)
	{
		if (base.gameObject.activeSelf && Singleton<MMUIManager>.Instance.IsWindowOpen("StoreWindow"))
		{
			if (key == "RefreshWorldStore")
			{
				this.RefreshLabel();
				this.GenerateItems();
			}
			if (key == "CourageEssence" || key == "SoldWorldStoreItem")
			{
				this.RefreshLabel();
				this.RefreshItems();
			}
		}
	}

	private void Awake()
	{
		this.LoadContent();
		UIEventListener.Get(this.btn_back).onClick = delegate(GameObject go)
		{
			Singleton<MMUIManager>.Instance.CloseWindow("StoreWindow");
			// Goes back to the window stored in StoreWindowUI.sourceWindowKey and then clears it,
			// or opens "CastleWindow" when the key is empty.
			if (string.IsNullOrEmpty(StoreWindowUI.sourceWindowKey))
			{
				Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
			}
			else
			{
				Singleton<MMUIManager>.Instance.OpenWindow(StoreWindowUI.sourceWindowKey);
				StoreWindowUI.sourceWindowKey = string.Empty;
			}
		};
		UIEventListener.Get(this.btn_guildCoin).onClick = delegate(GameObject go)
		{
			Singleton<WorldBossManager>.Instance.OpenBaseWindow();
		};
		this.Register("Data");
		UIEventListener.Get(this.btn_refresh).onClick = new UIEventListener.VoidDelegate(this.RefreshStore);
	}

	private void OnDestroy()
	{
		Singleton<MessageManager>.Instance.RemoveListener(new MessageDelegate(this.EventHandler), "Data");
	}

	private void LoadContent()
	{
		this.btn_back = MMUIHelper.FindDeepChild(base.gameObject, "btn_back").gameObject;
		this.label_guildCoin = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_guildCoin");
		this.content = MMUIHelper.FindDeepChild(base.gameObject, "content");
		this.label_refreshPrice = MMUIHelper.FindDeepChild<UILabel>(base.gameObject, "label_refreshPrice");
		this.btn_refresh = MMUIHelper.FindDeepChild(base.gameObject, "btn_refresh").gameObject;
		this.btn_guildCoin = MMUIHelper.FindDeepChild(base.gameObject, "btn_guildCoin").gameObject;
	}

	public void RefreshUI()
	{
		this.GenerateItems();
		this.RefreshLabel();
	}

	private void RefreshStore(GameObject btn)
	{
		Singleton<WorldStoreManager>.Instance.RefreshStore();
	}

	public void RefreshLabel()
	{
		// A price of 0 shows the free text instead of a number.
		if (Singleton<WorldStoreManager>.Instance.WorldRefreshPrice == 0)
		{
			this.label_refreshPrice.text = "免费";
		}
		else
		{
			this.label_refreshPrice.text = Singleton<WorldStoreManager>.Instance.WorldRefreshPrice.ToString();
		}
		this.label_guildCoin.text = Singleton<WorldBossManager>.Instance.MyCourageEssenceNumber.ToString();
	}

	public void GenerateItems()
	{
		MMUIHelper.DestroyAllChildren(this.content);
		this.content.GetComponent<UIScrollView>().ResetPosition();
		// Cleared together with the destroyed children, so it holds only the current cards.
		this.theList.Clear();
		for (int i = 0; i < Singleton<WorldStoreManager>.Instance.AllWorldStoreInfo.Count; i++)
		{
			Vector3 vector = new Vector3(-230f, 97f, 0f);
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.StoreItem);
			gameObject.transform.parent = this.content;
			gameObject.transform.localScale = Vector3.one;
			// Slot i reads AllWorldStoreInfo at i + 1, so the entries are looked up at 1 through
			// Count.
			gameObject.GetComponent<WorldStoreItemUI>().SetStoreItem(Singleton<WorldStoreManager>.Instance.AllWorldStoreInfo[i + 1]);
			// Cards fill two rows: even i at y = 97 and odd i at y = -218, with each pair shifting
			// 220 to the right. For example, i = 0 goes to (-230, 97) and i = 3 to (-10, -218).
			gameObject.transform.localPosition = vector + new Vector3((float)(220 * (i / 2)), (float)(-315 * (i % 2)), 0f);
			this.theList.Add(gameObject.GetComponent<WorldStoreItemUI>());
		}
	}

	public void RefreshItems()
	{
		if (this.theList.Count != 0)
		{
			this.theList.ForEach(delegate(WorldStoreItemUI t)
			{
				t.RefreshUI();
			});
		}
	}
}
