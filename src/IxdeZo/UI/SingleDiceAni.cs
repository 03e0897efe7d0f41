/*
 * Plays one Spine die roll. Throw shows the object, plays the animation named "a_" plus the result
 * (result 4 plays "a_4") and starts a 1.7-second countdown, which hides the object and then calls
 * the stored callback. Hide only deactivates the object and leaves a running countdown alone.
 */
using System;
using UnityEngine;

namespace IxdeZo.UI
{
  using FensaVel.Helper;
  using FensaVel.UI;

  [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
  [XLua.LuaCallCSharp(XLua.GenFlag.No)]
  public class SingleDiceAni : MonoBehaviour
  {
    Action _finishedAction;
    [SerializeField]
    SkeletonAnimation _singleDice;
    TimeCounter _timeCounter;

    public void Throw(int result, Action onFinished)
    {
      _finishedAction = onFinished;

      this.gameObject.SetActive(true);
      RefreshCounter();

      // The skeleton is reset before the new animation is set on track 0, so each roll starts from
      // its first frame.
      _singleDice.Reset();
      _singleDice.state.SetAnimation(0, "a_" + result, false);
    }

    void RefreshCounter()
    {
      _timeCounter = TimeCounter.NewCounter(CounterTypeEnum.Down);
      _timeCounter.ClearEventList();
      _timeCounter.SetValue(1.7f);
      _timeCounter.AddCounterEvent(0, OnFinished, false);

      _timeCounter.Start();
    }

    public void Hide()
    {
      this.gameObject.SetActive(false);
    }

    void OnFinished()
    {
      this.gameObject.SetActive(false);

      if (_finishedAction != null)
        _finishedAction();
    }

  }

}
