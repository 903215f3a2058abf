/*
 * One row of two sticker buttons that both load their images from the same bundle.
 */
using UnityEngine;
using pellaNo.Manager;

public class StickerSelectRow : MonoBehaviour {

    public AlbumStickerCreateButton leftImage;
    public AlbumStickerCreateButton rightImage;
    
    void Start () {
	
	}
	
	void Update () {
	
	}

    public void Init(string bundleName, string leftStickerName, string rightStickerName) {
        // A null name hides that slot, so a row can show a single sticker. For example,
        // Init(bundle, "a", null) keeps only the left one.
        if (leftStickerName != null) {
            leftImage.SetImage(bundleName, leftStickerName);
        } else {
            leftImage.gameObject.SetActive(false);
        }

        if (rightStickerName != null) {
            rightImage.SetImage(bundleName, rightStickerName);
        } else {
            rightImage.gameObject.SetActive(false);
        }
    }
}
