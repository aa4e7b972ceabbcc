// Stand-in for DOTween (DG.Tweening): linear tweens and sequences advanced by Time.deltaTime from a hidden "[DOTween]" behaviour.
// As in DOTween's safe mode, an exception inside a tween or its callback is logged as a warning and that tween is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, OutQuart }

    public abstract class Tween
    {
        internal TweenCallback onComplete;

        internal abstract float Tick(float dt);
    }

    public class Tweener : Tween
    {
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Func<Action<float>> start;
        private Action<float> apply;
        private float elapsed;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> start)
        {
            this.target = target;
            this.duration = duration;
            this.start = start;
            DOTween.Add(this);
        }

        internal override float Tick(float dt)
        {
            if (!(target is null) && target == null)
            {
                return dt;
            }
            apply = apply ?? start?.Invoke();
            elapsed += dt;
            float p = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
            apply?.Invoke(p);
            if (p < 1)
            {
                return -1;
            }
            onComplete?.Invoke();
            return Math.Max(elapsed - duration, 0);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> items = new List<Tween>();
        private int index;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add(t);
            return this;
        }

        public Sequence AppendInterval(float interval) => Append(new Tweener(null, interval, null));

        public Sequence AppendCallback(TweenCallback callback) => Append(new Tweener(null, 0, null) { onComplete = callback });

        internal override float Tick(float dt)
        {
            for (; index < items.Count; index++)
            {
                dt = items[index].Tick(dt);
                if (dt < 0)
                {
                    return -1;
                }
            }
            onComplete?.Invoke();
            return dt;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static Runner runner;

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween t)
        {
            tweens.Add(t);
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
        }

        private sealed class Runner : MonoBehaviour
        {
            private void Update()
            {
                foreach (Tween t in tweens.ToList().Where(tweens.Contains))
                {
                    try
                    {
                        if (t.Tick(Time.deltaTime) < 0)
                        {
                            continue;
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogWarning(e);
                    }
                    tweens.Remove(t);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        /// <summary>
        /// SetEase returns the tween unchanged, so every tween in this stub is linear; DOTween
        /// applies the chosen ease and defaults to Ease.OutQuad.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
    }

    public static class ShortcutExtensions
    {
        private static float Lerp(float a, float b, float p) => a + (b - a) * p;

        private static Vector3 Lerp(Vector3 a, Vector3 b, float p) => a + (b - a) * p;

        /// <summary>
        /// snapping is ignored here; DOTween rounds the values to integers when it is true.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            new Tweener(t, duration, () =>
            {
                float a = t.localPosition.x;
                return p => t.localPosition = new Vector3(Lerp(a, endValue, p), t.localPosition.y, t.localPosition.z);
            });

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            new Tweener(t, duration, () =>
            {
                float a = t.localPosition.y;
                return p => t.localPosition = new Vector3(t.localPosition.x, Lerp(a, endValue, p), t.localPosition.z);
            });

        /// <summary>
        /// This stub tweens localRotation, while DOTween's DORotate tweens the world rotation.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, duration, () =>
            {
                Vector3 a = t.localRotation.eulerAngles;
                return p => t.localRotation = Quaternion.Euler(Lerp(a, endValue, p));
            });

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, duration, () =>
            {
                Vector3 a = t.localScale;
                return p => t.localScale = Lerp(a, endValue, p);
            });

        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            DOShakePosition(t, duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);

        /// <summary>
        /// This stub moves back and forth along strength on a sine of vibrato half-cycles and
        /// ignores randomness and snapping; DOTween shakes in random directions.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 a = t.localPosition;
            return new Tweener(t, duration, () => p => t.localPosition = p >= 1 ? a : a + strength * ((float)Math.Sin(p * vibrato * Math.PI) * (fadeOut ? 1 - p : 1)));
        }

        public static Tweener DOFillAmount(this Image i, float endValue, float duration) =>
            new Tweener(i, duration, () =>
            {
                float a = i.fillAmount;
                return p => i.fillAmount = Lerp(a, endValue, p);
            });

        public static Tweener DOFade(this Graphic g, float endValue, float duration) =>
            new Tweener(g, duration, () =>
            {
                float a = g.color.a;
                return p => g.color = new Color(g.color.r, g.color.g, g.color.b, Lerp(a, endValue, p));
            });
    }
}
