// USING -------------------------------------------------//
using UnityEngine;
using System;
using System.Collections.Generic;
using pellaNo;

// CLASS -------------------------------------------------//
public class StarSelectionHandler : MonoBehaviour 
{
    /// <summary>
    /// selected_obj is either null or an object from this list.
    /// </summary>
    private List<StarSelectableObj> selectableObjects = new List<StarSelectableObj>();
    private StarSelectableObj selected_obj;
    public  gtEventHandler eventHandler = new gtEventHandler();
    
    /// <summary>
    /// Set in Awake and never cleared in this class.
    /// </summary>
    public static StarSelectionHandler Instance = null;
    public static bool Exists()
    {
        return (Instance != null);
    }
    
    public void RegisterSelectableObj( StarSelectableObj selectableObj )
    {
        // Duplicates are ignored so each object's Click callback is added only once.
        if( selectableObjects.Contains( selectableObj ) == true )
        {
            return;
        }
        
        selectableObj.eventHandler.AddCallback( ETouchEvent_Type.Click, HandleClick );
        selectableObjects.Add( selectableObj );
    }
    
    public void RemoveSelectableObj( StarSelectableObj selectableObj )
    {
        // Removing the selected object also clears the selection; only the first matching entry is
        // removed.
        if( object.ReferenceEquals( selectableObj, selected_obj ) == true )
        {
            selected_obj = null;
        }
        
        for( int i=0; i<selectableObjects.Count; i++ )
        {
            if( object.ReferenceEquals( selectableObj, selectableObjects[i] ) == true )
            {
                selectableObjects.RemoveAt( i );
                return;
            }
        }
    }

	void Awake()
	{
        Instance = this;
	}

	void Start() 
    {
	}
    
    void Update()
    {
    }
    
    public StarSelectableObj selectedObj
    {
        get 
        {
            return selected_obj;
        }
    }
    
    public void DeselectAll()
    {
        // Every registered object gets OnDeselect and a Deselected event, whether or not it was
        // selected.
        selected_obj = null;
        for( int i=0; i<selectableObjects.Count; i++ )
        {
            selectableObjects[i].OnDeselect();
            eventHandler.Raise( new gtEvent( EObjectSelection_Type.Deselected, selectableObjects[i] ) );
        }
    }

    public void HandleClick( gtEvent objClicked )
    {
        // Walks all registered objects. The clicked one gets OnSelect, becomes the selection and
        // raises Selected, which the context handler uses to swap buttons. All others get
        // OnDeselect and Deselected. If the clicked object is not registered, everything is
        // deselected but selected_obj keeps its previous value.
        StarSelectableObj clickedObject = objClicked.UserData as StarSelectableObj;

        for( int i=0; i<selectableObjects.Count; i++ )
        {
            if( object.ReferenceEquals( clickedObject, selectableObjects[i] ) == true )
            {
                selectableObjects[i].OnSelect();
                selected_obj = selectableObjects[i];
                eventHandler.Raise( new gtEvent( EObjectSelection_Type.Selected, selectableObjects[i] ) );
            }
            else
            {
                selectableObjects[i].OnDeselect();
                eventHandler.Raise( new gtEvent( EObjectSelection_Type.Deselected, selectableObjects[i] ) );            
            }
        }
    }
}
