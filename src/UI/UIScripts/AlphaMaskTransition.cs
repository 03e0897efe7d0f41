using UnityEngine;

namespace UI.UIScripts
{
    /// <summary>
    /// A full-screen mask above the UI that fades in and out to cover a screen change, then removes
    /// itself.
    /// </summary>
    public class AlphaMaskTransition : MonoBehaviour
    {
        private const int MaskDepth = 10000;

        private UIPanel panel;
        private float fadeTime;
        private float elapsed;
        private bool playing;

        /// <summary>
        /// A new, transparent mask under UIRoot.
        /// </summary>
        public static AlphaMaskTransition Create()
        {
            GameObject go = new GameObject("AlphaMaskTransition");
            GameObject uiRoot = GameObject.Find("UIRoot");
            if (uiRoot != null)
            {
                go.transform.SetParent(uiRoot.transform);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
            }
            AlphaMaskTransition transition = go.AddComponent<AlphaMaskTransition>();
            transition.panel = go.AddComponent<UIPanel>();
            transition.panel.depth = MaskDepth;
            transition.panel.alpha = 0f;
            go.AddComponent<UITexture>();
            return transition;
        }

        /// <summary>
        /// Fades the mask in over time seconds (the screen is covered at time) and out over the
        /// same time, then destroys it.
        /// </summary>
        public void SimpleFadeInOut(float time)
        {
            fadeTime = time;
            elapsed = 0f;
            playing = true;
            if (fadeTime <= 0f)
            {
                Finish();
            }
        }

        void Update()
        {
            if (!playing)
            {
                return;
            }
            elapsed += Time.deltaTime;
            if (elapsed >= fadeTime * 2f)
            {
                Finish();
                return;
            }
            float t = elapsed < fadeTime ? elapsed / fadeTime : 2f - elapsed / fadeTime;
            panel.alpha = Mathf.Clamp01(t);
        }

        private void Finish()
        {
            playing = false;
            panel.alpha = 0f;
            Destroy(gameObject);
        }
    }
}
