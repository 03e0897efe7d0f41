/*
 * Plays a batch of dice animations for the given results and reports back after a fixed delay.
 * Throw shows one skeleton per result, starts the animation named "b_" plus that result, advances
 * each skeleton by a random 0.1 to 0.35 s, and hides any spare skeletons. A new 2.5 s countdown
 * then calls OnFinished, which hides the panel and invokes the callback stored by Throw.
 */
using IxdeZo.Data;
using FensaVel.Helper;
using System;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp]
    public class TenDiceAni : MonoBehaviour
    {
        [SerializeField]
        SkeletonAnimation[] _diceAnimations;
        TimeCounter _timeCounter;
        Action _finishedAction;

        public void Throw(int[] results, Action onFinished)
        {
            // A later Throw replaces the stored callback.
            _finishedAction = onFinished;
            RefreshCounter();
            this.gameObject.SetActive(true);
            for (int i = 0; i < _diceAnimations.Length; i++)
            {
                // Results beyond the number of skeletons are ignored.
                if (i < results.Length)
                {
                    _diceAnimations[i].gameObject.SetActive(true);
                    // Reset clears the skeleton's previous state before the new animation is set.
                    _diceAnimations[i].Reset();
                    _diceAnimations[i].state.SetAnimation(0, "b_" + results[i], false);
                    _diceAnimations[i].state.Update(UnityEngine.Random.Range(0.1f, 0.35f));
                }
                else
                {
                    _diceAnimations[i].gameObject.SetActive(false);
                }
            }
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        void RefreshCounter()
        {
            _timeCounter = TimeCounter.NewCounter(CounterTypeEnum.Down);
            _timeCounter.ClearEventList();
            _timeCounter.SetValue(2.5f);
            _timeCounter.AddCounterEvent(0, OnFinished, false);
            _timeCounter.Start();
        }

        void OnFinished()
        {
            this.gameObject.SetActive(false);
            if (_finishedAction != null)
                _finishedAction();
        }
    }
}
