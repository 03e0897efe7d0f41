/*
 * Runs a guide as a chain of steps and holds the state that gets saved. A subclass constructor
 * sets the identity fields and calls ResolveStepData, which turns a comma list of step IDs into
 * StepInfo objects taken from GuiderManager's shared step table. Start gives the step numbered 1
 * the OnCurStepEnd callback. Each finished step calls back, and the guider then either starts the
 * step numbered one higher or, after the last step, sets IsFinished and invokes the end delegate.
 * GuiderSaveData carries only the ID and the finished flag, so progress inside a guide is not
 * saved.
 */
using System;
using System.Collections.Generic;

namespace FensaVel.Guider
{
    public class GuiderSaveData
    {
        public int GuiderId;

        public bool IsFinished;
    }

    public class BaseGuider
    {
        public int GuiderId { get; protected set; }

        public int Priority { get; protected set; }

        public bool IsFinished { get; protected set; }

        public List<StepInfo> StepGroup { get; protected set; }

        public GuiderTag Tag { get; protected set; }

        public GuiderEndDelegate OnEnd { get; protected set; }

        public int StepIndex { get; protected set; }


        /// <summary>
        /// 类型
        /// </summary>
        public GuiderType GType { get; protected set; }

        /// <summary>
        /// 解析步骤数据
        /// </summary>
        /// <param name="stepListData"></param>
        protected void ResolveStepData(string stepListData)
        {
            if (StepGroup == null)
            {
                StepGroup = new List<StepInfo>();
            }
            // For example, "12,13,14" gives three lookups. A piece that is not an integer makes
            // int.Parse throw, and an ID missing from AllStepList makes the dictionary indexer
            // throw.
            string[] splitArray = stepListData.Split(new char[] { ',' });
            for (int i = 0; i < splitArray.Length; i++)
            {
                int stepId = int.Parse(splitArray[i]);
                StepInfo curStep = GuiderManager.Instance.AllStepList[stepId];
                StepGroup.Add(curStep);
                // Each step keeps a back-reference to its guider, so a step ID listed by two
                // guiders ends up pointing at the one resolved last.
                curStep.BelongedGuider = this;
            }
        }

        public virtual void Start(GuiderEndDelegate onEndCallBack)
        {
            OnEnd = onEndCallBack;
            var firstStep = StepGroup.Find(s => s.StepIdInGuider == 1);
            firstStep.Start(OnCurStepEnd);
        }

        public virtual void OnCurStepEnd(StepInfo step)
        {
            // A step is last when its StepIdInGuider equals the step count, so the in-guide
            // numbers are expected to run from 1 to Count with no gaps.
            if (step.StepIdInGuider == StepGroup.Count)
            {
                IsFinished = true;
                if (OnEnd != null)
                {
                    OnEnd(this);
                }
            }
            else
            {
                var nextStep = StepGroup.Find(s => s.StepIdInGuider == step.StepIdInGuider + 1);
                nextStep.Start(OnCurStepEnd);
            }
        }

        public GuiderSaveData BuildSaveData()
        {
            var data = new GuiderSaveData
            {
                GuiderId = GuiderId,
                IsFinished = IsFinished,
            };
            return data;
        }

        /// <summary>
        /// 设置引导完成标记
        /// </summary>
        public void SetFinishState(bool isFinished)
        {
            IsFinished = isFinished;
        }
    }
}
