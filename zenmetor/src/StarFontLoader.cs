using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class StarFontLoader : MonoBehaviour {

    public string fontAssetName;

	// Use this for initialization
	void Start () {
        if (string.IsNullOrEmpty(fontAssetName)) return;
        

        Text text = GetComponent<Text>();
        
        Font font = Resources.Load<Font>("Fonts/"+fontAssetName);
        
        text.font = font;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
