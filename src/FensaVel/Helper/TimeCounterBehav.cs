/*
 * Drives one TimeCounter from Unity's per-frame Update. While the counter is active, it moves
 * CurValue by Time.deltaTime in the counter's direction and then calls CheckEvent. Sleep and
 * WakeUp deactivate and reactivate the GameObject, which stops and resumes Update. SetRelation
 * links the two objects both ways.
 */
namespace FensaVel.Helper {
    using UnityEngine;

    public class TimeCounterBehav : MonoBehaviour {
        public TimeCounter BaseCounter;

        private void Update() {
            if (BaseCounter.IsActivated) {
                if (BaseCounter.CounterType == CounterTypeEnum.Down) {
                    BaseCounter.CurValue -= Time.deltaTime;
                }
                else {
                    BaseCounter.CurValue += Time.deltaTime;
                }
                BaseCounter.CheckEvent();
            }
        }

        public void Sleep() {
            gameObject.SetActive(false);
        }

        public void WakeUp() {
            gameObject.SetActive(true);
        }

        public void SetRelation(TimeCounter baseCounter) {
            BaseCounter = baseCounter;
            baseCounter.AssociatedBehav = this;
            this.name = "timeCounter";
        }
    }
}
