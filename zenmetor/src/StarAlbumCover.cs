/*
 * Holds album cover behaviour and a small read-only record of an album's name.
 */
using UnityEngine;

public class StarAlbumCover : MonoBehaviour {
    AlbumCoverData albumInfo;
    void Start () {
	
	}
	
	void Update () {
	}

    public void LoadAlbum(string albumName) {
        
    }

    public void DeleteAlbum() {
        

    }
}

public class AlbumCoverData {
    string albumName;
    
    /// <summary>
    /// The name is fixed at construction and exposed only through the name getter.
    /// </summary>
    public AlbumCoverData(string album_name) {
        albumName = album_name;
    }

    public string name {
        get { return albumName; }
    }
}
