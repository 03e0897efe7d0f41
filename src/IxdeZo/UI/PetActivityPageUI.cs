/*
 * Drives the pet activity page, reading all of its data from the PetActivityManager singleton: a
 * chest progress bar with the score, two draw buttons with prices, a rank-reward list and a live
 * ranking list. Awake finds the child widgets, subscribes EventHandler to "Data" messages and
 * wires the buttons. OnEnable hides the ranking and asks the manager for fresh ranks. Messages
 * that arrive while the page is active and the EDActivityPopup window is open trigger RefreshRank,
 * or RefreshChest followed by RefreshUI. Both lists are fed to a LoopScrollView, with a callback
 * that fills each row.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using XLua;
namespace IxdeZo.UI
{
  [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
  [XLua.LuaCallCSharp(XLua.GenFlag.No)]
  public class PetActivityPageUI : BaseSecondPage
  {
      private UISprite rewardBg;
      private UISprite rankBg;
      private LoopScrollView rewardScrollView;
      private LoopScrollView rankScrollView;
      private GameObject myRankBg;
      private GameObject btn_tence;
      private GameObject btn_once;
      private UILabel label_rank;
      private UISprite fullFillSprite;
      private UILabel label_score;
      private GameObject diamond_pic;
      private UILabel label_tencePrice;
      private UILabel label_oncePrice;
      private UITexture backTexture;
      private Texture targetTexture;
      /// <summary>
      /// Keeps its previous value, 0 until first set, when the activity dictionary has no
      /// "btn_petActivity" entry; RefreshUI only themes the page while it is above 0.
      /// </summary>
      private int activityVersion;

      [SerializeField]
      private ActivityChestHelper[] chests;
      private List<GameObject> RankRewardList = new List<GameObject>();
      
      
      /// <summary>
      /// Subscribes EventHandler under the given message type; OnDestroy removes it only for
      /// "Data", which is the type Awake passes.
      /// </summary>
      public void Register(String type)
      {
          Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
      }

      public void Obsolete()
      {
      }

      /// <summary>
      /// Ignores every message while the page is inactive, and both handled keys also need the
      /// EDActivityPopup window to be open.
      /// </summary>
      public void EventHandler(string key, Hashtable hash)
      {
          if (gameObject.activeSelf)
          {
              if (key == "getPetActivityRank" && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))//收到宠物活动排行更新消息
              {
                  // Reveals the ranking list that OnEnable hid, now that a rank update has
                  // arrived.
                  rankScrollView.gameObject.SetActive(true);
                  RefreshRank();
              }
              if (key == "PetActivityChest" && Singleton<MMUIManager>.Instance.IsWindowOpen("EDActivityPopup"))//收到宠物活动宝箱更新消息
              {
                  RefreshChest();
                  RefreshUI();
              }

          }
      }

      void OnEnable()
      {
          // The ranking list stays hidden from here until a getPetActivityRank message reaches
          // EventHandler.
          rankScrollView.gameObject.SetActive(false);
          Singleton<PetActivityManager>.Instance.GetPetActivityRank();
      }

      public override void RefreshUI()
      {
          if (Singleton<EDActivityManager>.Instance.AllActivityDic.ContainsKey("btn_petActivity"))
          {
             activityVersion = Singleton<PetActivityManager>.Instance.activityType;
          }
          // Versions 1 to 4 each get their own timer label position; versions 2 to 4 also write
          // the activity's date range into it.
          if (activityVersion >0)
          {
          
                  string url = "NewResource\\UITexture\\4.6.1_a_" + activityVersion;
                  // The texture is loaded from Resources at most once per page instance; later
                  // refreshes reuse the cached one.
                  if (targetTexture == null)
                  {
                      targetTexture = Resources.Load<Texture>(url);
                      backTexture.mainTexture = targetTexture;
                  }
                  else
                  {
                      backTexture.mainTexture = targetTexture;
                  }
                  
                  if (activityVersion == 1)
                  {

                      label_timecount.transform.localPosition = new Vector3(-202, 29, 0);
                   
                  }
                  else if (activityVersion == 2)
                  {
                      label_timecount.transform.localPosition = new Vector3(53, 153, 0);
                      // The shown range ends one day before EndDate, and both ends are formatted
                      // as month.day.
                      label_timecount.text = Singleton<EDActivityManager>.Instance.AllActivityDic["btn_petActivity"].BeginDate.ToString("MM.dd") + "-" + Singleton<EDActivityManager>.Instance.AllActivityDic["btn_petActivity"].EndDate.AddDays(-1).ToString("MM.dd");

                  }
                  else if (activityVersion == 3)
                  {
                      label_timecount.transform.localPosition = new Vector3(-202, 33, 0);
                      label_timecount.text = Singleton<EDActivityManager>.Instance.AllActivityDic["btn_petActivity"].BeginDate.ToString("MM.dd") + "-" + Singleton<EDActivityManager>.Instance.AllActivityDic["btn_petActivity"].EndDate.AddDays(-1).ToString("MM.dd");

                  }
                  else if (activityVersion == 4)
                  {
                      label_timecount.transform.localPosition = new Vector3(-202, 33, 0);
                      label_timecount.text = Singleton<EDActivityManager>.Instance.AllActivityDic["btn_petActivity"].BeginDate.ToString("MM.dd") + "-" + Singleton<EDActivityManager>.Instance.AllActivityDic["btn_petActivity"].EndDate.AddDays(-1).ToString("MM.dd");

                  }

          }
          // A free draw hides the diamond icon and shows a count instead of OncePrice; the
          // ten-draw price is always shown.
          diamond_pic.SetActive(!Singleton<PetActivityManager>.Instance.IsDrawingFree);
          if (Singleton<PetActivityManager>.Instance.IsDrawingFree)
          {
              label_oncePrice.text = "[EAB27EFF]次数[-] 1/1";
          }
          else
          {
              label_oncePrice.text = Singleton<PetActivityManager>.Instance.OncePrice.ToString();
          }
          label_tencePrice.text = Singleton<PetActivityManager>.Instance.TencePrice.ToString();
          RefreshChest();
          RefreshRankReward();
      }

      void Awake()
      {

          // LoadContent has to run first, since the button fields used just below are null until
          // it finds them.
          LoadContent(); 
          Register("Data");
          UIEventListener.Get(btn_tence).onClick = PurchaseTenceShankehand;
          UIEventListener.Get(btn_once).onClick = PurchaseOnceShankehand;
          ActivityTips = "1.活动期间抽取可以获得对应积分。\r\n2.活动截止时，积分达到排行榜要求的玩家可获得活动排行榜奖励，奖励通过邮件发放。\r\n3.排行榜截止时间与奖励发放时间都为活动截止日后一天早上5:00";
      }

      void OnDestroy()
      {
          // Must use the same type string that Awake passed to Register, or the listener is not
          // removed.
          Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
      }

      
      /// <summary>
      /// Looks up each widget by child name anywhere under this page; label_rank is searched only
      /// under myRankBg.
      /// </summary>
      public void LoadContent()
      {
          rewardBg = MMUIHelper.FindDeepChild<UISprite>(gameObject, "rewardBg");
          rankBg = MMUIHelper.FindDeepChild<UISprite>(gameObject, "rankBg");
          rewardScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "rewardScrollView");
          rankScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "rankScrollView");
          myRankBg =  MMUIHelper.FindDeepChild(gameObject, "myRankBg").gameObject;
          label_rank = MMUIHelper.FindDeepChild<UILabel>(myRankBg, "label_rank");
          btn_tence = MMUIHelper.FindDeepChild(gameObject, "btn_tence").gameObject;
          btn_once = MMUIHelper.FindDeepChild(gameObject, "btn_once").gameObject;
          fullFillSprite = MMUIHelper.FindDeepChild<UISprite>(gameObject, "fullFillSprite");
          label_timecount = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_timecount");
          label_score = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_score");
          diamond_pic = MMUIHelper.FindDeepChild(gameObject, "diamond_pic").gameObject;
          label_tencePrice = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_tencePrice");
          label_oncePrice = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_oncePrice");
          backTexture = MMUIHelper.FindDeepChild<UITexture>(gameObject, "backTexture");
      }

      /// <summary>
      /// Updates each chest widget, then turns the score into a bar fill. The bar is split into
      /// Count + 1 equal parts: one part for each reached chest, plus the fraction of the way to
      /// the next chest. Example: four chests with targets 100, 200, 300 and 400 and ids 1 to 4,
      /// chests 1 and 2 done, score 250. That gives temaxid 2, temaxtarget 200, next target 300,
      /// fraction 50/100 = 0.5, div 0.2, so the fill is 0.2 × 2 + 0.5 × 0.2 = 0.5.
      /// </summary>
      public void RefreshChest()
      {
          foreach (ActivityChestHelper chest in chests)
          {
              chest.SetChestInfo(Singleton<PetActivityManager>.Instance.AllPetChestInfo[chest.Id]);
          }
          int temaxid = 0;
          int temaxtarget = 0;
          int maxtarget = 0;
          int nextChestScore = 0;

          //算每个箱子的长度、
          foreach (var v in Singleton<PetActivityManager>.Instance.AllPetChestInfo)
          {
              if (v.Value.IsCompleted==true)
              {
                  temaxtarget = (int)v.Value.TargetValue;
                  temaxid = v.Value.ID;
              }
              maxtarget = (int)v.Value.TargetValue;
          }

          // When every chest is done, nextChestScore stays 0, so "all" is negative; the fill is
          // then set to 1 below.
          if (temaxtarget < maxtarget)
              nextChestScore = (int)Singleton<PetActivityManager>.Instance.AllPetChestInfo[temaxid + 1].TargetValue;
          
          

          // The span and the progress are both measured from the last completed chest's target.
          // With no chest completed, that base is 0 and the next chest is looked up by key 1, so
          // chest keys are expected to run consecutively from 1.
          int all = nextChestScore - temaxtarget;
          int come = (int)Singleton<PetActivityManager>.Instance.AllScore - temaxtarget;
          float tefillAmount = ((float)come) / all;

          float div = (1f / (Singleton<PetActivityManager>.Instance.AllPetChestInfo.Count + 1));
          float total = div * temaxid + tefillAmount * div;
          // Clamped to 1 past the end, and forced to 1 once a completed chest's target reaches the
          // highest target.
          fullFillSprite.fillAmount = (total > 1 || (temaxid > 0 && temaxtarget >= maxtarget)) ? 1 : total;

          label_score.text = Singleton<PetActivityManager>.Instance.AllScore.ToString();
      }

      /// <summary>
      /// Both draw buttons go through ShakeHand, passing the matching purchase method as the
      /// callback along with the clicked button.
      /// </summary>
      private void PurchaseOnceShankehand(GameObject btn)
      {
          Singleton<GeniusStoreManager>.Instance.ShakeHand(PurchaseOnce,btn);
      }

      private void PurchaseTenceShankehand(GameObject btn)
      {
          Singleton<GeniusStoreManager>.Instance.ShakeHand(PurchaseTence,btn);
      }

      private void PurchaseOnce(GameObject btn) 
      {
          Singleton<PetActivityManager>.Instance.PurchaseOnce();
      }

      private void PurchaseTence(GameObject btn) 
      {
          Singleton<PetActivityManager>.Instance.PurchaseTence();
      }
      public void RefreshRankReward()
      {
          // The background grows by 47 per reward row on top of a base of 37 and is capped at 168:
          // two rows give 131, and three or more give 168.
          List<LoopItemData> items = new List<LoopItemData>();
          List<PetRankRewardInfo> rankRewardList = new List<PetRankRewardInfo>();
          rankRewardList = Singleton<PetActivityManager>.Instance.RankRewardList;

          //奖励背景大小
          rewardBg.height = 37 + rankRewardList.Count * 47 >= 168 ? 168 : 37 + rankRewardList.Count * 47;
          for (int i = 0;i<rankRewardList.Count;i++)
          {
              items.Add(new ActivityRankRewardItemUI.RankLoopData(rankRewardList[i]));
          }
          // The scroll view calls OnInitRankRewardData to fill each row widget from its
          // RankLoopData.
          rewardScrollView.CommonInitOrReset(items, OnInitRankRewardData);
      }

      private void OnInitRankRewardData(LoopItemObject heroData, LoopItemData itemData)
      {

          // The as-cast relies on every item in this list being a RankLoopData built in
          // RefreshRankReward.
          ActivityRankRewardItemUI.RankLoopData theItemData = itemData as ActivityRankRewardItemUI.RankLoopData;
          ActivityRankRewardItemUI itemUI = heroData.widget.GetComponent<ActivityRankRewardItemUI>();
          itemUI.SetRankReward(theItemData.TheRankReward);



      }

      public void RefreshRank()
      {
          List<LoopItemData> items = new List<LoopItemData>();
          List<PetActivityRankInfo> rankList = new List<PetActivityRankInfo>();

          rankList = Singleton<PetActivityManager>.Instance.PetActivityScoreRank;

          // Formatted first, then replaced with the not-ranked text when MyRank is 0 or below.
          label_rank.text = string.Format("第[6DF144FF]{0}[-]名",Singleton<PetActivityManager>.Instance.MyRank.ToString());

          if (Singleton<PetActivityManager>.Instance.MyRank <= 0)
          {
              label_rank.text = "未上榜";
          }

          //排行背景大小
          rankBg.height = 168;
          for (int i = 0; i < rankList.Count; i++)
          {
              items.Add(new PetActivityRankUI.RankLoopData(rankList[i]));
          }
          // Rows are filled through OnInitRankData; the score label is refreshed here as well as
          // in RefreshChest.
          rankScrollView.CommonInitOrReset(items, OnInitRankData);

          label_score.text = Singleton<PetActivityManager>.Instance.AllScore.ToString();
      }

      private void OnInitRankData(LoopItemObject heroData, LoopItemData itemData)
      {

          PetActivityRankUI.RankLoopData theItemData = itemData as PetActivityRankUI.RankLoopData;
          PetActivityRankUI itemUI = heroData.widget.GetComponent<PetActivityRankUI>();
          // SetPvpInfo stores the entry and redraws the row at once.
          itemUI.SetPvpInfo(theItemData.TheRankReward);



      }

  }
}
