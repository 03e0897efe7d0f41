/*
 * StepData is the serialized record for one guide step, and StepInfo runs it. Start stores the end
 * callback, then Prepare clears the guider panel, applies per-step setup and raises the panel
 * above all UI. Run then loads the step prefab under the panel. After a delay, each named button
 * is hooked to End, and any button outside the prefab is moved onto the panel. End puts moved
 * buttons back, unhooks them, clears the panel and reports back. BelongedGuider must be set before
 * Start, because Run and IsButtonInside read its type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FensaVel.UI;

namespace FensaVel.Guider
{
    [Serializable]
    public class StepData
    {
        public int StepId;
        public string ButtonNames;
        public string PrefabPath;
        public int StepIdInGuider;
    }

    public class StepInfo
    {
        public StepInfo(StepData data)
        {
            StepId = data.StepId;
            PrefabPath = data.PrefabPath;
            StepIdInGuider = data.StepIdInGuider;
            // Comma-split with no trimming, so "a,b" gives two names and any spaces become part of
            // a name passed to GameObject.Find.
            ButtonNames = data.ButtonNames.Split(',');
        }

        public int StepId { get; private set; }

        public string[] ButtonNames { get; private set; }

        public string PrefabPath { get; private set; }

        public int StepIdInGuider { get; private set; }
        public StepEndDelegate OnEnd { get; private set; }

        public BaseGuider BelongedGuider { get; set; }

        /// <summary>
        /// Maps each hooked button to its original parent, or to null when it already sat inside
        /// the step prefab; End uses it to restore and unhook.
        /// </summary>
        Dictionary<GameObject, Transform> cachedParentDic = new Dictionary<GameObject, Transform>();


        #region EndDelegate
        public void Start(StepEndDelegate onStepEnd)
        {
            OnEnd = onStepEnd;
            Prepare();
            Run();
        }

        void Prepare()
        {
            cachedParentDic.Clear();
            Singleton<GuiderManager>.Instance.GuiderPanel.gameObject.SetActive(true);
            MMUIHelper.DestroyAllChildren(Singleton<GuiderManager>.Instance.GuiderPanel);
            HandleSpecialPrepare();
            // Plus 15 over the current highest UI sort order keeps the guide overlay on top.
            Singleton<GuiderManager>.Instance.GuiderPanel.GetComponent<UIPanel>().sortingOrder = Singleton<MMUIManager>.Instance.GetMaxUISortOrder() + 15;
        }

        void Run()
        {
            //实例化新手引导页面

            Transform stepBg = ((GameObject)GameObject.Instantiate(Resources.Load("NewResource/Prefab/Guider/" + PrefabPath))).transform;

            // Parenting first and then resetting the local transform places the prefab at the
            // panel origin at unit scale.
            stepBg.SetParent(Singleton<GuiderManager>.Instance.GuiderPanel);
            stepBg.transform.localPosition = Vector3.zero;
            stepBg.transform.localRotation = Quaternion.identity;
            stepBg.transform.localScale = Vector3.one;

            if (stepBg.GetComponent<UIAdjust>() != null)
            {
                stepBg.GetComponent<UIAdjust>().Adjust();
            }

            // EventTrigger steps wait for a polling component on a new GameObject before hooking
            // buttons. The first button name must resolve to a live object here, or
            // GetComponentInParent is called on null.
            if (BelongedGuider.GType == GuiderType.EventTrigger)
            {
                Action action = () => { HandleButtonEvent(stepBg); };
                var polling = new GameObject().AddComponent<GuiderPolling>();
                var name = ButtonNames[0];
                GameObject go = GameObject.Find(name);
                var guiderlogic = go.GetComponentInParent<IGuiderLogic>();
                if (guiderlogic != null)
                {
                    polling.StartPolling(guiderlogic, action);
                }
                else
                {
                    Debug.Log("在该步骤对应的按钮逻辑中未找到IGuiderLogic");
                }
            }
            else
            {
                HandleButtonEvent(stepBg);
            }
        }
        #endregion

        void HandleButtonEvent(Transform stepBg)
        {
            // Buttons are looked up by name only when this delayed action fires, not when Run
            // starts.
            TimeHelper.StartDelayAction(() =>
            {
                for (int i = 0; i < ButtonNames.Length; i++)
                {
                    var name = ButtonNames[i];
                    GameObject button = GameObject.Find(name);
                    if (button == null)
                    {
                        Debug.LogError("教程按钮未找到！---------------------------");
                    }
                    else
                    {
                        // Uses += so the button's own handlers still run; a click on any listed
                        // button ends the step.
                        UIEventListener.Get(button).onClick += End;

                        if (!IsButtonInside(stepBg, button))
                        {
                            // Dictionary.Add throws on a duplicate button, so a name listed twice
                            // is an error. Moving the button onto the guider panel lifts it above
                            // the overlay, and toggling its active state re-enables it under the
                            // new parent.
                            cachedParentDic.Add(button, button.transform.parent);
                            button.transform.SetParent(Singleton<GuiderManager>.Instance.GuiderPanel);
                            button.SetActive(false);
                            button.SetActive(true);
                        }
                        else
                        {
                            cachedParentDic.Add(button, null);
                        }
                    }

                }
            }, 1);
        }
        /// <summary>
        /// Moved buttons are children of the guider panel at this point. Their parents are restored
        /// before DestroyAllChildren, and held buttons left inside the prefab are only unhooked.
        /// </summary>
        void End(GameObject button)
        {
            //避免对象被销毁
            if (cachedParentDic.Count > 0)
            {
                foreach (var pair in cachedParentDic)
                {
                    var go = pair.Key;
                    UIEventListener.Get(go).onClick -= End;
                    if (pair.Value != null)
                    {
                        go.transform.SetParent(pair.Value);
                        go.SetActive(false);
                        go.SetActive(true);
                    }

                }
            }
            MMUIHelper.DestroyAllChildren(Singleton<GuiderManager>.Instance.GuiderPanel);
            if (OnEnd != null)
            {
                OnEnd(this);
            }
        }

        /// <summary>
        /// Steps 17, 18 and 19 grant the hero's first, second and third skill from its list. Each
        /// is equipped into slot 1, 2 or 3 with its cooldown set to 0. Other steps need no setup.
        /// The skill list must hold enough entries and the role's skill records must contain the
        /// granted skill.
        /// </summary>
        void HandleSpecialPrepare()
        {
            switch (StepId)
            {

                case 1: //打开主界面

                    break;

                case 17:
                    var initSkillInfos = Singleton<IxdeZo.Data.SkillManager>.Instance.GetHeroAllSkillList(IxdeZo.User.Me.CurHero.HeroType);
                    var initSkill1 = initSkillInfos[0].GetCopy();
                    IxdeZo.User.Me.CurHero.GainSkill(initSkill1);
                    IxdeZo.User.Me.CurHero.EquipSkill(1, initSkill1);
                    var initSkill1Data = IxdeZo.Data.RoleDataManager.Me.Skills.Find(rsData => rsData.SkillBaseData.SkillID == initSkill1.Id);
                    initSkill1Data.SkillCDRemain = 0;
                    break;

                case 18:
                    var initSkillInfos2 = Singleton<IxdeZo.Data.SkillManager>.Instance.GetHeroAllSkillList(IxdeZo.User.Me.CurHero.HeroType);
                    var initSkill2 = initSkillInfos2[1].GetCopy();
                    IxdeZo.User.Me.CurHero.GainSkill(initSkill2);
                    IxdeZo.User.Me.CurHero.EquipSkill(2, initSkill2);

                    var initSkill2Data = IxdeZo.Data.RoleDataManager.Me.Skills.Find(rsData => rsData.SkillBaseData.SkillID == initSkill2.Id);
                    initSkill2Data.SkillCDRemain = 0;
                    break;
                case 19:
                    var initSkillInfos3 = Singleton<IxdeZo.Data.SkillManager>.Instance.GetHeroAllSkillList(IxdeZo.User.Me.CurHero.HeroType);
                    var initSkill3 = initSkillInfos3[2].GetCopy();
                    IxdeZo.User.Me.CurHero.GainSkill(initSkill3);
                    IxdeZo.User.Me.CurHero.EquipSkill(3, initSkill3);

                    var initSkill3Data = IxdeZo.Data.RoleDataManager.Me.Skills.Find(rsData => rsData.SkillBaseData.SkillID == initSkill3.Id);
                    initSkill3Data.SkillCDRemain = 0;
                    break;
            }
        }

        /// <summary>
        /// Soft guiders treat every button as inside, so their buttons are never moved. Other
        /// guiders search the prefab hierarchy for a child with the button's name.
        /// </summary>
        bool IsButtonInside(Transform bg, GameObject button)
        {
            if (BelongedGuider.GType == GuiderType.Soft)
            {
                return true;
            }
            var result = bg.gameObject.FindDeepChild(button.name);
            return result != null;
        }
    }

}
