/*
 * Option button that raises its decoState as an event on Click, then tells its ancestors to close
 * their option fan.
 */
using UnityEngine;
using pellaNo;

public class StarDecorationOption : StarChatOptionUIObject {

    public int decoState = (int)EDecorationState_Type.Cancel;
	
    public void Setup () {
    }

    void Update () {
    }

    public void Click () {
        EventHandler.RaiseEvent((EDecorationState_Type)decoState);
        gameObject.SendMessageUpwards("HideOptions", SendMessageOptions.DontRequireReceiver);
    }
}
