/*
 * GeniusUIUtil builds sprite names: a genius's icon from its ID and its frame from its quality
 * level. SelectGeniusUI drives one genius slot, which can show a locked page with a description,
 * an empty unlocked page, or an unlocked page with an equipped genius. The equipped view holds the
 * genius's icon, title, description, experience and upgrade button. The window calls SetLocked and
 * SetEmptyDes on each slot, then SetGeniusInfo on unlocked ones. Clicking the slot opens the
 * genius detail popup when a genius is set, or the choose-genius popup for that slot otherwise.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;


public class GeniusUIUtil
{
    public static string GetGeniusIconSprite(GeniusInfo genius)
    {
        // For example, a genius with ID 7 gives tf_7. The int overload below yields the same name.
        return "tf_" + genius.Id.ToString();
    }
    public static string GetGeniusIconSprite(int id)
    {
        return "tf_" + id.ToString();
    }

    public static string GetGeniusFrameSprite(GeniusInfo genius)
    {
        // Appends the string form of QualityLevel to kuang_.
        return "kuang_" + genius.QualityLevel.ToString();
    }
}



namespace IxdeZo.UI
{
    public class SelectGeniusUI : MonoBehaviour 
    {
        #region Component
        private GameObject page_unlocked;
        private GameObject page_locked;

        private GameObject empty;
        private UILabel empty_des;
        private GameObject equiped;

        private GameObject btn_emptySelect;
        private GameObject btn_genius;

        private UISprite GeniusFrame;

        private UILabel label_gTitle;
        private UILabel label_des;
        private GameObject exp;

        private UILabel detail;

        private GameObject btn_upgrade;

        private GameObject haveNew;
        #endregion

        #region RuntimeVariable

        private GeniusInfo thisGeniusInfo;
        private int slotId;

        #endregion

        // Use this for initialization
        void Awake()
        {
            // Widgets have to be found before handlers are bound. Both the empty-slot button and
            // the genius icon go to ShowGeniusDetail, which decides what to open by whether a
            // genius is set.
            LoadContent();

            UIEventListener.Get(btn_emptySelect).onClick = ShowGeniusDetail;
            UIEventListener.Get(btn_genius).onClick = ShowGeniusDetail;
            UIEventListener.Get(btn_upgrade).onClick = UpgradeGenius;
        }

        // Update is called once per frame
        void Update()
        {

        }

        void Start()
        {

        }

        /// <summary>
        /// The marker shows for an empty slot when any genius is available to equip. It shows for a
        /// filled slot when new geniuses are flagged and this genius is in the level-up list.
        /// Otherwise it stays hidden.
        /// </summary>
        private void RefreshNewLogic()
        {
            haveNew.SetActive(false);
            NewLogicManager nlm = NewLogicManager.Instance;
            if (thisGeniusInfo == null && nlm.AvailableGeniusList.Count > 0)
            {
                haveNew.SetActive(true);
            }
            if (thisGeniusInfo != null && nlm.HaveNewGenius && NewLogicManager.Instance.GeniusToLevelUp.Contains(thisGeniusInfo))
            {
                haveNew.SetActive(true);
            }
        }
        #region Component Methods
        public void LoadContent()
        {
            page_unlocked = MMUIHelper.FindDeepChild(gameObject, "unlocked").gameObject;
            page_locked =MMUIHelper.FindDeepChild(gameObject, "locked").gameObject;
            // empty, equiped and haveNew are searched under the unlocked page, and the description
            // label under the locked page.
            empty =MMUIHelper.FindDeepChild(page_unlocked, "empty").gameObject;
            empty_des =MMUIHelper.FindDeepChild<UILabel>(page_locked, "des");
            equiped =MMUIHelper.FindDeepChild(page_unlocked, "equiped").gameObject;


            btn_emptySelect = MMUIHelper.FindDeepChild(empty, "btn_selectGenius").gameObject;

            btn_genius = MMUIHelper.FindDeepChild(equiped, "geIcon").gameObject;
            GeniusFrame = MMUIHelper.FindDeepChild<UISprite>(btn_genius, "frame");

            label_gTitle = MMUIHelper.FindDeepChild<UILabel>(equiped, "label_gTitle");
            label_des = MMUIHelper.FindDeepChild<UILabel>(equiped, "label_des");
            exp = MMUIHelper.FindDeepChild(equiped, "exp").gameObject;

            btn_upgrade = MMUIHelper.FindDeepChild(equiped, "btn_upgrade").gameObject;
            haveNew = MMUIHelper.FindDeepChild(page_unlocked, "haveNew").gameObject;
        }
        /// <summary>
        /// 设置这个Slot中的符文
        /// </summary>
        /// <param name="gInfo">符文信息</param>
        /// <param name="sId">SlotID</param>
        public void SetGeniusInfo(GeniusInfo gInfo, int sId)
        {

            page_unlocked.gameObject.SetActive(true);
            page_locked.gameObject.SetActive(false);

            // Stored before RefreshNewLogic, which reads thisGeniusInfo. A null gInfo means the
            // slot is unlocked but empty.
            thisGeniusInfo = gInfo;
            slotId = sId;
            RefreshNewLogic();
            if (gInfo == null)
            {
                empty.gameObject.SetActive(true);
                equiped.gameObject.SetActive(false);
            }
            else
            {
                empty.gameObject.SetActive(false);
                equiped.gameObject.SetActive(true);
                thisGeniusInfo = gInfo;
                slotId = sId;
                // RefreshUI runs only for a non-null genius, because it reads thisGeniusInfo's
                // members throughout.
                RefreshUI();
            }
        }

        public void SetEmptyDes(string des)
        {
            empty_des.text = des;
        }

        public void RefreshUI()
        {
            
            btn_genius.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite(thisGeniusInfo);
            btn_genius.GetComponent<UIButton>().normalSprite = GeniusUIUtil.GetGeniusIconSprite(thisGeniusInfo);
           
            GeniusFrame.spriteName = GeniusUIUtil.GetGeniusFrameSprite(thisGeniusInfo);
            // The title is the genius name, two spaces, its current level and the localized lv
            // text.
            label_gTitle.text = thisGeniusInfo.Name + "  " + thisGeniusInfo.CurrentLevel + Localization.Get("lv");
            label_des.text = thisGeniusInfo.GeniusDisplayDes;
            exp.GetComponent<GeniusExpUI>().SetGeniusInfo(thisGeniusInfo);

            // The upgrade button is hidden at max level and shown otherwise.
            if (thisGeniusInfo.ReachMaxLevel)
            {
                btn_upgrade.SetActive(false);
            }
            else
            {
                btn_upgrade.SetActive(true);
            }
        }

        public void SetLocked()
        {
            page_locked.gameObject.SetActive(true);
            page_unlocked.gameObject.SetActive(false);
        }

        /// <summary>
        /// 智慧升级操作
        /// </summary>
        /// <param name="button"></param>
        public void UpgradeGenius(GameObject button)
        {
            // The upgrade button lives on the equipped page, which SetGeniusInfo shows only for a
            // non-null genius. When no level-up is available, a localized fragment message is
            // shown instead.
            if (thisGeniusInfo.IsLevelUpAvailable)
            {
                thisGeniusInfo.LevelUp();
                RefreshUI();
                RefreshNewLogic();
            }
            else
            {
                MessageHelper.ShowShortMessage(Localization.Get("notEnoughFragment"));
            }
        }

        /// <summary>
        /// 显示符文信息窗口
        /// </summary>
        /// <param name="button"></param>
        public void ShowGeniusDetail(GameObject button)
        {
            if (thisGeniusInfo != null)
            {
                // The detail popup receives both the genius and the slot ID. The choose popup
                // below receives only the slot ID.
                MMUIManager.Instance.OpenWindow("GeniusDetailPopup", MMUIHelper.Hash("GeniusInfo", thisGeniusInfo, "SlotId", slotId));
            }
            else
            {
                MMUIManager.Instance.OpenWindow("ChooseGeniusPopup", MMUIHelper.Hash("SlotId", slotId));
            }
        }

        #endregion





    }

}
