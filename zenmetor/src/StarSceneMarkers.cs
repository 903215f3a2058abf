using UnityEngine;

public class StarSceneMarkers : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if ( StarHudScript.Instance && Application.isPlaying )
			transform.localScale = StarHudScript.Instance.transform.localScale;	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
