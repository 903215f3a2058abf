using UnityEngine;

public class StarIAPTab : MonoBehaviour {
	public string csvName;
	public GameObject selectionIndicator;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Select() {
		this.SendMessageUpwards("OnTypeSelection", this, SendMessageOptions.RequireReceiver);
		selectionIndicator.SetActive(true);

	}
	
	
	public void Deselect(StarIAPTab selectedTab) {
		if(selectedTab == this) {
			return;
		}
		
		selectionIndicator.SetActive(false);		
	}
}
