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
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable() { return interactable; }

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

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData) { Press(); }
        public virtual void OnSubmit(BaseEventData eventData) { Press(); }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public bool isOn { get; set; }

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
                if (textComponent != null) textComponent.text = m_Text;
                onValueChange.Invoke(m_Text);
            }
        }
        public Text textComponent { get; set; }
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChange { get; set; } = new OnChangeEvent();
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
            onEndEdit.Invoke(m_Text);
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
