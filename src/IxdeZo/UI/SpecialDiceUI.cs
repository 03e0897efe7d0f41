/*
 * Panel that lets the player pick a die face directly. Awake finds a close button and six face
 * buttons by child name, then wires each face button to send its fixed number, 1 to 6, to
 * AdventureManager.Instance.Server_SpecialThrow, and wires the close button to Hide. Show and Hide
 * only toggle the whole GameObject, so the listeners set once in Awake stay in place across
 * openings.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp]
    public class SpecialDiceUI : MonoBehaviour
    {
        GameObject _btn_close;
        GameObject _btn_dice1;
        GameObject _btn_dice2;
        GameObject _btn_dice3;
        GameObject _btn_dice4;
        GameObject _btn_dice5;
        GameObject _btn_dice6;

        void Awake()
        {
            // LoadContent must run before the listeners below, since UIEventListener.Get is handed
            // the fields it fills, and those fields are null until then.
            LoadContent();

            UIEventListener.Get(_btn_close).onClick = delegate (GameObject go)
            {
                Hide();
            };
            // Each face button passes its own literal value and reads nothing from the clicked
            // object, so dice1 always sends 1 and dice6 always sends 6.
            UIEventListener.Get(_btn_dice1).onClick = delegate (GameObject go)
            {
                SpecialThrow(1);
            };
            UIEventListener.Get(_btn_dice2).onClick = delegate (GameObject go)
            {
                SpecialThrow(2);
            };
            UIEventListener.Get(_btn_dice3).onClick = delegate (GameObject go)
            {
                SpecialThrow(3);
            };
            UIEventListener.Get(_btn_dice4).onClick = delegate (GameObject go)
            {
                SpecialThrow(4);
            };
            UIEventListener.Get(_btn_dice5).onClick = delegate (GameObject go)
            {
                SpecialThrow(5);
            };
            UIEventListener.Get(_btn_dice6).onClick = delegate (GameObject go)
            {
                SpecialThrow(6);
            };
        }

        public void Show()
        {
            this.gameObject.SetActive(true);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        void LoadContent()
        {
            // Lookups search by name anywhere under this object, so renaming a child in the prefab
            // breaks its binding.
            _btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
            _btn_dice1 = MMUIHelper.FindDeepChild(this.gameObject, "dice1").gameObject;
            _btn_dice2 = MMUIHelper.FindDeepChild(this.gameObject, "dice2").gameObject;
            _btn_dice3 = MMUIHelper.FindDeepChild(this.gameObject, "dice3").gameObject;
            _btn_dice4 = MMUIHelper.FindDeepChild(this.gameObject, "dice4").gameObject;
            _btn_dice5 = MMUIHelper.FindDeepChild(this.gameObject, "dice5").gameObject;
            _btn_dice6 = MMUIHelper.FindDeepChild(this.gameObject, "dice6").gameObject;
        }

        /// <summary>
        /// Passes the chosen face to the server call unchanged and does no range check here; within
        /// this class the only callers are the six buttons, with values 1 to 6.
        /// </summary>
        void SpecialThrow(int num)
        {
            AdventureManager.Instance.Server_SpecialThrow(num);
        }
    }
}
