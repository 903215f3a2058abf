using UnityEngine;
using pellaNo;

using pellaNo.Manager;

public class StarVariableHider : MonoBehaviour {
	public string check_variable;
	public int hide_object_variable;
	// Use this for initialization
	void Start () {
		gameObject.SetActive ( (gtVariableTable.GetValue (check_variable) != hide_object_variable) );
	}
	
	// Update is called once per frame
	void Update () {
		if (gtVariableTable.GetValue (check_variable) == hide_object_variable)
		{
			gameObject.SetActive (false);
		}
	}
}
