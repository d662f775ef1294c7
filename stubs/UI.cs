// Stand-in for the Unity engine: the UI components and events the scripts use, and the GUI calls
// of OnGUI, which are recorded for the host to read.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void RemoveAllListeners() => calls.Clear();

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : MonoBehaviour
    {
        float current;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        /// <summary>Clamped to 0..1; a change calls the listeners.</summary>
        public float value
        {
            get => current;
            set
            {
                value = Mathf.Clamp01(value);
                if (value != current)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Present so that the namespace the scripts import exists.</summary>
    public class EventSystem : MonoBehaviour
    {
    }
}

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>Host view: the labels drawn in the last OnGUI pass.</summary>
        public static readonly List<(Rect rect, string text)> labels = new List<(Rect, string)>();
        internal static Vector2? click;

        /// <summary>Host control: a tap at that point, seen by the next OnGUI pass.</summary>
        public static void Click(Vector2 point) => click = point;

        public static void Label(Rect position, string text) => labels.Add((position, text));

        public static bool Button(Rect position, string text) => click.HasValue && position.Contains(click.Value);
    }
}
