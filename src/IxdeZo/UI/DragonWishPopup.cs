/*
 * Popup window with a close button and six wish buttons, where each wish button hands its click
 * straight to a request method on the AdvRewardManager singleton. LoadContent finds the buttons by
 * child name and OnInitialize binds their handlers, so the fields must be filled before the
 * binding runs.
 */
using FensaVel.UI;
using System.Collections;

namespace IxdeZo.UI
{
  using Data;
  using UnityEngine;

  [XLua.LuaCallCSharp(XLua.GenFlag.No)]
  [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
  public class DragonWishPopup : MMUIBaseWindow
  {
    GameObject btn_close;
    GameObject wish_gold;
    GameObject wish_genius;
    GameObject wish_diamond;
    GameObject wish_pet;
    GameObject wish_jewel;
    GameObject wish_totem;

    public override void OnInitialize()
    {
      base.OnInitialize();

      // Assigning onClick replaces any handler already on the button instead of adding another.
      UIEventListener.Get(btn_close).onClick = ClosePage;
      // The singleton is read at this moment, so the handlers stay bound to whichever instance
      // exists when the window initializes.
      UIEventListener.Get(wish_gold).onClick = AdvRewardManager.Instance.AskServerForWishGold;
      UIEventListener.Get(wish_genius).onClick = AdvRewardManager.Instance.AskServerForWishGenius;
      UIEventListener.Get(wish_diamond).onClick = AdvRewardManager.Instance.AskServerForWishDiamond;
      UIEventListener.Get(wish_pet).onClick = AdvRewardManager.Instance.AskServerForWishPet;
      UIEventListener.Get(wish_jewel).onClick = AdvRewardManager.Instance.AskServerForJewel;
      UIEventListener.Get(wish_totem).onClick = AdvRewardManager.Instance.AskServerForWishTotem;
    }

    public override void LoadContent()
    {
      btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
      wish_gold = MMUIHelper.FindDeepChild(gameObject, "wish_gold").gameObject;
      wish_genius = MMUIHelper.FindDeepChild(gameObject, "wish_genius").gameObject;
      wish_diamond = MMUIHelper.FindDeepChild(gameObject, "wish_diamond").gameObject;
      wish_pet = MMUIHelper.FindDeepChild(gameObject, "wish_pet").gameObject;
      wish_jewel = MMUIHelper.FindDeepChild(gameObject, "wish_jewel").gameObject;
      wish_totem = MMUIHelper.FindDeepChild(gameObject, "wish_totem").gameObject;
    }

    /// <summary>
    /// Only defers to the base class; the popup keeps no state that needs setting on each open.
    /// </summary>
    public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
    {
      base.OnWindowOpen(hash, windowInfoData);
    }

    private void ClosePage(GameObject btn)
    {
      // The window is closed by its name string, which has to match the name the manager knows it
      // by.
      MMUIManager.Instance.CloseWindow("DragonWishPopup");
    }
  }

}
