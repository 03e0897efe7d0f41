/*
 * Counts the number on this object's UILabel up or down: ScrollTo stores the range and duration
 * and shows the start value, then each Update advances elapsed time and shows the interpolated
 * value, rounded to a whole number, until the duration ends on the exact target.
 */
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Counts the number shown by the UILabel on the same object from one value to another.
    /// </summary>
    public class ScrollNumber : MonoBehaviour
    {
        private UILabel label;
        private float fromValue;
        private float toValue;
        private float duration;
        private float elapsed;
        private bool scrolling;

        public void ScrollTo(float from, float to, float time)
        {
            if (label == null)
            {
                label = GetComponent<UILabel>();
            }
            fromValue = from;
            toValue = to;
            duration = time;
            elapsed = 0f;
            scrolling = true;
            // A zero or negative time shows the target at once and stops scrolling, so Update
            // never divides by zero.
            Show(duration > 0f ? from : to);
            if (duration <= 0f)
            {
                scrolling = false;
            }
        }

        void Update()
        {
            if (!scrolling)
            {
                return;
            }
            elapsed += Time.deltaTime;
            if (elapsed >= duration)
            {
                scrolling = false;
                Show(toValue);
                return;
            }
            // For example, 0 to 100 over 2 seconds shows 25 after 0.5 seconds.
            Show(Mathf.Lerp(fromValue, toValue, elapsed / duration));
        }

        private void Show(float value)
        {
            if (label != null)
            {
                label.text = Mathf.RoundToInt(value).ToString();
            }
        }
    }
}
