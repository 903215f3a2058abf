/*
 * Reveals HUD groups in order according to a saved hud_progress counter: the first N groups in
 * hudObjects are active and the rest inactive. EnableNextHudElement raises N by one and reapplies
 * this.
 */
using UnityEngine;
using pellaNo;
using pellaNo.Objects;
using pellaNo.Manager;
using pellaNo.Collections;

[System.Serializable]
public class HudToggleList
{
    public GameObject[] toggleObjs;
}

public class StarFTUEHudToggle : MonoBehaviour 
{
    public HudToggleList[] hudObjects;

    private static int hudProgHash = 0;

    void Awake()
    {
        // Zero marks the hash as not yet computed, so it is hashed once and shared by every
        // instance.
        if ( hudProgHash == 0 )
        {
            hudProgHash = gtHelpers.Hash("hud_progress");
        }
    }

    void Start( )
    {
        // Seeds progress at 0 only when no saved value exists, so a restart keeps earlier
        // progress.
        if ( !gtVariableTable.ValueExists( hudProgHash ) )
        {
            gtVariableTable.SetValue(hudProgHash, 0);
        }
        UpdateVisibleHud();
    }

    // Update is called once per frame
    void Update () 
    {
    }

    public void UpdateVisibleHud()
    {
        int hudToPush = gtVariableTable.GetValue(hudProgHash);
        // The counter is clamped to the group count. With 5 groups, progress 7 turns all of them
        // on, while progress 2 turns groups 0 and 1 on and groups 2 to 4 off.
        int minPushes = Mathf.Min( hudToPush, hudObjects.Length );
        int i;
        for ( i=0; i<minPushes; ++i )
        {
            foreach( GameObject obj in hudObjects[i].toggleObjs )
            {
                obj.SetActive( true );
            }
        }
        
        for ( ; i<hudObjects.Length; ++i )
        {
            foreach( GameObject obj in hudObjects[i].toggleObjs )
            {
                obj.SetActive( false );
            }
        }
    }

    public void EnableNextHudElement()
    {
        gtVariableTable.SetValue( hudProgHash, (gtVariableTable.GetValue(hudProgHash) + 1) );
        UpdateVisibleHud();
    }
}
