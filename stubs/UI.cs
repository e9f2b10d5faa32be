// Stand-in for the Unity engine's UI components (UnityEngine.UI) and the click event that a scene
// wires to a button. They hold their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public struct SpriteState
    {
        public Sprite disabledSprite, highlightedSprite, pressedSprite;
    }

    public class Button : Behaviour
    {
        public SpriteState spriteState;
        public UnityEvent onClick = new UnityEvent();

        public Image image => GetComponent<Image>();
    }
}
