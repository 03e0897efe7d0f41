/*
 * Switches between three dice displays found under this object: a single-die throw, a ten-dice
 * throw and a special-dice view. Each public call hides the other two before showing or throwing
 * its own, so these calls leave only one display active. The child lookups run in Awake, so
 * calling any method before Awake would reach unset fields.
 */
using IxdeZo.Data;

namespace IxdeZo.UI
{
  using System;
  using UnityEngine;
  using FensaVel.UI;

  [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
  [XLua.LuaCallCSharp(XLua.GenFlag.No)]
  public class DiceAniController : MonoBehaviour
  {
    SingleDiceAni _singleDiceAni;
    TenDiceAni _tenDiceAni;
    SpecialDiceUI _specialDice;

    void Awake() 
    {
      LoadContent();
    }

    void LoadContent()
    {
      // Children are found by the names "Single", "Ten" and "Special" anywhere below this object,
      // not only among direct children.
      _singleDiceAni = this.gameObject.FindDeepChild<SingleDiceAni>("Single");
      _tenDiceAni = this.gameObject.FindDeepChild<TenDiceAni>("Ten");

      _specialDice = this.gameObject.FindDeepChild<SpecialDiceUI>("Special");
    }

    public void PerformSingleAni(int result, Action onFinish)
    {
      _specialDice.Hide();
      _tenDiceAni.Hide();
      _singleDiceAni.Throw(result, onFinish);
    }

    public void PerformTenAni(int[] results, Action onFinish)
    {
      _specialDice.Hide();
      _singleDiceAni.Hide();
      _tenDiceAni.Throw(results, onFinish);
    }

    public void ShowSpecialDice()
    {
      _specialDice.Show();
      _singleDiceAni.Hide();
      _tenDiceAni.Hide();
    }


  }

}
