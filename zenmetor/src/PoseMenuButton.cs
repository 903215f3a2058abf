using UnityEngine;

public class PoseMenuButton : MonoBehaviour {

    // Use this for initialization
    void Start() {
        var sb = GetComponent<StarSpriteBundleLoader>();
        if(sb != null)
        {
            sb.SetImage("album_icons", "default_icon");
        }
    }

    // Update is called once per frame
    void Update() {
    }

    public void OnClick() {
        if(StarAlbumMenuController.Exists()) {
            StarAlbumMenuController.Instance.LoadMenu("choose_pose");
        }
    }
}
