// USING -------------------------------------------------//
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
// CLASS -------------------------------------------------//

public class StarSelectableObj : MonoBehaviour 
{
    /// <summary>
    /// Raises Click with this object as user data; StarSelectionHandler subscribes to it when the
    /// object registers.
    /// </summary>
    public gtEventHandler eventHandler = new gtEventHandler();
    protected bool canDelete = false;
    protected StarSelectionContext context;

	// Use this for initialization
	protected virtual void Awake() 
    {
        // A PointerClick entry routed to OnClick is added only when an EventTrigger exists with no
        // entries, so entries set up elsewhere are kept.
        EventTrigger trigger = gameObject.GetComponent<EventTrigger>();
        if( trigger != null )
        {
            if( trigger.triggers.Count == 0 )
            {
                EventTrigger.Entry cbEntry = new EventTrigger.Entry();
                cbEntry.eventID = EventTriggerType.PointerClick;
                UnityAction<BaseEventData> cbFn = new UnityAction<BaseEventData>( OnClick );
                cbEntry.callback.AddListener( cbFn );
                trigger.triggers.Add( cbEntry );
            }
        }
        
        // Registration happens only if the selection handler has already run Awake; objects that
        // wake earlier are not registered here.
        if( StarSelectionHandler.Exists() == true )
        {
            StarSelectionHandler.Instance.RegisterSelectableObj( this );
        }
	}
    
    protected virtual void Start()
	{
	}

    public void Setup()
    {
    }
    
    protected virtual void Update()
    {
    }
    
    /// <summary>
    /// This raises the same event as OnClick, but takes no arguments so it can be wired to a
    /// Button's onClick.
    /// </summary>
    public void OnButtonClick()
    {
        eventHandler.Raise( new gtEvent( ETouchEvent_Type.Click, this ) );
    }
    
    public void OnClick( BaseEventData clickEvt )
    {
        eventHandler.Raise( new gtEvent( ETouchEvent_Type.Click, this ) );
    }
    
    public virtual void OnSelect()
    {
    }

    public virtual void OnDeselect()
    {
    }
    
    public virtual void Save()
    {
    }
    
    public virtual void Undo()
    {
    }

    public void Delete()
    {
        // Destroying the object triggers OnDestroy, which unregisters it from the selection
        // handler.
        GameObject.Destroy( gameObject );
    }
    
    protected virtual StarSelectionContext CreateContext()
    {
        return null;
    }
    
    /// <summary>
    /// The context is built once by CreateContext and cached. Here it returns null, which makes
    /// ApplyContext use the default context, and a null result is rebuilt on each call.
    /// </summary>
    public StarSelectionContext GetContext()
    {
        if( context == null )
        {
            context = CreateContext();
        }
        return context;
    }
    
    /// <summary>
    /// Subclasses that override this must call the base so the handler drops its reference.
    /// </summary>
    public virtual void OnDestroy()
    {
        if( StarSelectionHandler.Exists() == true )
        {
            StarSelectionHandler.Instance.RemoveSelectableObj( this );
        }
    }
}
