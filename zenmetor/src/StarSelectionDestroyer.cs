// USING -------------------------------------------------//
using UnityEngine;
using pellaNo.Objects;

// CLASS -------------------------------------------------//

public class StarSelectionDestroyer : StarSelectionEditor 
{
	// Use this for initialization
	void Start() 
    {
	}
	
	// Update is called once per frame
	void Update() 
    {
	}
    
    protected override void EditSelection( StarSelectableObj selection )
    {
        DestroyImmediate( selection.gameObject );
        SendMessageUpwards( "ApplyDefaultContext", SendMessageOptions.DontRequireReceiver );
    }
}
