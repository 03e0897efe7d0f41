/*
 * Draws one AdventureGrid cell: Awake finds the icon, and SetGridInfo hides it for an empty grid
 * or shows it with the grid's SpriteName. SetGridInfo needs Awake to have run first.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using XLua;
namespace IxdeZo.UI
{
    [LuaCallCSharp]
    [Hotfix]
    public class UIStepGrid : MonoBehaviour
    {
        AdventureGrid _gridData;

        UISprite _gridIcon;

        void Awake()
        {
            LoadContent();
        }

        void LoadContent()
        {
            this._gridIcon = this.gameObject.FindDeepChild<UISprite>("icon");
        }

        public void SetGridInfo(AdventureGrid grid)
        {
            _gridData = grid;
            if (this._gridData.IsEmpty)
            {
                this._gridIcon.gameObject.SetActive(false);
            }
            else
            {
                this._gridIcon.gameObject.SetActive(true);
                this._gridIcon.spriteName = this._gridData.SpriteName;
            }
        }


    }
}
