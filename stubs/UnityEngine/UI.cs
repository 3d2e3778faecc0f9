// Stand-in for the Unity engine: UnityEvent, the UI components (Text, Image, Button, Slider, GraphicRaycaster) and the EventSystem.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        [Serializable] class PersistentCall { internal Object m_Target, m_Argument; internal string m_MethodName; }
        List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_Calls.Add(call);

        // Host side: a listener set up the way the inspector does (a target's method by name, with an optional
        // Object argument); Instantiate points target and argument at the copy, as Unity's serialized calls.
        public void AddPersistentListener(Object target, string methodName, Object argument = null) =>
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName, m_Argument = argument });

        public void Invoke()
        {
            foreach (var p in m_PersistentCalls.ToArray())
                if (p.m_Target) Host.Call(p.m_Target, p.m_MethodName, (object)p.m_Argument == null ? new object[0] : new object[] { p.m_Argument });
            foreach (var c in m_Calls.ToArray())
                try { c(); } catch (Exception e) { Host.LogException(e); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        GameObject m_Selected;
        public GameObject currentSelectedGameObject => m_Selected;
        public void SetSelectedGameObject(GameObject selected) => m_Selected = selected;
        void OnEnable() => current = this;
        void OnDisable() { if (current == this) current = null; }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public abstract class BaseRaycaster : UIBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;
        public Color color { get => m_Color; set => m_Color = value; }
    }

    public class Text : Graphic
    {
        string m_Text = "";
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }

    public class Image : Graphic
    {
        Sprite m_Sprite;
        float m_FillAmount = 1;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
    }

    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
    }

    public class Slider : Selectable
    {
        float m_Value;
        /// <summary>
        /// The value is stored as given, while Unity clamps a slider's value to its minValue and
        /// maxValue and raises onValueChanged when it changes.
        /// </summary>
        public float value { get => m_Value; set => m_Value = value; }
    }

    public class GraphicRaycaster : BaseRaycaster { }
}
