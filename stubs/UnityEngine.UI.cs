// Stand-in for Unity's UI, events, event system and scene manager, with the members the game's
// scripts call and the behaviour Unity documents for them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    /// <summary>A pointer down on an interactable control selects it.</summary>
    public class Selectable : MonoBehaviour, IPointerDownHandler
    {
        public bool interactable = true;

        public bool IsInteractable() { return interactable && enabled && gameObject.activeInHierarchy; }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsInteractable()) EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    /// <summary>onClick runs only while the button is interactable, enabled and active.</summary>
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable()) onClick.Invoke();
        }
    }

    /// <summary>Setting a new value, kept within 0 to 1, runs onValueChanged.</summary>
    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        float current;

        public float value
        {
            get { return current; }
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(current);
            }
        }
    }

    /// <summary>
    /// Its vertical Scrollbar moves the content: at 1 the content's top is shown, at 0 it is
    /// moved up by as much as it is taller than the ScrollRect.
    /// </summary>
    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        Scrollbar scrollbar;

        public Scrollbar verticalScrollbar
        {
            get { return scrollbar; }
            set
            {
                scrollbar = value;
                scrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
            }
        }

        void SetVerticalNormalizedPosition(float position)
        {
            float range = Math.Max(0f, content.rect.height - ((RectTransform)transform).rect.height);
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, (1 - position) * range);
        }

        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    /// <summary>An enabled Image that is a raycast target catches the pointer before what lies under it.</summary>
    public class Image : Behaviour
    {
        public Sprite sprite;
        public bool raycastTarget = true;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes are built by builders that the start registers. A scene asked for is loaded at the
    /// end of the frame; one loaded asynchronously waits until allowSceneActivation is true.
    /// </summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static AsyncOperation pendingAsync;

        public static void Register(string sceneName, Action build) { builders[sceneName] = build; }

        public static void LoadScene(string sceneName) { pending = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pendingAsync = new AsyncOperation { sceneName = sceneName };
            return pendingAsync;
        }

        internal static void LoadPendingScene()
        {
            string sceneName = pending;
            if (sceneName == null && pendingAsync != null && pendingAsync.allowSceneActivation) sceneName = pendingAsync.sceneName;
            if (sceneName == null) return;
            pending = null;
            pendingAsync = null;
            Engine.Load(builders[sceneName]);
        }
    }
}
