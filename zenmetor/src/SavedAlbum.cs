/*
 * Serializable save container for an album's placed stickers and text. Clear empties both lists
 * but keeps the same list objects.
 */
using System.Collections.Generic;

[System.Serializable]
public class SavedAlbum {
    public List<AlbumStickerSaveData> savedStickers;
    public List<AlbumTextSaveData> savedText;

    public SavedAlbum() {
        savedStickers = new List<AlbumStickerSaveData>();
        savedText = new List<AlbumTextSaveData>();
    }

    public void Clear() {
        savedStickers.Clear();
        savedText.Clear();
    }
}
