/*
 * A single feed item in a pet-feeding panel: it shows how many of one feed item the current hero
 * owns and feeds that item to a pet on click. A press-and-hold repeats the feeding through Update.
 * Awake finds the child widgets and binds the click. SetPetFeed must run before any click or
 * Update tick, because UsePetFeed, Update and RefreshUI all read the stored item and pet. When the
 * stock reaches zero, the icon greys out and a button that opens a source popup for the item
 * appears.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class FeedDetailUI : MonoBehaviour
    {
        private UISprite feedFrame;
        private UITexture feedIcon;
        private UILabel label_des;
        private UILabel label_num;
        private GameObject curse;
        /// <summary>
        /// Set by OnPress while the item is held down; Update only repeats feeding while this is
        /// true.
        /// </summary>
        private bool IsDown = false;
        /// <summary>
        /// Seconds gathered since the last repeated feed; reset on press, on release and after each
        /// repeat.
        /// </summary>
        private float duration = 0;
        private ItemInfo ThisPefFeed;
        private PetInfo thisPet;

        private void Awake()
        {
            LoadContent();
            UIEventListener.Get(gameObject).onClick = UsePetFeed;
        }

        private void Update()
        {
            if (IsDown)
            {
                // A NextLevelUpNum of -1 pauses the repeat without clearing IsDown, so time stops
                // gathering while it stays -1.
                if (thisPet.NextLevelUpNum == -1)
                {
                    return;
                }
                duration += Time.deltaTime;
                // At 60 fps deltaTime is about 0.0167, so a repeat fires about every 12 frames,
                // roughly five feeds per second; any overshoot past 0.2 is dropped by resetting to
                // 0.
                if (duration >= 0.2f)
                {
                    duration = 0;
                    UsePetFeed(this.gameObject);
                }
            }
        }

        void LoadContent()
        {
            feedFrame = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "feedFrame");
            feedIcon = MMUIHelper.FindDeepChild<UITexture>(this.gameObject, "feedIcon");
            label_des = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_des");
            label_num = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_num");
            // Only the GameObject is kept, since it is used just for SetActive and click binding.
            curse = MMUIHelper.FindDeepChild(this.gameObject, "curse").gameObject;
        }

        public void SetPetFeed(ItemInfo petFeed, PetInfo pet)
        {
            ThisPefFeed = petFeed;
            thisPet = pet;
            RefreshUI();
            // The handler is replaced on each call, so the popup always receives the item from the
            // latest SetPetFeed.
            UIEventListener.Get(curse.gameObject).onClick = delegate(GameObject go)
            {
                //跳转到补给图
                Singleton<MMUIManager>.Instance.OpenWindow("SourceTipsPopup", MMUIHelper.Hash(new object[] { "ItemInfo", petFeed, "CanBuy", true }));
            };
        }

        public void RefreshUI()
        {
            label_des.text = "经验 +" + ThisPefFeed.UsedValue;
            label_num.text = User.Me.CurHero.ItemInfoList[ThisPefFeed].ToString();
            // The same ItemInfoList lookup drives both the count label and this branch; zero or
            // less selects the grey shader and plain frame and shows curse.
            if (User.Me.CurHero.ItemInfoList[ThisPefFeed] <= 0)
            {
                feedIcon.shader = Shader.Find("Unlit/Transparent Colored Gray");
                curse.SetActive(true);
                feedFrame.spriteName = "kuang_1";
            }
            else
            {
                curse.SetActive(false);
                feedIcon.shader = Shader.Find("Unlit/Transparent Colored");
                feedFrame.spriteName = ItemUIUtil.GetItemFrameSpriteName(ThisPefFeed);
            }
        }

        /// <summary>
        /// Does nothing when the count is zero or less, so repeats from Update stop once the stock
        /// runs out; it does not refresh the labels itself.
        /// </summary>
        public void UsePetFeed(GameObject btn)
        {
            if (User.Me.CurHero.ItemInfoList[ThisPefFeed] <= 0)
            {
                return;
            }
            Singleton<PetManager>.Instance.PetLevelUp(thisPet, ThisPefFeed);
        }

        /// <summary>
        /// A press starts the hold-to-repeat timer from zero and a release stops it; a tap still
        /// feeds once through the onClick bound in Awake.
        /// </summary>
        private void OnPress(bool isPress)
        {
            if (isPress == true)
            {
                IsDown = true;
                duration = 0;
            }
            else
            {
                IsDown = false;
                duration = 0;
            }
        }
    }
}
