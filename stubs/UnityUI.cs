// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): Text, Image,
// Slider, Button hold what the scripts set; EventSystem.current keeps the selection and tells the
// old and new selected objects' handlers, and Submit clicks the selected button as the input module would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action a) => listeners.Add(a);
        public void Invoke() { foreach (var l in listeners.ToList()) l(); }
    }
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> a) => listeners.Add(a);
        public void Invoke(T v) { foreach (var l in listeners.ToList()) l(v); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    /// <summary>
    /// Only explicit navigation exists here. A Selectable's navigation defaults to mode 0 with no
    /// links, so Move goes nowhere until the links are set. Unity defaults to Automatic navigation,
    /// which finds neighbours by their position.
    /// </summary>
    public enum NavigationMode { Explicit = 4 }
    public struct Navigation
    {
        public NavigationMode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public Navigation navigation { get; set; }
        public bool IsInteractable() => interactable && enabled;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        internal override void OnCopied() { onClick = new ButtonClickedEvent(); }
    }

    public class Toggle : Selectable { public bool isOn { get; set; } }

    public class Slider : Selectable
    {
        public class SliderEvent : Events.UnityEvent<float> { }
        float v;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        internal override void OnCopied() { onValueChanged = new SliderEvent(); }
        public float value
        {
            get { return v; }
            set
            {
                float n = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue);
                if (n == v) return;
                v = n;
                onValueChanged.Invoke(n);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }

    public interface IEventSystemHandler { }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current => GameObject.live.Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<EventSystem>()).FirstOrDefault(e => e != null && e.enabled);
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData());
        public void SetSelectedGameObject(GameObject selected, BaseEventData data)
        {
            if (selected == currentSelectedGameObject) return;
            if (currentSelectedGameObject)
                foreach (var h in currentSelectedGameObject.GetComponents<IDeselectHandler>()) h.OnDeselect(data);
            currentSelectedGameObject = selected;
            if (selected)
                foreach (var h in selected.GetComponents<ISelectHandler>()) h.OnSelect(data);
        }

        /// <summary>Clicks the selected button, as the input module does on the submit key.</summary>
        public void Submit()
        {
            var go = currentSelectedGameObject;
            if (!go || !go.activeInHierarchy) return;
            foreach (var h in go.GetComponents<ISubmitHandler>()) h.OnSubmit(new BaseEventData());
            var b = go.GetComponent<UI.Button>();
            if (b != null && b.IsInteractable()) b.onClick.Invoke();
        }

        /// <summary>Moves the selection along the selected object's navigation, as the input module does on the arrows.</summary>
        public void Move(int dx, int dy)
        {
            var s = currentSelectedGameObject ? currentSelectedGameObject.GetComponent<UI.Selectable>() : null;
            if (s == null) return;
            var n = s.navigation;
            var next = dy > 0 ? n.selectOnUp : dy < 0 ? n.selectOnDown : dx > 0 ? n.selectOnRight : n.selectOnLeft;
            // As in Unity, only onto an active and enabled selectable.
            if (next != null && next.enabled && next.gameObject.activeInHierarchy) SetSelectedGameObject(next.gameObject);
        }
    }

    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine
{
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
}
