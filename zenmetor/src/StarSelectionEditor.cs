// USING -------------------------------------------------//
using UnityEngine;
using pellaNo.Objects;

// CLASS -------------------------------------------------//
public abstract class StarSelectionEditor : MonoBehaviour 
{
	// Use this for initialization
	void Start() 
    {
	}
	
	// Update is called once per frame
	void Update() 
    {
	}

    public void ApplyEdit()
    {
        // The current selection goes to EditSelection only when the handler exists and something
        // is selected; otherwise nothing happens.
        if( StarSelectionHandler.Exists() == true )
        {
            StarSelectableObj obj = StarSelectionHandler.Instance.selectedObj;
            if( obj != null )
            {
                EditSelection( obj );
            }
        }
    }

    /// <summary>
    /// Subclasses define the edit; it runs only with a non-null selection.
    /// </summary>
    protected abstract void EditSelection( StarSelectableObj selection );
}
