/*
 * Fills one row of a guild genius-fragment request and sends a fragment when its button is
 * clicked. Awake finds the child widgets and binds the send button. InitItem shows the requesting
 * member and the request's progress text and fill bar. It also shows the hero's own fragments
 * against the amount needed for that genius's next level, and stores the data for the click
 * handler. OnSendButtonClick checks several conditions, each with its own short message, before
 * asking the guild data manager to send.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
 public class GeniusRequestItemUI : MonoBehaviour
 {
     //组件
     UILabel name;
     UILabel ProgressLabel;
     UILabel myFragLabel;
     UILabel geniusNameLabel;
     GameObject btn_sendGift;
     UISprite fillamount;
     UISprite geniusIcon;
     UISprite geniusLine;

     //变量
     public GeniusGiftRequestData thisData;
     //函数
     void Awake()
     {
         LoadContent();
         UIEventListener.Get(btn_sendGift).onClick = OnSendButtonClick;
     }

     void LoadContent()
     {
         name = MMUIHelper.FindDeepChild(gameObject, "name").gameObject.GetComponent<UILabel>();
         ProgressLabel = MMUIHelper.FindDeepChild(gameObject, "explabel").gameObject.GetComponent<UILabel>();
         myFragLabel = MMUIHelper.FindDeepChild(gameObject, "geniusCount").gameObject.GetComponent<UILabel>();
         btn_sendGift = MMUIHelper.FindDeepChild(gameObject, "btn_send").gameObject;
         geniusIcon = MMUIHelper.FindDeepChild(gameObject, "icon").gameObject.GetComponent<UISprite>();
         geniusLine = MMUIHelper.FindDeepChild(gameObject, "K").gameObject.GetComponent<UISprite>();
         fillamount = MMUIHelper.FindDeepChild(gameObject, "fillbar").gameObject.GetComponent<UISprite>();
         geniusNameLabel = MMUIHelper.FindDeepChild(gameObject, "geniusName").gameObject.GetComponent<UILabel>();
         
     }
     public void InitItem(GeniusGiftRequestData data)
     {

         int mygeniusNum = User.Me.CurHero.GeniusFragList[data.GeniusID];
         // my is the target shown after the slash. It starts at 10, is replaced by the genius's
         // entry in AllGeniusList, and is then replaced again by the hero's own entry if the hero
         // owns that genius, so the owned copy wins.
         int my;
         my = 10;
         foreach (GeniusInfo myinf in GeniusManager.Instance.AllGeniusList)
         {
             if (myinf.Id == data.GeniusID)
             {
                 my = (int)myinf.unlockNextLevelHonour;
             }
         }
         foreach (GeniusInfo inf in User.Me.CurHero.GeniusList)
         {
             if (inf.Id == data.GeniusID)
             {
                 my = (int)inf.unlockNextLevelHonour;
             }
         }
         geniusNameLabel.text = GeniusManager.Instance.GetGeniusInfoById(data.GeniusID).GeniusName;
         name.text = data.MemberName;
         ProgressLabel.text = data.CurNumber + "/" + data.TotalNeedNumber;
         myFragLabel.text = mygeniusNum + "/" + my;
         // A target of -1 is shown as MAX instead of a number.
         if (my == -1)
         {
             myFragLabel.text = mygeniusNum + "/" + "MAX";
         }
         geniusIcon.spriteName = GeniusUIUtil.GetGeniusIconSprite(GeniusManager.Instance.GetGeniusInfoById(data.GeniusID));
         geniusLine.spriteName = GeniusUIUtil.GetGeniusFrameSprite(GeniusManager.Instance.GetGeniusInfoById(data.GeniusID));
         // The normal sprite is set first, so the greyed sprite below only appears when its
         // condition holds for this data.
         btn_sendGift.GetComponent<UISprite>().spriteName = "kuang_button_4";
         btn_sendGift.GetComponent<UIButton>().normalSprite = "kuang_button_4";
         // Fraction of the request already filled. For example, 3 of 10 gives 0.3. Float casts
         // keep the partial fill.
         fillamount.fillAmount = (float)data.CurNumber / (float)data.TotalNeedNumber;
         // The button is greyed when this member has no gifts left for the request or the request
         // is already full. OnSendButtonClick checks these same conditions again.
         if (data.MyGiftTimeRemain == 0 || data.CurNumber>= data.TotalNeedNumber)
         {
             btn_sendGift.GetComponent<UISprite>().spriteName = "kuang_button_4_1";
             btn_sendGift.GetComponent<UIButton>().normalSprite = "kuang_button_4_1";
         }
         thisData = data;
     }

     void OnSendButtonClick(GameObject btn)
     {
         // Checks run in this order: no gifts left, own request, request already full, no
         // fragments of that genius. The first one that fails shows its message and stops the
         // send.
         if (thisData.MyGiftTimeRemain == 0)
         {
             MessageHelper.ShowShortMessage("你对该请求的赠送次数已用完");
             return;
         }
         if (thisData.MemberName == User.Me.CurHero.UserHeroName)
         {
             MessageHelper.ShowShortMessage("不能给自己赠送碎片！");
             return;
         }
         if (thisData.CurNumber >= thisData.TotalNeedNumber)
         {
             MessageHelper.ShowShortMessage("该请求已经被赠送满额");
             return;
         }
         if (!(User.Me.CurHero.GeniusFragList[thisData.GeniusID] > 0))
         {
             MessageHelper.ShowShortMessage("你的碎片不足！");
             return;
         }
         // The amount passed is the genius's GiftNum from its info, along with the request, genius
         // and member IDs.
         GuildDataManager.Instance.TrySendAGeniusFrag(thisData.RequestID, thisData.GeniusID, thisData.MemberUUID, GeniusManager.Instance.GetGeniusInfoById(thisData.GeniusID).GiftNum);
     }
 }

}
