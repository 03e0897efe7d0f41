/*
 * Provides pooled, frame-driven counters that run actions when a value reaches set points. Each
 * TimeCounter gets a TimeCounterBehav on its own GameObject. While the counter is active, that
 * behaviour adds or subtracts frame time and calls CheckEvent. Once the value crosses
 * NextCheckValue, CheckEvent runs every event stored under that key, removes the key and picks the
 * next one. NewCounter hands out counters from a static pool and reuses stopped ones. A counter
 * must be started before it ticks.
 */
namespace FensaVel.Helper {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// 时间事件
    /// </summary>
    public class TimeEvent {
        /// <summary>
        /// 触发点
        /// </summary>
        public float TriggerValue;
        /// <summary>
        /// 触发行为
        /// </summary>
        public Action TriggerAction;
        /// <summary>
        /// 是否自动关闭计时器
        /// </summary>
        public bool AutoStop;

        public TimeEvent(float tValue, Action tAction, bool autoStop = false) {
            TriggerValue = tValue;
            TriggerAction = tAction;
            AutoStop = autoStop;
        }

        public void Invoke() {
            if (TriggerAction != null) {
                TriggerAction();
            }
        }
    }

    public class TimeCounter {
        /// <summary>
        /// 时间计数器池
        /// </summary>
        public static List<TimeCounter> CounterPool = new List<TimeCounter>();
        public CounterTypeEnum CounterType;
        /// <summary>
        /// Events are grouped by the exact float value they fire at; another event at the same
        /// value joins the existing list.
        /// </summary>
        public Dictionary<float, List<TimeEvent>> CounterEventList = new Dictionary<float, List<TimeEvent>>();
        public float CurValue;
        /// <summary>
        /// Holds the key to fire next: the smallest pending key for an Up counter, and the largest
        /// for a Down counter, since a falling value reaches that one first.
        /// </summary>
        public float NextCheckValue;
        /// <summary>
        /// NewCounter hands out again only counters where this is false. Start and Stop keep it in
        /// step with the behaviour object's active state.
        /// </summary>
        public bool IsActivated;
        /// <summary>
        /// 关联计时行为
        /// </summary>
        public TimeCounterBehav AssociatedBehav;

        /// <summary>
        /// 计数器更新时调用
        /// </summary>
        public Action OnUpdate;

        /// <summary>
        /// 创建新计数器
        /// </summary>
        /// <param name="counterType">计数器类型</param>
        private TimeCounter(CounterTypeEnum counterType) {
            this.CounterType = counterType;
            GameObject go = new GameObject();
            go.AddComponent<TimeCounterBehav>().SetRelation(this);
            IsActivated = false;
            // float.MaxValue is not a stored key, so until an event is added InvokeEvents finds
            // nothing to run.
            NextCheckValue = float.MaxValue;
            CurValue = 0;
        }

        /// <summary>
        /// 取出计数器
        /// </summary>
        /// <param name="counterType">计数器类型</param>
        /// <returns></returns>
        public static TimeCounter NewCounter(CounterTypeEnum counterType) {
            // A reused counter is reset to the type passed here, with no events and a zero value.
            TimeCounter outTimeCounter = CounterPool.Find(tc => !tc.IsActivated);
            // When no stopped counter exists, the pool grows by one; nothing here removes counters
            // from it.
            if (outTimeCounter == null) {
                outTimeCounter = new TimeCounter(counterType);
                CounterPool.Add(outTimeCounter);
            }
            else {
                outTimeCounter.CounterType = counterType;
                outTimeCounter.ClearEventList();
                outTimeCounter.OnUpdate = null;
                outTimeCounter.NextCheckValue = float.MaxValue;
                outTimeCounter.CurValue = 0;
            }
            return outTimeCounter;
        }

        /// <summary>
        /// 增加计数器事件
        /// </summary>
        /// <param name="value"></param>
        /// <param name="action"></param>
        /// <param name="autoStop">自动关闭计数器</param>
        public void AddCounterEvent(float value, Action action, bool autoStop = false) {
            // NextCheckValue is recomputed only when a new key appears. For example, an Up counter
            // with keys 3 and 5 that gains key 1 moves NextCheckValue from 3 to 1.
            if (!CounterEventList.ContainsKey(value)) {
                CounterEventList.Add(value, new List<TimeEvent>());
                UpdateNextCheckValue();
            }
            var newTimeEvent = new TimeEvent(value, action, autoStop);
            CounterEventList[value].Add(newTimeEvent);
        }

        /// <summary>
        /// 设置更新时事件（主要在UI界面更新使用）
        /// </summary>
        /// <param name="action"></param>
        public void SetUpdateEvent(Action action) {
            OnUpdate = action;
        }

        /// <summary>
        /// 清空事件
        /// </summary>
        public void ClearEventList() {
            foreach (List<TimeEvent> list in CounterEventList.Values) {
                list.Clear();
            }
            CounterEventList.Clear();
        }

        /// <summary>
        /// 检查事件
        /// </summary>
        public void CheckEvent() {
            // The update hook runs on every active frame, before any event check.
            if (OnUpdate != null) {
                OnUpdate();
            }
            
            // Only one key fires per call, so two keys crossed in the same frame fire on
            // successive frames.
            if (CounterType == CounterTypeEnum.Down) {
                // For example, a Down counter set to 10 with events at 5 and 2 fires the 5 group
                // on the first frame the value is at or below 5. NextCheckValue then becomes 2.
                if (CurValue <= NextCheckValue) {
                    InvokeEvents();
                }
            }
            else {
                if (CurValue >= NextCheckValue) {
                    InvokeEvents();
                }
            }
        }

        /// <summary>
        /// 设置当前值
        /// </summary>
        /// <param name="value"></param>
        public void SetValue(float value) {
            // Nothing fires here; the next frame's CheckEvent compares the new value.
            CurValue = value;
        }

        /// <summary>
        /// 启动计数器
        /// </summary>
        public void Start() {
            IsActivated = true;
            AssociatedBehav.WakeUp();
        }

        /// <summary>
        /// 关闭计数器
        /// </summary>
        public void Stop() {
            IsActivated = false;
            AssociatedBehav.Sleep();
        }

        /// <summary>
        /// 更新下个节点值
        /// </summary>
        private void UpdateNextCheckValue() {
            // Keys are copied and sorted on each call. With no keys left, the value becomes
            // float.MinValue for Down or float.MaxValue for Up, sentinels that leave nothing to
            // fire.
            List<float> events = CounterEventList.Keys.ToList();
            if (CounterType == CounterTypeEnum.Down) {
                NextCheckValue = float.MinValue;
                if (events.Count > 0) {
                    events.Sort();
                    NextCheckValue = events[events.Count - 1];
                }
            }
            else {
                NextCheckValue = float.MaxValue;
                if (events.Count > 0) {
                    events.Sort();
                    NextCheckValue = events[0];
                }
            }
        }

        /// <summary>
        /// 触发事件列表
        /// </summary>
        private void InvokeEvents() {
            // The sentinels are never keys, so this guard skips them. An AutoStop event stops the
            // counter and ends the loop at that event, and the key is removed either way.
            if (CounterEventList.ContainsKey(NextCheckValue)) {
                foreach (TimeEvent timeEvent in CounterEventList[NextCheckValue])
                {
                    timeEvent.Invoke();
                    if (timeEvent.AutoStop) {
                        Stop();
                        break;
                    }
                }
                CounterEventList.Remove(NextCheckValue);
                UpdateNextCheckValue();
            }
        }
    }
}
