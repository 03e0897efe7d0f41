/*
 * Manages a pool of floating HUD labels. NewText reuses a spare label or creates one, records it
 * in an Entry and places it at once. Each frame, LateUpdate ages every entry and moves it from its
 * anchor in step with the elapsed share of Duration. Once Duration has passed it lowers the
 * label's alpha over Fade, and when both have passed it hides the label and returns it to the
 * spare list. NewBuffText only picks a display name before calling NewText.
 */
using System.Collections.Generic;
using IxdeZo;
using IxdeZo.Data;
using UnityEngine;

namespace UHUD
{
    /// <summary>
    /// Floating texts over roles (damage, heals, dodges, a skill's name): each is a label that
    /// rises along its guidance by `distance` over `duration` seconds and fades in its last
    /// `fade` seconds, then is taken away. The scene has one, named "UHUDText".
    /// </summary>
    public class UHUDText : MonoBehaviour
    {
        private class Entry
        {
            public UILabel Label;
            public Transform Anchor;
            public Vector3 Offset;
            public Vector3 Direction;
            public float Distance;
            public float Duration;
            public float Fade;
            /// <summary>
            /// Seconds since the text appeared; it drives both the rise and the fade.
            /// </summary>
            public float Age;
        }

        private readonly List<Entry> entries = new List<Entry>();
        /// <summary>
        /// Hidden labels waiting for reuse, so new texts avoid creating GameObjects.
        /// </summary>
        private readonly List<UILabel> spare = new List<UILabel>();

        /// <summary>The texts on screen now.</summary>
        public IEnumerable<string> Texts
        {
            get
            {
                List<string> list = new List<string>();
                foreach (Entry e in entries)
                {
                    list.Add(e.Label.text);
                }
                return list;
            }
        }

        /// <summary>Shows the skill's name over the target, in the buff colour.</summary>
        public void NewBuffText(RoleSkillEffect skill, Transform target, float duration, float fade)
        {
            Config.SkillBehaviorData behavior = Config.Instance.GetSkillBehaviorData(skill);
            // When the config has no behaviour data or an empty name, the enum value's own name is
            // shown.
            string name = behavior != null && !string.IsNullOrEmpty(behavior.SkillName) ? behavior.SkillName : skill.ToString();
            NewText(name, target, Color.yellow, 100, 60f, duration, fade, UGuidance.Up);
        }

        public void NewText(string text, Transform target, Color color, int fontSize, float distance, float duration, float fade, UGuidance guidance)
        {
            UILabel label;
            if (spare.Count > 0)
            {
                // A label is taken from the end of the list so the removal does not shift the
                // others.
                label = spare[spare.Count - 1];
                spare.RemoveAt(spare.Count - 1);
                label.gameObject.SetActive(true);
            }
            else
            {
                GameObject go = new GameObject("HUDText");
                go.transform.parent = transform;
                label = go.AddComponent<UILabel>();
            }
            label.text = text;
            label.color = color;
            label.fontSize = fontSize;
            // Alpha is reset because a reused label comes back with the alpha its last fade left.
            label.alpha = 1f;
            Entry entry = new Entry
            {
                Label = label,
                Anchor = target,
                Offset = Vector3.zero,
                Direction = Vector3.up,
                Distance = distance,
                Duration = Mathf.Max(0.01f, duration),
                Fade = Mathf.Max(0f, fade),
            };
            entries.Add(entry);
            Place(entry);
        }

        private void Place(Entry entry)
        {
            Vector3 basePos = entry.Anchor != null ? entry.Anchor.position : entry.Label.transform.position;
            // The rise grows with the share of Duration elapsed. For example, distance 60,
            // duration 1 and age 0.5 give t 0.5, which lifts the label 0.3 units. During the fade,
            // t stays at 1, so the text holds at the top.
            float t = Mathf.Clamp01(entry.Age / entry.Duration);
            // HUD distances are in screen pixels; one world unit stands for 100 of them.
            entry.Label.transform.position = basePos + entry.Direction * (entry.Distance * t / 100f);
        }

        private void LateUpdate()
        {
            // The loop runs backwards so that RemoveAt does not skip the entry after a removed
            // one.
            for (int i = entries.Count - 1; i >= 0; i--)
            {
                Entry entry = entries[i];
                entry.Age += Time.deltaTime;
                // An entry lives for Duration plus Fade. For example, duration 1 and fade 0.5
                // remove it at age 1.5.
                if (entry.Age >= entry.Duration + entry.Fade)
                {
                    entry.Label.gameObject.SetActive(false);
                    spare.Add(entry.Label);
                    entries.RemoveAt(i);
                    continue;
                }
                if (entry.Age > entry.Duration && entry.Fade > 0f)
                {
                    // Alpha falls linearly through the fade. For example, age 1.25 with duration 1
                    // and fade 0.5 gives 1 − 0.25/0.5 = 0.5.
                    entry.Label.alpha = 1f - (entry.Age - entry.Duration) / entry.Fade;
                }
                Place(entry);
            }
        }
    }
}
