/*
 * Fills one hero slot of the select-hero screen from a HeroBaseData, or marks the slot as empty.
 * The parts are found once, either in Awake or in the first SetInfo, and any part may be missing
 * from the prefab, so each write checks for null. The hero type string is parsed into HeroType to
 * get the class text and head sprite.
 */
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// One hero slot of the select-hero window: the hero's name, level, class and head, or the
    /// "create" mark for an empty slot.
    /// </summary>
    public class HeroBanner : MonoBehaviour
    {
        private UILabel label_name;
        private UILabel label_level;
        private UILabel label_heroType;
        private UISprite headIcon;
        private GameObject heroInfo;
        private GameObject emptyInfo;
        /// <summary>
        /// Guards LoadContent so the lookups run only once, whichever of Awake or SetInfo comes
        /// first.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// The hero in this slot; null for an empty slot.
        /// </summary>
        public HeroBaseData ThisHeroBaseData { get; private set; }

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            if (loaded)
            {
                return;
            }
            loaded = true;
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            label_heroType = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_heroType");
            headIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "headIcon");
            var info = MMUIHelper.FindDeepChild(gameObject, "heroInfo");
            heroInfo = info != null ? info.gameObject : null;
            var empty = MMUIHelper.FindDeepChild(gameObject, "empty");
            emptyInfo = empty != null ? empty.gameObject : null;
        }

        public void SetInfo(HeroBaseData data)
        {
            LoadContent();
            ThisHeroBaseData = data;
            if (heroInfo != null)
            {
                // Both panels are toggled before the null return, so an empty slot still swaps
                // them.
                heroInfo.SetActive(data != null);
            }
            if (emptyInfo != null)
            {
                emptyInfo.SetActive(data == null);
            }
            if (data == null)
            {
                return;
            }
            HeroType type;
            // Enum.TryParse here is case-sensitive, so a string that does not match a HeroType
            // name exactly leaves known false.
            bool known = System.Enum.TryParse(data.HeroType, out type);
            if (label_name != null)
            {
                label_name.text = data.UserHeroName;
            }
            if (label_level != null)
            {
                // Level 12 shows as "Lv.12".
                label_level.text = "Lv." + data.UserHeroLevel;
            }
            if (label_heroType != null)
            {
                // An unparsed type shows its raw string as the class text.
                label_heroType.text = known ? HeroUIUtil.GetHeroTypeDes(type) : data.HeroType;
            }
            // An unparsed type leaves the head sprite from any earlier hero set on this slot.
            if (headIcon != null && known)
            {
                headIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(type);
            }
        }
    }
}
