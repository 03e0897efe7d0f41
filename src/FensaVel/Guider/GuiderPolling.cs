/*
 * Waits one frame per loop in a coroutine until the given logic reports IsReadyForGuider. It then
 * runs the ready action once and destroys its own GameObject, so each polling object serves a
 * single StartPolling call.
 */
using System;
using System.Collections;
using UnityEngine;

namespace FensaVel.Guider
{
    public class GuiderPolling : MonoBehaviour
    {

        private IGuiderLogic logicToPoll;

        private Action onReady;

        public void StartPolling(IGuiderLogic logic, Action readyAction)
        {
            logicToPoll = logic;
            onReady = readyAction;
            StartCoroutine(Polling());
        }

        private IEnumerator Polling()
        {
            //如果没有设置内容，则一直循环，直到有设置值为止。
            while (!logicToPoll.IsReadyForGuider)
            {
                yield return 0;
            }
            if (onReady != null)
            {
                onReady();
            }
            //自动销毁自己
            Destroy(gameObject);
        }
    }
}
