/*
 * Main PVP window. It switches between an arena page and a rank page and shows the remaining
 * challenge count. Button clicks either switch the page directly or ask PvpManager and
 * DailyDataManager to act. The results come back as messages on the "Data" channel, and
 * EventHandler reacts to them according to pageKey, the name of the page that is currently shown.
 * OnInitialize registers the listener and OnDestroy removes it, and the handler ignores messages
 * while the window is inactive.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.UI;
using IxdeZo.Data;
namespace IxdeZo.UI
{
    public class PvpWindowUI : MMUIBaseWindow
    {
        #region UI组件声明
        GameObject btn_back;
        GameObject btn_change;
        GameObject btn_challengeTimes;
        UILabel label_time;
        GameObject btn_arena;
        GameObject btn_rank;
        GameObject btn_addTimes;

        GameObject arenaPage;

        GameObject rankPage;
        /// <summary>
        /// Holds "arena" or "rank", set only by ChoosePage and OpenPvpRank. EventHandler checks it
        /// to decide which messages apply.
        /// </summary>
        string pageKey;
        #endregion
        #region 基础处理
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }
        /// <summary>
        /// Handles messages from the "Data" channel, and only while the window is active.
        /// "enterPvp" and "refreshPvpList" redraw the arena page only if it is the current page.
        /// "getPvpRank" switches to the rank page from either page. "purchaseTimeSuccess" and
        /// "endPvp" refresh the challenge count while the arena page is shown.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (gameObject.activeSelf && key == "enterPvp")
            {
                if (pageKey == "arena")
                {
                    ChoosePage(btn_arena);
                }
            }

            if (gameObject.activeSelf && key == "refreshPvpList")
            {
                if (pageKey == "arena")
                {
                    ChoosePage(btn_arena);
                }
            }
            if (gameObject.activeSelf && key == "getPvpRank")
            {
                ChoosePage(btn_rank);
            }
            if (gameObject.activeSelf)
            {
                if (key == "purchaseTimeSuccess" || key == "endPvp")
                {
                    if (pageKey == "arena")
                    {
                        RefreshUI();
                    }
                }
            }
            if (gameObject.activeSelf && key == "getPvpRank")
            {
                if (pageKey == "arena")
                {
                    OpenPvpRank();
                }
            }
        }

        #endregion
        #region 生命周期
        /// <summary>
        /// 初始化
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            // Pairs with the RemoveListener in OnDestroy.
            Register("Data");
            UIEventListener.Get(btn_arena).onClick = ChoosePage;
            // The rank button does not switch pages itself. It only requests the rank, and the
            // switch happens when a "getPvpRank" message reaches EventHandler.
            UIEventListener.Get(btn_rank).onClick = StartServerRank;
            UIEventListener.Get(btn_back).onClick = ClosePage;
            UIEventListener.Get(btn_change).onClick = RefreshPvpList;
            UIEventListener.Get(btn_addTimes).onClick = AddPvpTimes;
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // The "Page" value "Arena" opens the arena page, and any other value opens the rank
            // page. Without the key, the window defaults to the arena page.
            if (hash.Contains("Page"))
            {
                if (hash["Page"].ToString() == "Arena")
                {
                    ChoosePage(btn_arena);
                }
                else
                {
                    ChoosePage(btn_rank);
                }
            }
            else
            {
                ChoosePage(btn_arena);
            }
            MonoSingleton<ServerManager>.Instance.UserBehavior("打开菜单", "竞技");
        }
        #endregion
        #region Tool方法和UI初始化
        public override void LoadContent()
        {
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_change = MMUIHelper.FindDeepChild(gameObject, "btn_change").gameObject;
            btn_challengeTimes = MMUIHelper.FindDeepChild(gameObject, "btn_challengeTimes").gameObject;
            // label_time is searched only under btn_challengeTimes, not under the whole window.
            label_time = MMUIHelper.FindDeepChild<UILabel>(btn_challengeTimes, "label_time");
            btn_arena = MMUIHelper.FindDeepChild(gameObject, "btn_arena").gameObject;
            btn_rank = MMUIHelper.FindDeepChild(gameObject, "btn_rank").gameObject;

            arenaPage = MMUIHelper.FindDeepChild(gameObject, "arenaPage").gameObject;
            rankPage = MMUIHelper.FindDeepChild(gameObject, "rankPage").gameObject;
            btn_addTimes = MMUIHelper.FindDeepChild(gameObject, "btn_addTimes").gameObject;

        }

        /// <summary>
        /// Picks the page by the button's name: "btn_arena" selects the arena page, and any other
        /// button selects the rank page. First it resets both tab sprites and hides both pages, so
        /// exactly one tab is highlighted and one page is shown afterward.
        /// </summary>
        public void ChoosePage(GameObject btn)
        {
            btn_arena.GetComponent<UISprite>().spriteName = "beibao_button_2";
            btn_arena.GetComponent<UIButton>().normalSprite = "beibao_button_2";
            btn_rank.GetComponent<UISprite>().spriteName = "beibao_button_2";
            btn_rank.GetComponent<UIButton>().normalSprite = "beibao_button_2";

            arenaPage.gameObject.SetActive(false);
            rankPage.gameObject.SetActive(false);
            if (btn.name == "btn_arena")
            {
                // The arena page also shows the challenge count, so that count is refreshed before
                // the page is shown.
                RefreshUI();
                btn_arena.GetComponent<UISprite>().spriteName = "beibao_button_1";
                btn_arena.GetComponent<UIButton>().normalSprite = "beibao_button_1";

                arenaPage.gameObject.SetActive(true);
                pageKey = "arena";
                arenaPage.GetComponent<ArenaPageUI>().RefreshUI();
                btn_change.gameObject.SetActive(true);
                btn_challengeTimes.gameObject.SetActive(true);
            }
            else
            {
                btn_rank.GetComponent<UISprite>().spriteName = "beibao_button_1";
                btn_rank.GetComponent<UIButton>().normalSprite = "beibao_button_1";
                rankPage.gameObject.SetActive(true);
                pageKey = "rank";
                rankPage.GetComponent<PvpRankPageUI>().RefreshUI();
                // The refresh-list and challenge-count buttons belong only to the arena page.
                btn_change.gameObject.SetActive(false);
                btn_challengeTimes.gameObject.SetActive(false);
            }
        }

        public void StartServerRank(GameObject btn)
        {
            Singleton<PvpManager>.Instance.GetPvpRank();
        }

        public void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("PvpWindow");
            // Going back closes this window and then opens CastleWindow in its place.
            Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
        }

        public void RefreshUI()
        {
            // Only the challenge count label is refreshed here, taken from
            // DailyDataManager.LeftPvpRushTime.
            label_time.text = Singleton<DailyDataManager>.Instance.LeftPvpRushTime.ToString();       
        }

        public void AddPvpTimes(GameObject btn)
        {
            Singleton<DailyDataManager>.Instance.PurchaseTimes(PurchaseTimesType.Pvp);
        }

        /// <summary>
        /// Shows the rank page like ChoosePage's rank branch. It does not reset the arena tab or
        /// hide arenaPage.
        /// </summary>
        public void OpenPvpRank()
        {
            btn_rank.GetComponent<UISprite>().spriteName = "beibao_button_1";
            btn_rank.GetComponent<UIButton>().normalSprite = "beibao_button_1";
            rankPage.gameObject.SetActive(true);
            pageKey = "rank";
            rankPage.GetComponent<PvpRankPageUI>().RefreshUI();
            btn_change.gameObject.SetActive(false);
            btn_challengeTimes.gameObject.SetActive(false);
        }

        void RefreshPvpList(GameObject btn)
        {
            Singleton<PvpManager>.Instance.RefreshPvpList();
        }
        #endregion
    }
}
