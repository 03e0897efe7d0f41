using System.Collections.Generic;
using IxdeZo.Role;
using UnityEngine;

namespace UHUD
{
    /// <summary>
    /// The HUD layer of the roles: a life bar for each role on the scene, a skill progress bar
    /// for a role that channels, and the dark veil (with its line of text) that covers the stage
    /// while the hero recovers. Bars are clones of LifeBarTemplate / SkillBarTemplate, or plain
    /// bars built here when the scene gives none; removed bars are kept for reuse.
    /// </summary>
    public class UHUDLifeBar : MonoSingleton<UHUDLifeBar>
    {
        public ULifeBar LifeBarTemplate;
        public USkillProgressBar SkillBarTemplate;

        private readonly List<ULifeBar> bars = new List<ULifeBar>();
        private readonly List<ULifeBar> spareBars = new List<ULifeBar>();
        private readonly Dictionary<RoleCpt, USkillProgressBar> skillBars = new Dictionary<RoleCpt, USkillProgressBar>();

        public bool IsDark { get; private set; }
        public string DarkText { get; private set; }
        /// <summary>How dark the veil is now, 0 to 1; it fades in over the time FadeToDark gives.</summary>
        public float DarkAlpha { get; private set; }

        private float fadeTime;

        public IEnumerable<ULifeBar> LifeBars
        {
            get { return bars; }
        }

        public void NewLifeBar(RoleCpt role)
        {
            ULifeBar bar;
            if (spareBars.Count > 0)
            {
                bar = spareBars[spareBars.Count - 1];
                spareBars.RemoveAt(spareBars.Count - 1);
            }
            else
            {
                bar = LifeBarTemplate != null ? (ULifeBar)Instantiate(LifeBarTemplate, transform) : BuildLifeBar();
            }
            bar.gameObject.SetActive(true);
            bar.Bind(role);
            bars.Add(bar);
            role.SetLifeBar(bar);
        }

        public void RemoveLifeBar(ULifeBar bar)
        {
            if (bar == null || !bars.Remove(bar))
            {
                return;
            }
            bar.Bind(null);
            bar.gameObject.SetActive(false);
            spareBars.Add(bar);
        }

        public void SetGhostHero(ULifeBar bar)
        {
            if (bar != null)
            {
                bar.SetGhost();
            }
        }

        public USkillProgressBar NewSkillProgressBar(RoleCpt role)
        {
            USkillProgressBar bar;
            if (!skillBars.TryGetValue(role, out bar) || bar == null)
            {
                bar = SkillBarTemplate != null ? (USkillProgressBar)Instantiate(SkillBarTemplate, transform) : BuildSkillBar();
                skillBars[role] = bar;
            }
            bar.Bind(role);
            return bar;
        }

        public void FadeToDark(float time, string text)
        {
            IsDark = true;
            DarkText = text;
            fadeTime = Mathf.Max(0.0001f, time);
        }

        public void RemoveDark()
        {
            IsDark = false;
            DarkText = string.Empty;
            DarkAlpha = 0f;
        }

        private void LateUpdate()
        {
            if (IsDark && DarkAlpha < 1f)
            {
                DarkAlpha = Mathf.Min(1f, DarkAlpha + Time.deltaTime / fadeTime);
            }
            foreach (ULifeBar bar in bars.ToArray())
            {
                bar.Refresh();
            }
        }

        private ULifeBar BuildLifeBar()
        {
            GameObject go = new GameObject("LifeBar");
            go.transform.parent = transform;
            ULifeBar bar = go.AddComponent<ULifeBar>();
            bar.Name = NewChild<UILabel>(go, "Name");
            bar.Hp = NewChild<UISprite>(go, "Hp");
            return bar;
        }

        private USkillProgressBar BuildSkillBar()
        {
            GameObject go = new GameObject("SkillProgressBar");
            go.transform.parent = transform;
            USkillProgressBar bar = go.AddComponent<USkillProgressBar>();
            bar.Bar = NewChild<UISprite>(go, "Bar");
            bar.Text = NewChild<UILabel>(go, "Text");
            go.SetActive(false);
            return bar;
        }

        private static T NewChild<T>(GameObject parent, string name) where T : Component
        {
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child.AddComponent<T>();
        }
    }
}
