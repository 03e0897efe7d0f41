/*
 * Declares a window type that adds nothing to MMUIBaseWindow.
 */
using UnityEngine;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
	public class CommonChestDetailPopup : MMUIBaseWindow {
	}

}
