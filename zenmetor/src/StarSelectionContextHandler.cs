// USING -------------------------------------------------//
using UnityEngine;
using System;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Objects;
using UnityEngine.UI;
using UnityEngine.Events;


// CLASS -------------------------------------------------//
public class ButtonContext
{
    public string buttonText;
    public Button.ButtonClickedEvent clickEvt;
    
    /// <summary>
    /// Wrapping the callback in its own ButtonClickedEvent lets ApplyContext assign it straight to
    /// a Button's onClick.
    /// </summary>
    public ButtonContext( string btnText, UnityAction callbackFn )
    {
        buttonText = btnText;
        clickEvt = new Button.ButtonClickedEvent();
        clickEvt.AddListener( callbackFn );
    }
}

public class StarSelectionContext
{
    public bool showPersistentButtons;
    public List<ButtonContext> buttons;

    public StarSelectionContext( bool show_persistent_buttons, List<ButtonContext> context_buttons )
    {
        showPersistentButtons = show_persistent_buttons;

        // A null list becomes empty so ApplyContext can read Count without a null check.
        if( context_buttons == null )
        {
            buttons = new List<ButtonContext>();
        }
        else
        {
            buttons = context_buttons;
        }
    }
}

[RequireComponent( typeof( StarSelectionHandler ) )]
public class StarSelectionContextHandler : MonoBehaviour 
{
    private StarSelectionHandler selectionHandler;
    public List<Button> persistentButtons = new List<Button>();
    public List<Button> contextButtons = new List<Button>();
       
    /// <summary>
    /// Subclasses overriding Start must call this so Selected events reach OnObjectSelect.
    /// </summary>
    protected virtual void Start()
    {
        selectionHandler = GetComponent<StarSelectionHandler>();
        selectionHandler.eventHandler.AddCallback( EObjectSelection_Type.Selected, OnObjectSelect );
    }
    
    void Update () 
    {
    }
    
    
    public void OnObjectSelect( gtEvent objSelectEvt )
    {
        // Events whose UserData is not a StarSelectableObj are ignored.
        if( (objSelectEvt != null) && (objSelectEvt.UserData != null) && (objSelectEvt.UserData is StarSelectableObj) )
        {
            StarSelectableObj selectedObj = objSelectEvt.UserData as StarSelectableObj;
            ApplyContext( selectedObj.GetContext() );
        }
    }
    
    public void ApplyDefaultContext()
    {
        StarSelectionContext defaultContext = GetDefaultContext();
        ApplyContext( defaultContext );
    }
    
    /// <summary>
    /// OnApplyContext runs first, then null falls back to the default context; if that is also null
    /// every button is hidden.
    /// </summary>
    public void ApplyContext( StarSelectionContext context )
    {
        OnApplyContext();

        if( context == null )
        {
            context = GetDefaultContext();
        }
        
        if( context == null )
        {
            for( int i=0; i<contextButtons.Count; i++ )
            {
                contextButtons[i].gameObject.SetActive( false );
            }

            for( int i=0; i<persistentButtons.Count; i++ )
            {
                persistentButtons[i].gameObject.SetActive( false );
            }
            return;
        }
        
        for( int i=0; i<persistentButtons.Count; i++ )
        {
            persistentButtons[i].gameObject.SetActive( context.showPersistentButtons );
        }

        // If the context lists more buttons than there are slots, only the persistent buttons are
        // updated and the context slots keep their previous state. For example, 4 entries with 6
        // slots show slots 0 to 3 and hide 4 and 5.
        if( context.buttons.Count > contextButtons.Count )
        {
            return;
        }
        
        for( int i=0; i<context.buttons.Count; i++ )
        {
            contextButtons[i].gameObject.SetActive( true );
            // The whole onClick event is replaced, so listeners from the previous context are
            // gone; each slot needs a Text child for its label.
            contextButtons[i].onClick = context.buttons[i].clickEvt;
            contextButtons[i].GetComponentInChildren<Text>().text = context.buttons[i].buttonText;
        }

        for( int i=context.buttons.Count; i<contextButtons.Count; i++ )
        {
            contextButtons[i].gameObject.SetActive( false );
        }
    }

    protected virtual void OnApplyContext() 
    {
        // For subclasses to override
    }
    
    protected virtual StarSelectionContext GetDefaultContext()
    {
        return null;
    }
}
