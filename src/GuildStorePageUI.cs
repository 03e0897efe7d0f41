/*
 * Runs the guild store page: it lists the store's offers as item widgets, shows the guild coin
 * balance and the refresh price, and wires the back, coin and refresh buttons. Awake finds the
 * widgets, binds the buttons and subscribes to "Data" messages. A RefreshGuildStore message
 * rebuilds the whole grid, while GuildGold and SoldGuildStoreItem only redraw the labels and the
 * existing items. theList holds the live item widgets so that RefreshItems can redraw them without
 * creating new ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using IxdeZo.UI;

/// <summary>
/// 帮会商店界面
/// </summary>
public class GuildStorePageUI : MonoBehaviour 
{

	/// <summary>
	/// Item widgets created by the last GenerateItems; the list is cleared and refilled together
	/// with the children of content.
	/// </summary>
	private List<GuildStoreItemUI> theList = new List<GuildStoreItemUI>();

	/// <summary>
	/// Prefab created once per offer; it must carry a GuildStoreItemUI component.
	/// </summary>
	public GameObject StoreItem;


	GameObject btn_back;
	
	UILabel label_guildCoin;

	GameObject btn_guildCoin;


	Transform content;


	UILabel label_refreshPrice;
	
	GameObject btn_refresh;

    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(this.EventHandler, type);
    }

    public void Obsolete()
    {
    }

    public void EventHandler(string key, System.Collections.Hashtable hash)
    {
        // Updates apply only while this page is active and the StoreWindow is open; otherwise the
        // message is dropped.
        if (gameObject.activeSelf && Singleton<MMUIManager>.Instance.IsWindowOpen("StoreWindow"))
        {
            if (key == "RefreshGuildStore")
            {
                RefreshLabel();
                GenerateItems();
            }
            if (key == "GuildGold" || key == "SoldGuildStoreItem")
            {
                RefreshLabel();
                RefreshItems();
            }
        }
    }

    void Awake()
    {
        LoadContent();
        UIEventListener.Get(btn_back).onClick = (go) =>
        {
            Singleton<MMUIManager>.Instance.CloseWindow("StoreWindow");
            // With no recorded source window the page returns to CastleWindow. Otherwise it
            // reopens the source and clears the key, so a later back press does not reuse it.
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
        UIEventListener.Get(btn_guildCoin).onClick = (go) =>
        {
            // Guild members trigger InitGuildMainData; players outside a guild are sent to the
            // create-or-join window instead.
            if (Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.IsInGuild)
            {
                Singleton<GuildDataManager>.Instance.InitGuildMainData();
            }
            else
            {
                Singleton<MMUIManager>.Instance.OpenWindow("GuildCreateJoinWindow");
            }
        };
        // Registration happens once in Awake and OnDestroy removes it, so the handler does not
        // outlive this object.
        Register("Data");
        UIEventListener.Get(btn_refresh).onClick = RefreshStore;

    }

    void OnDestroy()
    {
        Singleton<MessageManager>.Instance.RemoveListener(this.EventHandler, "Data");
    }


    private void LoadContent()
    {
        btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
        label_guildCoin = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_guildCoin");
        content = MMUIHelper.FindDeepChild(gameObject, "content");
        label_refreshPrice = MMUIHelper.FindDeepChild<UILabel>(gameObject,"label_refreshPrice");
        btn_refresh = MMUIHelper.FindDeepChild(gameObject,"btn_refresh").gameObject;
        btn_guildCoin = MMUIHelper.FindDeepChild(gameObject, "btn_guildCoin").gameObject;
    }

    public void RefreshUI()
    {
        GenerateItems();
        RefreshLabel();
    }
    void RefreshStore(GameObject btn)
    {
        // Nothing is redrawn in this method; the grid is rebuilt by the RefreshGuildStore branch
        // of EventHandler.
        Singleton<GuildStoreManager>.Instance.RefreshStore();
    }
    public void RefreshLabel()
    {
        // A refresh price of zero shows the free label instead of the number.
        if (Singleton<GuildStoreManager>.Instance.GuildRefreshPrice == 0)
        {
            label_refreshPrice.text = "免费";
        }
        else
        {
            label_refreshPrice.text = Singleton<GuildStoreManager>.Instance.GuildRefreshPrice.ToString();
        }
        label_guildCoin.text = Singleton<GuildDataManager>.Instance.MyGuildGoldNumber.ToString();
        
    }

    public void GenerateItems()
    {
        // Old widgets are destroyed and the list is cleared before rebuilding, so repeated calls
        // do not stack items.
        MMUIHelper.DestroyAllChildren(content);
        content.GetComponent<UIScrollView>().ResetPosition();
        theList.Clear();
        //当商店获得数据之后再生成下面的GameObject

        for (int i = 0; i < Singleton<GuildStoreManager>.Instance.AllGuildStoreInfo.Count; i++ )
        {
            Vector3 storePos = new Vector3(-230f,97f,0f);
            GameObject go = (GameObject)Object.Instantiate(StoreItem);
            go.transform.parent = content;
            go.transform.localScale = Vector3.one;
            // Entries are fetched by key i + 1 while i runs from 0, so the i-th widget shows entry
            // i + 1.
            go.GetComponent<GuildStoreItemUI>().SetStoreItem(Singleton<GuildStoreManager>.Instance.AllGuildStoreInfo[i + 1]);
            // Items fill a two-row grid column by column: i / 2 picks a column 220 apart and i % 2
            // picks a row 315 apart. For example, i = 3 gives (-230 + 220, 97 - 315), which is
            // (-10, -218).
            go.transform.localPosition = storePos +new Vector3(220f * (i / 2), -315 * (i % 2));
            theList.Add(go.GetComponent<GuildStoreItemUI>());
        }
    }


    public void RefreshItems()
    {
        // Each existing widget is redrawn from its stored offer, and no widgets are created or
        // removed.
        if (theList.Count != 0)
        {
            theList.ForEach(t => t.RefreshUI());
        }
    }
}
