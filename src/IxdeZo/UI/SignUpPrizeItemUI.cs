/*
 * One cell of the sign-up prize grid. Awake first attaches a click handler to the cell and then
 * calls LoadContent, which finds the labels, icon, frame, selection marker and claimed tip by
 * child name. These fields are therefore filled before SignUpWindowUI writes to them after
 * instantiating the cell. A click passes ItemID to SignUpManager.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using IxdeZo.UI;
using UnityEngine;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class SignUpPrizeItemUI : MonoBehaviour
    {

		public GameObject IDLabel;
		
		public GameObject NameLabel;
		
		GameObject AlreadyGetTip;
		
		public GameObject PrizeItemIcon;

		public GameObject ChooseK;

		public GameObject PrizeItemIconFrame;

		/// <summary>
		/// SignUpWindowUI sets this to the 0-based index of the prize in SignUpPrizeList. It stays
		/// 0 until then.
		/// </summary>
		public int ItemID;
		
		public void SetPrizeWindow()
		{
			
		}
		
		
		void Awake()
		{
			
			UIEventListener.Get(gameObject).onClick = OnCurrentPrizeGetClick;
			
			LoadContent();
		}
		
		void OnCurrentPrizeGetClick(GameObject button)
		{
			SignUpManager.Instance.TryGetSignUpPrizeFromTappingPrizeIcon(ItemID);
		}
		
		
		public void LoadContent()
		{
			
			IDLabel = MMUIHelper.FindDeepChild(gameObject, "IDLabel").gameObject;

			NameLabel = MMUIHelper.FindDeepChild(gameObject, "NameLabel").gameObject;

			AlreadyGetTip = MMUIHelper.FindDeepChild(gameObject, "AlreadyGetTip").gameObject;
			
			PrizeItemIcon = MMUIHelper.FindDeepChild(gameObject, "PrizeIcon").gameObject;

			ChooseK = MMUIHelper.FindDeepChild(gameObject, "ChooseK").gameObject;

			PrizeItemIconFrame = MMUIHelper.FindDeepChild(gameObject, "PrizeIconKuang").gameObject;

			
		}

		/// <summary>
		/// Passing true shows the already-claimed tip; passing false hides it.
		/// </summary>
		public void SetAlreadyGetTip(bool how)
		{
			AlreadyGetTip.SetActive(how);
		}
    }
}
