// Stand-in for DOTween's shortcut extension methods on engine and UI components.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping flag is ignored in this stub, while DOTween rounds the tweened values to
        /// whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                Vector3 from = target.position;
                return e => target.position = from + (endValue - from) * e;
            });
        }

        /// <summary>
        /// Snapping is ignored here too, unlike DOTween.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, duration, () =>
            {
                float from = target.position.x;
                return e =>
                {
                    Vector3 p = target.position;
                    p.x = from + (endValue - from) * e;
                    target.position = p;
                };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return e => target.localScale = from + (endValue - from) * e;
            });
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.KillTarget(target, complete);
        }

        internal static Tweener Make(object target, float duration, System.Func<System.Action<float>> startup)
        {
            return DOTween.Add(new Tweener(target, duration, startup));
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, duration, () =>
            {
                float from = target.alpha;
                return e => target.alpha = from + (endValue - from) * e;
            });
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return ShortcutExtensions.Make(target, duration, () =>
            {
                Color a = target.color;
                return e => target.color = new Color(a.r + (endValue.r - a.r) * e, a.g + (endValue.g - a.g) * e,
                    a.b + (endValue.b - a.b) * e, a.a + (endValue.a - a.a) * e);
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, duration, () =>
            {
                float from = target.fillAmount;
                return e => target.fillAmount = from + (endValue - from) * e;
            });
        }

        /// <summary>
        /// As with DOMove, snapping is ignored here, while DOTween would round the size to whole
        /// numbers.
        /// </summary>
        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Make(target, duration, () =>
            {
                Vector2 from = target.sizeDelta;
                return e => target.sizeDelta = new Vector2(from.x + (endValue.x - from.x) * e, from.y + (endValue.y - from.y) * e);
            });
        }

        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            endValue = endValue ?? "";
            return ShortcutExtensions.Make(target, duration, () =>
            {
                string from = target.text ?? "";
                return e =>
                {
                    int n = Mathf.Clamp((int)System.Math.Round(endValue.Length * e), 0, endValue.Length);
                    target.text = endValue.Substring(0, n) + (from.Length > n ? from.Substring(n) : "");
                };
            });
        }
    }
}
