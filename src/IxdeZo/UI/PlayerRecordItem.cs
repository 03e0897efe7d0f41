/*
 * One row in the PVP battle record list. SetRecordInfo stores a PvpRecordInfo and redraws the row
 * from it: the opponent's name, VIP badge, head icon and frame, win or loss sprite, rank change
 * and match time. The nested PvpRecordData wraps a record so the record popup's LoopScrollView can
 * carry it and give it back when a row widget is filled. Awake resolves all child widgets, so
 * SetRecordInfo must not be called before Awake has run.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class PlayerRecordItem : MonoBehaviour
    {
        /// <summary>
        /// Wrapper that lets a PvpRecordInfo travel through the LoopScrollView as LoopItemData.
        /// </summary>
        public class PvpRecordData: LoopItemData
        {
            public PvpRecordInfo thisRecord;
            public PvpRecordData(PvpRecordInfo record)
            {
                thisRecord = record;
            }
        }
        protected GameObject HeroName;
        protected UILabel label_privilege;
        protected GameObject privilege;

        UILabel label_heroType;
        UILabel label_power;
        UISprite headIcon;
        UISprite headFrame;
        UILabel label_time;

        UILabel label_rankChange;

        UISprite sprite_win;
        UISprite upOrdown;

        /// <summary>
        /// Optional child: RefreshUI checks it for null before using it.
        /// </summary>
        Transform sprite_npc;
        PvpRecordInfo thisRecordInfo;

        void LoadContent()
        {
            headIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headIcon");
            headFrame = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headFrame");
            HeroName = MMUIHelper.FindDeepChild(gameObject, "HeroName").gameObject;
            label_time = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_time");
            label_rankChange = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_rankChange");
            sprite_win = MMUIHelper.FindDeepChild<UISprite>(gameObject, "sprite_win");
            upOrdown = MMUIHelper.FindDeepChild<UISprite>(gameObject, "upOrdown");
            label_privilege = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_privilege");
            privilege = MMUIHelper.FindDeepChild(gameObject, "privilege").gameObject;
            sprite_npc = MMUIHelper.FindDeepChild(gameObject, "sprite_npc");
        }

        void Awake()
        {
            LoadContent();
        }
        public void SetRecordInfo(PvpRecordInfo hero)
        {
            thisRecordInfo = hero;
            RefreshUI();
        }
        public void RefreshUI()
        {
            // The VIP badge is shown only when Privilege is above 0, but the label text is set in
            // every case.
            privilege.SetActive(thisRecordInfo.Privilege > 0);
            HeroName.GetComponent<HeroNameUI>().RefreshName(thisRecordInfo.Name, thisRecordInfo.RebornLevel, thisRecordInfo.CardType, thisRecordInfo.CurLevel);
            label_privilege.text = "VIP" + thisRecordInfo.Privilege.ToString();
            headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(thisRecordInfo.HeroType);
            headFrame.spriteName = HeroUIUtil.GetHeadFrameSpriteName(thisRecordInfo.FrameId);
            sprite_win.spriteName = thisRecordInfo.IsWin ? "5.5_3_1" : "5.5_3_2";

            // The three branches cover every RankDelta. A positive delta shows "+5" in one color,
            // zero hides the label, and a negative delta shows "-3" in another color, with the
            // minus sign coming from ToString.
            if (thisRecordInfo.RankDelta > 0)
            {
                label_rankChange.gameObject.SetActive(true);
                label_rankChange.text = "+" + thisRecordInfo.RankDelta.ToString();
                label_rankChange.color = new Color(0, 1, 0.22745098F);
            }
                
            if (thisRecordInfo.RankDelta == 0)
            {
                label_rankChange.gameObject.SetActive(false);
            }
    
            if (thisRecordInfo.RankDelta < 0)
            {
                label_rankChange.gameObject.SetActive(true);
                label_rankChange.text = thisRecordInfo.RankDelta.ToString();
                label_rankChange.color = new Color(1, 0.21176471F, 0);
            }
                
            // The up/down arrow is hidden for a delta of 0. Otherwise it uses the first sprite for
            // gains and the second sprite for losses.
            upOrdown.gameObject.SetActive(!(thisRecordInfo.RankDelta == 0 ));
            upOrdown.spriteName = thisRecordInfo.RankDelta > 0 ? "5.5_4_1" : "5.5_4_2";

            label_time.text = TimeViewHelper.GetTimeString(thisRecordInfo.PvpMeetTime);
            if (sprite_npc != null)
            {
                // sprite_npc is shown only when the record's UUID is shorter than 7 characters.
                sprite_npc.gameObject.SetActive(thisRecordInfo.UUID.Length < 7);
            }
        }
    }
}
