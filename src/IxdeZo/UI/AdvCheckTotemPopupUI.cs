/*
 * Read-only popup that shows the current hero's totems, one prefab-assigned TotemItemUI per totem,
 * refreshed on every open.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System.Collections;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
	[LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
	public class AdvCheckTotemPopupUI : MMUIBaseWindow
	{
		[SerializeField]
		private TotemItemUI[] _totemItems;

		private GameObject _btn_close;

		public override void LoadContent()
		{
			base.LoadContent();
			this._btn_close = MMUIHelper.FindDeepChild(base.gameObject, "btn_close").gameObject;
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			UIEventListener.Get(this._btn_close).onClick = new UIEventListener.VoidDelegate(this.Close);
		}

		public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
		{
			base.OnWindowOpen(hash, windowInfoData);
			this.Refresh();
		}

		private void Close(GameObject btn)
		{
			Singleton<MMUIManager>.Instance.CloseWindow("AdvCheckTotemPopup", null);
		}

		private void Refresh()
		{
			// Items are paired with MyTotemInfo by index, so the hero needs at least as many
			// totems as there are items. Extra totems are not shown.
			for (int i = 0; i < this._totemItems.Length; i++)
			{
				this._totemItems[i].SetTotemInfo(User.Me.CurHero.MyTotemInfo[i]);
			}
		}
	}
}
