/*
 * Adds rotationAmount degrees to the Z angle every frame, so spin speed follows frame rate.
 */
using UnityEngine;
using pellaNo;

public class StarRotation : MonoBehaviour {

	public float rotationAmount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, (transform.eulerAngles.z+rotationAmount));
	}
}
