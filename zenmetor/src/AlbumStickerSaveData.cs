/*
 * Holds one album sticker's placement as plain float fields that serialize directly, with Vector2
 * and Quaternion properties converting to and from them.
 */
using UnityEngine;

[System.Serializable]
public class AlbumStickerSaveData
{
    public string bundleName;
    public string stickerName;
    public int orderInLayer;

    public float anchoredPositionX;
    public float anchoredPositionY;
    public float sizeDeltaX;
    public float sizeDeltaY;
    public float rotationZ;

    /// <summary>
    /// Keeps only the Z Euler angle, so any X or Y rotation set here is lost.
    /// </summary>
    public Quaternion rotation { set { rotationZ = value.eulerAngles.z; } get { return Quaternion.Euler (0, 0, rotationZ); } }
    public Vector2 sizeDelta { set { sizeDeltaX = value.x; sizeDeltaY = value.y; } get { return new Vector2 (sizeDeltaX, sizeDeltaY); } }
    public Vector2 anchoredPosition { set { anchoredPositionX = value.x; anchoredPositionY = value.y; } get { return new Vector2 (anchoredPositionX, anchoredPositionY); } }
}
