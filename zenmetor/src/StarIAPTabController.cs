using UnityEngine;

public class StarIAPTabController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		LoadContextTab();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void LoadContextTab() {
		int contextIndex = StarGameManager.Instance.iapStoreContext;
		
		StarIAPTab[] tabs = this.GetComponentsInChildren<StarIAPTab>();
		tabs[contextIndex].Select();
	}


	public void OnTypeSelection(object selectedTab) {
		//Deactivates the other tabs
		this.BroadcastMessage("Deselect", selectedTab);
	}


}
