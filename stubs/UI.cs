// Stand-in for the Unity engine's UI, events, event system, scene manager and navigation agent.
using System.Collections.Generic;
using System.Globalization;
using StandIn;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        Color from = new Color(1, 1, 1, 1), to = new Color(1, 1, 1, 1);
        double start, duration;
        bool unscaled;
        public Sprite overrideSprite;

        public Color color
        {
            get
            {
                double t = duration <= 0 ? 1 : ((unscaled ? Host.UnscaledTime : Host.Time) - start) / duration;
                if (t >= 1) return to;
                float k = (float)t;
                return new Color(from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k, from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k);
            }
            set { from = to = value; duration = 0; }
        }

        /// <summary>
        /// Unlike Unity, where the fade runs on the canvas renderer and the color property keeps
        /// its value, the fade here shows through color itself, which blends linearly from the
        /// current colour to the target over duration seconds.
        /// </summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            from = color;
            to = targetColor;
            if (!useAlpha) to.a = from.a;
            unscaled = ignoreTimeScale;
            start = unscaled ? Host.UnscaledTime : Host.Time;
            this.duration = duration;
        }

        internal override string Show() => "alpha " + color.a.ToString("0.00", CultureInfo.InvariantCulture)
            + (overrideSprite is null ? "" : " sprite " + overrideSprite.name);
    }

    public class Text : Component
    {
        public string text = "";
        internal override string Show() => "text \"" + text.Replace("\n", "\\n") + "\"";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        public Image image => GetComponent<Image>();
        internal override string Show() => interactable ? "button" : "button (not interactable)";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed;
        internal override string Show() => "speed " + speed.ToString(CultureInfo.InvariantCulture);
    }
}
