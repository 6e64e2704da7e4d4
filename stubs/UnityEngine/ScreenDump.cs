// Stand-in for the renderer: the screen as text (what is active and visible, in hierarchy order), taps on its buttons and moves of its sliders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace UnityEngine
{
    public static class ScreenDump
    {
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            Walk((go, depth, canPress, seen) =>
            {
                string line = seen ? Describe(go, canPress) : null;
                if (line != null)
                {
                    sb.Append(' ', depth * 2).Append(line).Append('\n');
                }
                return line != null;
            });
            return sb.ToString();
        }

        public static string Tap(string nameOrPath)
        {
            bool blocked;
            Selectable found = Find(nameOrPath, go => (Selectable)go.GetComponent<Button>() ?? go.GetComponent<Toggle>(), out blocked);
            if (found == null)
            {
                return blocked ? "button " + nameOrPath + " cannot be pressed" : "no button " + nameOrPath;
            }
            if (found is Button button)
            {
                button.onClick.Invoke();
            }
            else
            {
                Toggle toggle = (Toggle)found;
                toggle.isOn = !toggle.isOn;
            }
            return null;
        }

        /// <summary>Moves the active, interactable slider named so (or at a path suffix) to the value through its own setter, as a finger does.</summary>
        public static string Slide(string nameOrPath, float value)
        {
            bool blocked;
            Slider found = (Slider)Find(nameOrPath, go => go.GetComponent<Slider>(), out blocked);
            if (found == null)
            {
                return blocked ? "slider " + nameOrPath + " cannot be moved" : "no slider " + nameOrPath;
            }
            found.value = value;
            return null;
        }

        /// <summary>
        /// A match counts as pressable from the CanvasGroup, interactable and raycastTarget checks
        /// alone, so a control covered by another panel or placed off screen can still be pressed,
        /// unlike Unity's event system, whose raycast reaches only the topmost target under the
        /// pointer.
        /// </summary>
        private static Selectable Find(string nameOrPath, Func<GameObject, Selectable> pick, out bool blocked)
        {
            Selectable found = null;
            bool stopped = false;
            Walk((go, depth, canPress, seen) =>
            {
                Selectable s = pick(go);
                if (found == null && s != null && s.enabled && Matches(go, nameOrPath))
                {
                    if (seen && Pressable(s, canPress))
                    {
                        found = s;
                    }
                    else
                    {
                        stopped = true;
                    }
                }
                return false;
            });
            blocked = stopped;
            return found;
        }

        private static void Walk(Func<GameObject, int, bool, bool, bool> visit)
        {
            foreach (GameObject go in Engine.AllObjects())
            {
                if (go != null && go.transform.parent == null)
                {
                    Walk(go.transform, 0, true, true, visit);
                }
            }
        }

        private static void Walk(Transform t, int depth, bool canPress, bool seen, Func<GameObject, int, bool, bool, bool> visit)
        {
            GameObject go = t.gameObject;
            if (!go.activeInHierarchy)
            {
                return;
            }
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            if (group != null && group.enabled)
            {
                seen &= group.alpha > 0f;
                canPress &= group.interactable;
            }
            if (visit(go, depth, canPress, seen))
            {
                depth++;
            }
            HorizontalScrollSnap snap = go.GetComponent<HorizontalScrollSnap>();
            bool paged = snap != null && snap.CurrentPage < t.childCount;
            for (int i = 0; i < t.childCount; i++)
            {
                Walk(t.GetChild(i), depth, canPress, seen && (!paged || i == snap.CurrentPage), visit);
            }
        }

        private static bool Matches(GameObject go, string nameOrPath)
        {
            string path = go.name;
            for (Transform p = go.transform.parent; p != null && path.Length <= nameOrPath.Length; p = p.parent)
            {
                path = p.name + "/" + path;
            }
            return go.name == nameOrPath || path == nameOrPath || path.EndsWith("/" + nameOrPath, StringComparison.Ordinal);
        }

        private static bool Pressable(Selectable s, bool canPress)
        {
            Image image = s.GetComponent<Image>();
            return canPress && s.interactable && (image == null || !image.enabled || image.raycastTarget);
        }

        private static bool Shown(Graphic g)
        {
            return g != null && g.enabled && g.color.a > 0f;
        }

        private static string Describe(GameObject go, bool canPress)
        {
            List<string> parts = new List<string>();
            Button button = go.GetComponent<Button>();
            Toggle toggle = go.GetComponent<Toggle>();
            Slider slider = go.GetComponent<Slider>();
            string off = null;
            if (button != null && button.enabled)
            {
                parts.Add("[Button " + go.name + "]");
                off = Pressable(button, canPress) ? null : " (disabled)";
            }
            else if (toggle != null && toggle.enabled)
            {
                parts.Add((toggle.isOn ? "[x] " : "[ ] ") + go.name);
                off = Pressable(toggle, canPress) ? null : " (disabled)";
            }
            else if (slider != null && slider.enabled)
            {
                parts.Add(go.name + " = " + Num(slider.value));
            }
            Text text = go.GetComponent<Text>();
            TMP_Text tmp = go.GetComponent<TMP_Text>();
            string str = Shown(text) ? text.text : Shown(tmp) ? tmp.text : null;
            if (str != null)
            {
                str = "\"" + str.Replace("\r", "").Replace("\n", "\\n") + "\"";
                parts.Add(parts.Count == 0 ? "Text " + go.name + " " + str : str);
            }
            Image image = go.GetComponent<Image>();
            if (Shown(image) && image.sprite != null)
            {
                string fill = image.fillAmount < 1f ? " fill " + Num(image.fillAmount) : "";
                parts.Add(parts.Count == 0 ? "<Image " + go.name + ": " + image.sprite.name + fill + ">" : "<" + image.sprite.name + fill + ">");
            }
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (parts.Count == 0 && sprite != null && sprite.enabled && sprite.sprite != null && sprite.color.a > 0f)
            {
                parts.Add("<Sprite " + go.name + ": " + sprite.sprite.name + " at " + At(go) + ">");
            }
            Spine.Unity.SkeletonAnimation skeleton = go.GetComponent<Spine.Unity.SkeletonAnimation>();
            if (parts.Count == 0 && skeleton != null && skeleton.enabled && skeleton.skeletonDataAsset != null)
            {
                parts.Add("<Skeleton " + go.name + ": " + skeleton.skeletonDataAsset.name + " at " + At(go) + ">");
            }
            Spine.Unity.SkeletonGraphic graphic = go.GetComponent<Spine.Unity.SkeletonGraphic>();
            if (parts.Count == 0 && Shown(graphic) && graphic.skeletonDataAsset != null)
            {
                string skin = graphic.Skeleton.Skin != null ? " skin " + graphic.Skeleton.Skin.Name : "";
                parts.Add("<Skeleton " + go.name + ": " + graphic.skeletonDataAsset.name + skin + ">");
            }
            return parts.Count == 0 ? null : string.Join(" ", parts) + off;
        }

        private static string At(GameObject go)
        {
            return Num(go.transform.position.x) + "," + Num(go.transform.position.y);
        }

        private static string Num(float v)
        {
            return v.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
