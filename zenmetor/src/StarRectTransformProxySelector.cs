using UnityEngine;

public class StarRectTransformProxySelector : IRectTransformProxy {

    // handles all click behavior, brings up the appropriate controller, and deletes outlets that no longer correspond to object

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	protected override void Update () {
        base.Update();

        //destroys itself once its target is gone
        if (initialized )
        {
            if (targetRect == null || targetRect.gameObject == null )
            {
                Destroy(this.gameObject);
            }
        }
        
	}

    public void OnClick()
    {
        //call any click behaviour for the target
        targetRect.gameObject.SendMessage("OnButtonClick");
        
        if ( StarWidgetController.Exists() )
        {
            StarWidgetController.Instance.AttachWidgetToObject(this.myRect);
        }
    }

    public void OnDestroy()
    {
        if ( targetRect != null )
        {
            targetRect.gameObject.SendMessage("EditorDelete");
        }
        
    }
}
