/*
 * Fills one activity detail page for the double-reward and discount activities. Awake looks up the
 * labels and the go button once. The host window then calls SetActivityInfo to write the date
 * range, and RefreshUI to write the title, body and button text for CurrentType and to bind the go
 * button to its destination. RefreshUI also keeps the body text in ActivityTips, which the help
 * button shows as the activity rules.
 */
using UnityEngine;

using FensaVel;
using FensaVel.UI;
using FensaVel.Guider;
using IxdeZo.Data;
using XLua;


[LuaCallCSharp(GenFlag.No)]
public class DoublePageUI : BaseSecondPage
{
    /// <summary>
    /// Chooses which branch of RefreshUI fills the page; a value not listed there leaves the labels
    /// and the go button's handler as they were.
    /// </summary>
    public DoubleActivityType CurrentType;

    UILabel label_title;
    UILabel label_content;
    UILabel label_btn;
    GameObject btn_go;

    /// <summary>
    /// SetActivityInfo and RefreshUI both write to the fields found here, so they rely on this
    /// lookup having run first.
    /// </summary>
    private void Awake()
    {
        LoadContent();
    }

    private void LoadContent()
    {
        // Each name passed here must match a child object in the page prefab; the btn_go lookup is
        // dereferenced at once, so that child has to be present.
        label_timecount = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_timecount");
        label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
        label_content = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_content");
        label_btn = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_btn");
        btn_go = MMUIHelper.FindDeepChild(gameObject, "btn_go").gameObject;
    }

    public override void SetActivityInfo(IxdeZo.Data.ActivityInfo activity)
    {
        // A null activity leaves the time label unchanged.
        if (activity == null)
        {
            return;
        }
        // A BeginDate at or before year 1000, such as a default DateTime of year 1, is treated as
        // having no dated window, so a fixed "during game operation" text replaces the range.
        if (activity.BeginDate <= new System.DateTime(1000, 1, 1))
        {
            label_timecount.text = "游戏运营期间";
        }
        else
        {
            // Month and day are formatted with a literal 5 o'clock suffix; for example a BeginDate
            // of March 7 and an EndDate of March 14 give 03月07日5点到03月14日5点.
            label_timecount.text = activity.BeginDate.ToString("MM月dd日5点") + "到" + activity.EndDate.ToString("MM月dd日5点");
        }
    }

    /// <summary>
    /// Each case sets the three labels and assigns, rather than adds, the go button's click
    /// handler, so repeated refreshes replace the old handler instead of stacking them. Each
    /// handler closes the popup after jumping or opening its window, except when the required
    /// module is still locked.
    /// </summary>
    public override void RefreshUI()
    {
        switch (CurrentType)
        {
            case DoubleActivityType.DoubleDungeon:
                label_title.text = "魔塔翻倍";
                label_content.text = "活动期间，魔塔免费次数翻倍。";
                label_btn.text = "前往魔塔";
                UIEventListener.Get(btn_go).onClick = (delegate(GameObject go)
                {
                    JumpHelper.JumpTo("DungeonWindow");
                    MMUIManager.Instance.CloseWindow("EDActivityPopup");
                });
                break;

            case DoubleActivityType.DoubleSecret:
                label_title.text = "秘境翻倍";
                label_content.text = "活动期间，组队秘境获得的奖励翻倍。";
                label_btn.text = "前往秘境";
                UIEventListener.Get(btn_go).onClick = (delegate(GameObject go)
                {
                    JumpHelper.JumpTo("TeamWindow");
                    MMUIManager.Instance.CloseWindow("EDActivityPopup");
                });
                break;

            case DoubleActivityType.DoublePvp:
                label_title.text = "比武场翻倍";
                label_content.text = "活动期间，比武场免费次数翻倍。";
                label_btn.text = "前往竞技";
                UIEventListener.Get(btn_go).onClick = (delegate(GameObject go)
                {
                    JumpHelper.JumpTo("PvpWindow");
                    MMUIManager.Instance.CloseWindow("EDActivityPopup");
                });
                break;

            case DoubleActivityType.GeniusDiscount:
                label_title.text = "符文折扣";
                // Discount values are multiplied by ten for display, so 0.8 shows as 8 and 0.75 as
                // 7.5. The text presents GeniusDiscountEx as the rate for the first LimitCount
                // draws and GeniusDiscount as the rate for later ones.
                label_content.text = string.Format("活动期间，前{0}次十连抽消耗的元宝{1}折，之后消耗的元宝{2}折。",
                                                    EDActivityManager.Instance.LimitCount.ToString(),
                                                    ((float)EDActivityManager.Instance.GeniusDiscountEx * 10f).ToString(),
                                                    ((float)EDActivityManager.Instance.GeniusDiscount * 10f).ToString());
                label_btn.text = "前往抽取";
                UIEventListener.Get(btn_go).onClick = (delegate(GameObject go)
                {
                    // Opens the store only when the module is in the unlocked list; otherwise a
                    // short message is shown and the popup stays open.
                    if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.Genius))
                    {
                        MMUIManager.Instance.OpenWindow("StoreWindow", MMUIHelper.Hash(new object[] { "Page", "Genius" }));
                        MMUIManager.Instance.CloseWindow("EDActivityPopup");
                    }
                    else
                    {
                        MessageHelper.ShowShortMessage(new string[] { "符文尚未开启！" });
                    }
                });
                break;

            case DoubleActivityType.PetDiscount:
                label_title.text = "侍宠折扣";
                // Unlike the genius case, the limit count and the first rate come from lookups
                // keyed by the btn_petTence button name, not from dedicated manager fields.
                label_content.text = string.Format("活动期间，前{0}次侍宠十连抽消耗的元宝{1}折，之后消耗的元宝{2}折。",
                                                    EDActivityManager.Instance.GetActLimitCount("btn_petTence").ToString(),
                                                    (EDActivityManager.Instance.GetActDiscountValue2("btn_petTence") * 10f).ToString(),
                                                    ((float)EDActivityManager.Instance.PetDiscount * 10f).ToString());
                label_btn.text = "前往抽取";
                UIEventListener.Get(btn_go).onClick = (delegate(GameObject go)
                {
                    if (GuiderManager.Instance.UnlockedModuleList.Contains(ModuleEnum.PetCommon))
                    {
                        MMUIManager.Instance.OpenWindow("StoreWindow", MMUIHelper.Hash(new object[] { "Page", "Pet" }));
                        MMUIManager.Instance.CloseWindow("EDActivityPopup");
                    }
                    else
                    {
                        MessageHelper.ShowShortMessage(new string[] { "符文尚未开启！" });
                    }
                });
                break;

            case DoubleActivityType.MakeDiscount:
                label_title.text = "打造折扣";
                label_content.text = string.Format("活动期间，打造消耗的锻造点{0}折。",
                                                    ((float)EDActivityManager.Instance.MakeDiscount * 10f).ToString());
                label_btn.text = "前往打造";
                UIEventListener.Get(btn_go).onClick = (delegate(GameObject go)
                {
                    MMUIManager.Instance.OpenWindow("MeltWindow", MMUIHelper.Hash(new object[] { "SelectPage", "Make" }));
                    MMUIManager.Instance.CloseWindow("EDActivityPopup");
                });
                break;

            default:
                break;
        }

        // ActivityTips is captured after the switch, so the help dialog shows exactly the body
        // text just written. In the default case this is whatever text the label already had.
        ActivityTips = label_content.text;

        // The help button is looked up on every refresh and its handler is reassigned, so only one
        // handler stays bound.
        btn_help = MMUIHelper.FindDeepChild(gameObject, "btn_help").gameObject;

        UIEventListener.Get(btn_help).onClick = (delegate(GameObject go)
        {
            MessageHelper.ShowNormalText(ActivityTips, "活动规则");
        });
    }
}
