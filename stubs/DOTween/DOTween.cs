// Stand-in for DOTween (DG.Tweening): the local-X move tween the code makes, its settings and Kill.
// Tweens run on the frame loop: a hidden "[DOTween]" object's Update advances every live tween by
// Time.deltaTime, so each one reaches its end value and then calls its OnComplete.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear
    }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool active = true;
        internal Ease ease = Ease.Linear;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        // The tweened object is gone: the tween dies without completing.
        internal abstract bool TargetLost { get; }
        // Reads the start value, on the tween's first update.
        internal abstract void Startup();
        // Puts the value at eased progress p (0..1).
        internal abstract void Apply(float p);

        internal void Step(float deltaTime)
        {
            if (!active) return;
            if (TargetLost)
            {
                active = false;
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            elapsed += deltaTime;
            float p = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            Apply(EaseValue(p));
            if (onUpdate != null) onUpdate();
            if (p >= 1f && active)
            {
                active = false;
                if (onComplete != null) onComplete();
            }
        }

        private float EaseValue(float p)
        {
            // Linear is the only ease the code sets.
            return p;
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class LocalMoveXTweener : Tweener
    {
        private readonly Transform _target;
        private readonly float _endValue;
        private float _startValue;

        internal LocalMoveXTweener(Transform target, float endValue, float duration)
        {
            _target = target;
            _endValue = endValue;
            this.duration = duration;
        }

        internal override bool TargetLost { get { return _target == null; } }

        internal override void Startup()
        {
            _startValue = _target.localPosition.x;
        }

        internal override void Apply(float p)
        {
            Vector3 pos = _target.localPosition;
            pos.x = p >= 1f ? _endValue : _startValue + (_endValue - _startValue) * p;
            _target.localPosition = pos;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            LocalMoveXTweener t = new LocalMoveXTweener(target, endValue, duration);
            DOTweenComponent.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class TweenExtensions
    {
        // Stops the tween where it is, without calling OnComplete.
        public static void Kill(this Tween t)
        {
            t.active = false;
        }
    }

    // The runner: one object kept across scenes whose Update steps the live tweens.
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent _instance;
        private static readonly List<Tween> Tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                _instance = go.AddComponent<DOTweenComponent>();
            }
            Tweens.Add(t);
        }

        private void Update()
        {
            // Tweens made during this step (for example in an OnComplete) start on the next frame.
            Tween[] live = Tweens.ToArray();
            foreach (Tween t in live)
                t.Step(Time.deltaTime);
            Tweens.RemoveAll(t => !t.active);
        }
    }
}
