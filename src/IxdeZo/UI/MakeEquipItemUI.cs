/*
 * Shows one forge slot, with the item's icon, frame, name, level, score, melt cost, attribute
 * rows, discount badge and jewel count, and spends the hero's melt value to make that item. Awake
 * fills the widget references through LoadContent, and SetEquipToMake depends on them when it
 * stores the slot's data and redraws. SetEquipToMake keeps the MakeEquipInfo and its slot id,
 * creates an item when the info has none, rebinds the make button and calls RefreshUI. A
 * successful make puts the item into the bag, fills the slot again through
 * EquipManager.CreateEquipToMake with the same slot id, and casts "BuildAEquip" on the "Data"
 * channel.
 */
using UnityEngine;
using System.Collections.Generic;
using FensaVel.UI;

namespace IxdeZo.UI
{
	public class MakeEquipItemUI : MonoBehaviour
	{
		//UI组件
		private UISprite eIcon;
		/// <summary>
		/// Looked up under the icon object rather than the root, so the icon must be found first.
		/// </summary>
		private UISprite eFrame;
		private UILabel eName;
		private UILabel eLevel;
		private UILabel ePoint;
		private UILabel meltCostValue; //打造消耗的熔炼值
		private GameObject btn_startMake;
		private GameObject isNew;
		/// <summary>
		/// Both attribute parents are emptied and filled again on every refresh.
		/// </summary>
		private Transform baseAttriParent;
		private Transform colorAttriParent;
		private GameObject discount_spr;
		/// <summary>
		/// Receives only the equip's jewel count.
		/// </summary>
		private JewelPanelHelper jewelPanel;

		//prefab
		[SerializeField]
		private GameObject baseAttriPrefab;
		[SerializeField]
		private GameObject colorAttriPrefab;

		//数据
		private Data.MakeEquipInfo ThisEquipToMakeInfo;
		/// <summary>
		/// The equip held inside ThisEquipToMakeInfo, kept in its own field because the bag, the
		/// detail popup and every display call use it.
		/// </summary>
		private Data.EquipInfo ThisEquipToMake;
		/// <summary>
		/// Slot number that the owning window passes in (1 to 3 there), handed back to
		/// CreateEquipToMake when the slot needs a new item.
		/// </summary>
		private int posId;
		/// <summary>
		/// CreateAttriUI indexes this array by row count, so it has positions for at most three
		/// base attributes, spaced 31 units apart.
		/// </summary>
		private Vector3[] baseAttriPos = new Vector3[]{ //属性的位置
			new Vector3(-69, 69, 0),new Vector3(-69, 38, 0),new Vector3(-69, 7, 0)
		};
		/// <summary>
		/// Four rows for colour attributes, placed below the base rows and spaced about 32 units
		/// apart.
		/// </summary>
		private Vector3[] colorAttriPos = new Vector3[]{ //属性的位置
			new Vector3(-69, -31, 0),new Vector3(-69, -63, 0),new Vector3(-69, -95, 0),new Vector3(-69, -127, 0)
		};

		private void Awake()
		{
		    this.LoadContent();
			
			// The lambda reads ThisEquipToMake when the click happens, so the popup shows
			// whichever item is in the slot at that moment, including one generated after a make.
			UIEventListener.Get(this.eIcon.gameObject).onClick = (GameObject a) => {
				Singleton<MMUIManager>.Instance.OpenWindow("EquipDetailPopup", MMUIHelper.Hash("FromWindow", "Store","EquipInfo",
                    this.ThisEquipToMake));
			};
		}
		
		void Start ()
		{
		
		}
		
		void Update ()
		{
		
		}

        public void SetEquipToMake(Data.MakeEquipInfo equipToMake, int id)
        {
			this.ThisEquipToMakeInfo = equipToMake;
			this.posId = id;
			// When the info carries no equip, the whole info is replaced by a newly generated one
			// for this slot, and the cost it was built with is dropped.
			if(this.ThisEquipToMakeInfo.EquipToMake == null)
			{
				this.ThisEquipToMakeInfo = Singleton<Data.EquipManager>.Instance.CreateEquipToMake(posId);
			}
			this.ThisEquipToMake = this.ThisEquipToMakeInfo.EquipToMake;
			// onClick is assigned, not added to, so repeated calls keep a single handler.
			UIEventListener.Get(this.btn_startMake).onClick = this.MakeThisEquip;
			RefreshUI();
        }

		private void RefreshUI()
		{
			this.eIcon.spriteName = EquipUIUtil.GetEquipSpriteName(this.ThisEquipToMake);
			// The button's normalSprite is set as well, so the button does not bring back the old
			// sprite when its state changes.
			this.eIcon.GetComponent<UIButton>().normalSprite = EquipUIUtil.GetEquipSpriteName(this.ThisEquipToMake);
			this.eFrame.spriteName = EquipUIUtil.GetEquipFrameSpriteName(this.ThisEquipToMake);
			this.eName.text = this.ThisEquipToMake.Name;
            this.eLevel.text = "Lv" + this.ThisEquipToMake.DisplayLevel.ToString();
			// The "0" format rounds the score to a whole number, so 123.6 shows as 124.
			this.ePoint.text = this.ThisEquipToMake.Point.ToString("0");
			meltCostValue.text = this.ThisEquipToMakeInfo.MeltValueCost.ToString();
			CreateAttriUI();
			if(this.ThisEquipToMake.IsNew)
			{
				this.isNew.SetActive(true);
			}
			else
			{
				this.isNew.SetActive(false);
			}

			//打造打折
			discount_spr.SetActive(Singleton<Data.EDActivityManager>.Instance.IsMakeEquipActivity);
			// The badge shows the discount factor times ten, so a factor of 0.8 is shown as 8
			// followed by the suffix. The badge is only visible while the activity flag is set.
			MMUIHelper.FindDeepChild<UILabel>(discount_spr, "Label").text = ((float)Singleton<Data.EDActivityManager>.Instance.MakeDiscount * 10).ToString() + "折";

			//显示装备宝石
			jewelPanel.SetJewels(ThisEquipToMake.JewelNum);
		}

		private void LoadContent()
		{
			this.eIcon = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "eIcon");
			// Relative to eIcon, so Awake must run this after eIcon is set.
			this.eFrame = MMUIHelper.FindDeepChild<UISprite>(this.eIcon.gameObject, "frame");
            this.eName = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "eName");
            this.eLevel = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "eLevel");
			this.ePoint = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_ePoint");
			this.meltCostValue = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_meltValue");
			this.btn_startMake = MMUIHelper.FindDeepChild(this.gameObject, "btn_startMake").gameObject;
			this.isNew = MMUIHelper.FindDeepChild(this.gameObject, "isNew").gameObject;
			this.baseAttriParent = MMUIHelper.FindDeepChild(this.gameObject, "baseAttri");
			this.colorAttriParent = MMUIHelper.FindDeepChild(this.gameObject, "colorAttri");
			this.discount_spr = MMUIHelper.FindDeepChild(this.gameObject, "discount_spr").gameObject;
			this.jewelPanel = MMUIHelper.FindDeepChild<JewelPanelHelper>(this.gameObject, "jewelPanel");
		}

		/// <summary>
		/// Clears both parents before building either list. Then it lays out the non-empty base
		/// attributes and the non-empty colour attributes, each starting again at position 0.
		/// </summary>
		private void CreateAttriUI()
		{
            //根属性
			Dictionary<Data.SLAttri, float> baseAttriDic = ThisEquipToMake.BaseAttribute.GetNonEmptyAttriList();
			int posIndex = 0;
			MMUIHelper.DestroyAllChildren(this.baseAttriParent);
			MMUIHelper.DestroyAllChildren(this.colorAttriParent);
			foreach(KeyValuePair<Data.SLAttri, float> kv in baseAttriDic)
			{
				Data.SLAttri attriTemp = kv.Key;
				float value = kv.Value;
				GameObject attriUI = Instantiate(this.baseAttriPrefab) as GameObject;
				attriUI.transform.SetParent(this.baseAttriParent);
				attriUI.transform.localScale = Vector3.one;
				attriUI.transform.localRotation = Quaternion.identity;
				attriUI.transform.localPosition = this.baseAttriPos[posIndex];
				attriUI.GetComponent<BaseAttriUI>().SetAttri(attriTemp, value);
				// Depth 25 for every row, for both attribute kinds.
				attriUI.GetComponent<BaseAttriUI>().SetDepth(25);
				posIndex++;
			}

			//颜色属性
			Dictionary<Data.FLAttri, float> colorAttriDic = ThisEquipToMake.ColorAttribute.GetNonEmptyAttriList();
			posIndex = 0;
			foreach(KeyValuePair<Data.FLAttri, float> kv in colorAttriDic)
			{
				Data.FLAttri attriTemp = kv.Key;
				float value = kv.Value;
				GameObject attriUI = Instantiate(this.colorAttriPrefab) as GameObject;
				attriUI.transform.SetParent(this.colorAttriParent);
				attriUI.transform.localScale = Vector3.one;
				attriUI.transform.localRotation = Quaternion.identity;
				attriUI.transform.localPosition = this.colorAttriPos[posIndex];
				attriUI.GetComponent<ColorAttriUI>().SetAttri(attriTemp, value);
				attriUI.GetComponent<ColorAttriUI>().SetDepth(25);
				posIndex++;
			}
		}

        //打造装备
		private void MakeThisEquip(GameObject button)
		{
			// Casts MeltValue to int before comparing. Example: with 300 points and a cost of 250
			// the make goes through and leaves 50. With 200 points it only shows the shortage
			// message.
			if((int)User.Me.CurHero.MeltValue >= this.ThisEquipToMakeInfo.MeltValueCost)
			{
                User.Me.CurHero.MeltValue = (int)User.Me.CurHero.MeltValue - ThisEquipToMakeInfo.MeltValueCost;
                MonoSingleton<ServerManager>.Instance.UserBehavior("打造装备", "消耗" + ThisEquipToMakeInfo.MeltValueCost + "点锻造点打造了一件装备");
				User.Me.CurHero.ForceAddEquipToBag(this.ThisEquipToMake, true);
				MessageHelper.ShowShortMessage(new string[]{"打造成功!"});
				// The slot is refilled at once with a newly generated item for the same posId, and
				// SetEquipToMake then redraws it.
				Data.MakeEquipInfo equipToReplace = Singleton<Data.EquipManager>.Instance.CreateEquipToMake(posId);
				this.SetEquipToMake(equipToReplace, this.posId);
				//发送事件
				Singleton<Data.MessageManager>.Instance.CastEvent("Data", "BuildAEquip");
			}
			else
			{
				MessageHelper.ShowShortMessage(new string[]{Localization.Get("notEnoughMeltValue")});
			}
		}
	}
}
