// Stand-in for Unity's engine: UnityEngine.UI controls - Selectable, Button, Toggle and InputField. No input is
// read; a click or a selection that reaches a control (OnPointerClick, Select, OnSubmit...) invokes its
// listeners for real, and each control keeps the state the code sets.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, ISelectHandler, IDeselectHandler
    {
        bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public virtual bool IsInteractable() { return m_Interactable; }

        // Selection goes through the scene's EventSystem, as in Unity; without one nothing is selected.
        public virtual void Select()
        {
            var es = EventSystem.current;
            if (es == null) return;
            es.SetSelectedGameObject(gameObject);
        }

        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData) { Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        bool m_IsOn;
        public bool isOn { get { return m_IsOn; } set { m_IsOn = value; } }

        void InternalToggle()
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData) { InternalToggle(); }
        public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
    }

    public class InputField : Selectable, ISubmitHandler
    {
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        string m_Text = string.Empty;
        Text m_TextComponent;
        SubmitEvent m_OnEndEdit = new SubmitEvent();
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        bool m_HasFocus;
        int m_AnchorPos, m_FocusPos;

        public string text
        {
            get { return m_Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (m_Text == value) return;
                m_Text = value;
                m_AnchorPos = Math.Min(m_AnchorPos, m_Text.Length);
                m_FocusPos = Math.Min(m_FocusPos, m_Text.Length);
                if (m_TextComponent != null) m_TextComponent.text = m_Text;
                m_OnValueChanged.Invoke(m_Text);
            }
        }
        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        // The pre-5.3 name of onValueChanged.
        public OnChangeEvent onValueChange { get { return onValueChanged; } set { onValueChanged = value; } }
        public bool isFocused { get { return m_HasFocus; } }
        public int selectionAnchorPosition { get { return m_AnchorPos; } set { m_AnchorPos = Mathf.Clamp(value, 0, m_Text.Length); } }
        public int selectionFocusPosition { get { return m_FocusPos; } set { m_FocusPos = Mathf.Clamp(value, 0, m_Text.Length); } }

        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_HasFocus = true;
        }

        // Editing ends: the field loses focus and onEndEdit gets the text.
        public void DeactivateInputField()
        {
            if (!m_HasFocus) return;
            m_HasFocus = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            if (!isFocused) ActivateInputField();
        }
    }
}
