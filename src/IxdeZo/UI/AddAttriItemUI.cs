/*
 * Drives one attribute row: plus and minus buttons spend or return the current hero's unsaved
 * points for the bound FLAttri. A tap changes it by one point, and holding a button for more than
 * 0.6 seconds starts a coroutine that moves points in batches once per frame. Awake finds the
 * child widgets and wires the handlers, Update times the hold, and releasing either button stops
 * any running batch. SetAttri must bind an attribute before the buttons are used, and it is also
 * what repaints the value label.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using FensaVel;
using System.Collections;


namespace IxdeZo.UI
{
    public class AddAttriItemUI : MonoBehaviour 
    {
        private GameObject btn_minus;
        private GameObject btn_add;
        private UILabel label_curValue;
        private FLAttri thisFlAttri;

        //长按计时
        private float pressTimeCount = 0;
        /// <summary>
        /// Set on press-down and cleared on release or once the hold threshold is reached, so
        /// Update starts at most one batch coroutine per hold; both buttons share pressTimeCount.
        /// </summary>
        private bool pressAdd = false;
        private bool pressMinus = false;

        private void Awake()
        {
            // Runs first because the listener calls below need btn_add and btn_minus already
            // found.
            LoadContent();

            UIEventListener.Get(btn_add).onClick = AddAttri;
            UIEventListener.Get(btn_minus).onClick = MinusAttri;
            UIEventListener.Get(btn_add).onPress = (GameObject btn, bool isDown) =>
            {
                if (isDown)
                {
                    pressAdd = true;
                    pressTimeCount = 0;
                }
                else
                {
                    pressAdd = false;
                    pressTimeCount = 0;
                    // Releasing resets the timer and stops the batch coroutine, which ends a
                    // long-press change early.
                    StopAllCoroutines();
                }
            };
            UIEventListener.Get(btn_minus).onPress = (GameObject btn, bool isDown) =>
            {
                if (isDown)
                {
                    pressMinus = true;
                    pressTimeCount = 0;
                }
                else
                {
                    pressMinus = false;
                    pressTimeCount = 0;
                    StopAllCoroutines();
                }
            };
        }


        //长按时保持递增
        private void Update()
        {
            if (pressAdd)
            {
                pressTimeCount += Time.deltaTime;
                if (pressTimeCount > 0.6f)
                {
                    // Clearing the flag here keeps later frames of the same hold from starting a
                    // second coroutine.
                    pressAdd = false;
                    // The cast truncates LeftAttribute, then integer division takes a 25th: 110
                    // points give step 4, and anything under 25 gives 0, which QuickAddAttri
                    // raises to 1.
                    StartCoroutine(QuickAddAttri((int)User.Me.CurHero.LeftAttribute / 25));
                }
            }
            if (pressMinus)
            {
                pressTimeCount += Time.deltaTime;
                if (pressTimeCount > 0.6f)
                {
                    pressMinus = false;
                    StartCoroutine(QuickMinusAttri((int)User.Me.CurHero.UnSavedAttriNum / 25));
                }
            }
        }

        private IEnumerator QuickAddAttri(int step)
        {
            step = step == 0 ? 1 : step;
            // Moves step points per frame while more than step remain, then the final call passes
            // the whole remaining LeftAttribute in one go.
            while (User.Me.CurHero.LeftAttribute > step)
            {
                User.Me.CurHero.AddAttri(thisFlAttri, step);
                yield return 0;
            }
            User.Me.CurHero.AddAttri(thisFlAttri, User.Me.CurHero.LeftAttribute);
        }

        private IEnumerator QuickMinusAttri(int step)
        {
            step = step == 0 ? 1 : step;
            // Same pattern, but the loop tests this attribute's own unsaved value, while the step
            // was derived in Update from the hero's total unsaved count.
            while (User.Me.CurHero.UnSavedAttribute.GetAttriValue(thisFlAttri) > step)
            {
                User.Me.CurHero.MinusAttri(thisFlAttri, step);
                yield return 0;
            }
            User.Me.CurHero.MinusAttri(thisFlAttri, (int)User.Me.CurHero.UnSavedAttribute.GetAttriValue(thisFlAttri));
        }
        #region 方法

        private void LoadContent()
        {
            btn_add = MMUIHelper.FindDeepChild(gameObject, "add").gameObject;
            btn_minus = MMUIHelper.FindDeepChild(gameObject, "minus").gameObject;
            label_curValue = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_value");
        }

        public void SetAttri(FLAttri attri)
        {
            thisFlAttri = attri;
            RefreshUI();
        }

        private void RefreshUI()
        {
            btn_add.SetActive(true);
            btn_minus.SetActive(true);

            // The label shows the final value, then the unsaved addition in NGUI green color
            // markup, e.g. "50 + 3". With nothing unsaved, the minus button hides and the label
            // drops back to just "50".
            float curValue = User.Me.CurHero.FinalFLAttribute.GetAttriValue(thisFlAttri);
            float displayAddValue = User.Me.CurHero.UnSavedAttribute.GetAttriValue(thisFlAttri);
            label_curValue.text = curValue.ToString("0") + " + [00FF00FF]" + displayAddValue.ToString("0") + "[-]";

            if (User.Me.CurHero.LeftAttribute <= 0)
            {
                btn_add.SetActive(false);
            }
            if (displayAddValue <= 0)
            {
                btn_minus.SetActive(false);
                label_curValue.text = curValue.ToString("0");
            }
        }

        /// <summary>
        /// 增加属性点
        /// </summary>
        /// <param name="button"></param>
        private void AddAttri(GameObject button)
        {
            // Tap path: changes the bound attribute by exactly one point.
            User.Me.CurHero.AddAttri(thisFlAttri, 1);
        }

        /// <summary>
        /// 减少属性点
        /// </summary>
        /// <param name="button"></param>
        private void MinusAttri(GameObject button)
        {
            User.Me.CurHero.MinusAttri(thisFlAttri, 1);
        }
        #endregion
    }
}
