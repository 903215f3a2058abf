/*
 * Builds, saves and restores a Unity UI album: a background, characters, stickers and text, all
 * placed as children of albumTfm. There are two storage routes: BinaryFormatter writes a
 * SavedAlbum to a .dat file under persistentDataPath, and the protobuf serializer turns a
 * PlayerSave.AlbumSave into bytes and back. Saving walks the children of albumTfm and gathers each
 * component's ProtoExport into an AlbumSave. Loading clears the album, instantiates prefabs from
 * Resources, calls ProtoImport, waits a frame and sets sibling order from each entry's
 * orderInLayer. It then waits until characters, background and stickers report loaded, clears the
 * static isLoading flag and invokes the callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class StarAlbumEditor : MonoBehaviour
{
    public RectTransform widgetPanel;
    /// <summary>
    /// Parent of every album element. Saving reads its children and loading creates new children
    /// under it, so sibling index here is the drawing order.
    /// </summary>
    public Transform albumTfm;
    /// <summary>
    /// Set by LoadAlbum to the very object it receives. SaveOverCurrentLoadedAlbum refills this
    /// same object in place, so whoever passed it in sees the new contents.
    /// </summary>
    private PlayerSave.AlbumSave currentLoadedAlbum;
    private string testAlbumFilename = "test_album";
    /// <summary>
    /// Resources folder prefix, joined with prefab names such as "AlbumText" in PopulateAlbum.
    /// </summary>
    private string prefabPath = "Prefabs/Albums/";

    /// <summary>
    /// Static, so every editor instance shares it. It is true from the start of LoadAlbumCoroutine
    /// until all of its waits finish.
    /// </summary>
    private static bool is_loading = false;
    public static bool isLoading { get { return is_loading; } }

    #region Serialization and Deserialization

    /// <summary>
    /// Writes albumData with BinaryFormatter to persistentDataPath/name.dat, replacing any existing
    /// file because of FileMode.Create. A null album, or failure to open the file, returns with
    /// nothing written. An exception from Serialize still propagates after the finally block closes
    /// the file.
    /// </summary>
    public static void SaveAlbumDataToFile(SavedAlbum albumData, string name)
    {
        if (null == albumData)
            return;

        //Access the file (note: this is the memory card)
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = null;

        //Try to create the file. If fail, return
        try
        {
            file = File.Open(Application.persistentDataPath + "/" + name + ".dat",
                                    FileMode.Create);
        }
        catch (System.Exception)
        {
            return;
        }

        //Save the data
        try
        {
            bf.Serialize(file, albumData);
        }
        finally
        {
            file.Close();
        }
        return;
    }

    /// <summary>
    /// Reads persistentDataPath/filename.dat back with BinaryFormatter. It returns null when the
    /// file can't be opened, when deserialization throws, or when the stored object isn't a
    /// SavedAlbum; otherwise it returns the cast result.
    /// </summary>
    public static SavedAlbum LoadAlbumData(string filename)
    {
        object obj = null;
        SavedAlbum loadedSave = null;
        FileStream file = null;

        //Access the file
        BinaryFormatter bf = new BinaryFormatter();

        //Try to open the file. If fail, return null
        try
        {
            file = File.Open(Application.persistentDataPath
                            + "/" + filename + ".dat",
                            FileMode.Open);

            obj = bf.Deserialize(file);
            file.Close();

            //did it deserialization correctly?
            if (obj is SavedAlbum)
            {
                loadedSave = obj as SavedAlbum;

                return loadedSave;
            }
        }
        catch (System.Exception)
        {
            return null;
        }
        finally
        {
            if (file != null)
                file.Close();
        }

        // Reached only when the file deserialized to something other than a SavedAlbum.
        return null;
    }

    #endregion

    

    #region Protobuffer implementation

    /// <summary>
    /// Background used by GenerateDefaultAlbum: anchored at (0,0), 512 by 512, asset name
    /// "album_default".
    /// </summary>
    private static PlayerSave.AlbumBackground
        CreateDefaultBackgroundData()
    {
        PlayerSave.AlbumBackground defaultBG =
            new PlayerSave.AlbumBackground()
        {
            anchoredPositionX = 0,
            anchoredPositionY = 0,
            sizeDeltaX = 512,
            sizeDeltaY = 512,
            backgroundName = "album_default"
        };

        return defaultBG;
    }

    /// <summary>
    /// Builds the starting character from the current player. The prefab is "npc_boy" or "npc_girl"
    /// depending on m_isBoy, and customizations are converted from the player's hashtable. It uses
    /// the idle pose, a size of 245 by 490, no rotation, and orderInLayer 2, which SetOrderInLayer
    /// later applies as a sibling index.
    /// </summary>
    private static PlayerSave.AlbumCharacter
        CreateDefaultCharacterData()
    {
        PlayerSave.AlbumCharacter defaultCharacter =
            new PlayerSave.AlbumCharacter()
        {
            scaleX = 1,
            prefabCharacterName = StarPlayerInfo.Instance.m_isBoy ? 
                                  "npc_boy" : "npc_girl",
            characterCustomizations = 
            StarAlbumCharacter.GetListCustomizationsFromHashTable(
                StarPlayerInfo.Instance.m_PlayerCustomizations),
            orderInLayer = 2,
            sizeDeltaX = 245,
            sizeDeltaY = 490,
            rotationZ = 0.0f,
            poseName = "IdleOnly"
        };

        return defaultCharacter;
    }

    /// <summary>
    /// Returns a new AlbumSave holding the default background and one default character, with no
    /// stickers or text. It reads StarPlayerInfo.Instance through CreateDefaultCharacterData, so
    /// that instance must exist.
    /// </summary>
    public static PlayerSave.AlbumSave GenerateDefaultAlbum()
    {
        PlayerSave.AlbumSave album = new PlayerSave.AlbumSave();
        PlayerSave.AlbumBackground defaultBG = 
            CreateDefaultBackgroundData();

        PlayerSave.AlbumCharacter defaultCharacter =
            CreateDefaultCharacterData();

        album.backgroundData = defaultBG;
        // Adds straight to characterDataList, relying on AlbumSave to create the list when
        // constructed.
        album.characterDataList.Add(defaultCharacter);

        return album;
    }

    /// <summary>
    /// Serializes an AlbumSave with the protobuf PlayerSerializer into a MemoryStream and returns
    /// the stream's bytes. ConvertByteArrayToAlbumCover reverses this.
    /// </summary>
    public static byte[] ConvertAlbumCoverToByteArray(PlayerSave.AlbumSave
        albumSaveData)
    {
        using (MemoryStream m = new MemoryStream())
        {
            StarProtoBufSerialization.PlayerSerializer.Serialize(
                m, albumSaveData);

            //Necessary ritual. The data teleports from the stream to the byte array.
            return m.ToArray();
        }
    }

    /// <summary>
    /// Deserializes the bytes as PlayerSave.AlbumSave. It returns null if the serializer yields
    /// anything that is not an AlbumSave, null included.
    /// </summary>
    public static PlayerSave.AlbumSave ConvertByteArrayToAlbumCover(byte[] rawAlbumData)
    {
        using (MemoryStream m = new MemoryStream(rawAlbumData))
        {
            object obj = StarProtoBufSerialization.PlayerSerializer.Deserialize(m, 
                                                                                null, 
                                                                                typeof(PlayerSave.AlbumSave));

            //check null or not of AlbumSave
            if (!(obj is PlayerSave.AlbumSave))
            {
                return null;
            }

            return obj as PlayerSave.AlbumSave;
        }
    }

    #endregion

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region Modifying Album
    //Set the background of stuff
    public void SetBackground(string assetName)
    {
        // Without an album parent, nothing happens.
        if (albumTfm != null)
        {
            // Reuses an existing background child if there is one, so repeated calls swap the
            // image instead of stacking backgrounds.
            StarAlbumBackground ui = albumTfm.GetComponentInChildren<StarAlbumBackground>();

            if (ui == null)
            {
                GameObject prefabBG =
                    Resources.Load<GameObject>("Prefabs/Albums/AlbumBackground");

                if (prefabBG == null)
                {
                    Debug.LogError("Can't find resource at " + prefabPath + "AlbumBackground");
                }

                GameObject newBG = (GameObject)Instantiate(prefabBG);
                newBG.transform.SetParent(albumTfm);
                // Sibling index 0 draws the new background behind every other album child.
                newBG.transform.SetSiblingIndex(0);
                ui = newBG.GetComponent<StarAlbumBackground>();
            }

            if (ui != null)
                ui.SetBackgroundImage(assetName, true);
        }
    }

    /// <summary>
    /// Parents a decoration under albumTfm, puts it at the parent's local origin at scale 1 and
    /// activates it. When the proxy controller exists, it adds a proxy rect for the decoration; if
    /// the widget controller also exists, it attaches the widget to that proxy. It ends by calling
    /// the decoration's click handler. The object is expected to carry both StarAlbumDecoration and
    /// RectTransform.
    /// </summary>
    public void AddToAlbum(GameObject newDecoration)
    {
        //takes in GameObject for heirarchy reasons
        newDecoration.transform.SetParent(albumTfm);
        newDecoration.transform.localPosition = Vector3.zero;
        newDecoration.transform.localScale = Vector3.one;
        newDecoration.SetActive(true);

        StarAlbumDecoration decoration = 
            newDecoration.GetComponent<StarAlbumDecoration>();

        RectTransform rectComponent =
            newDecoration.GetComponent<RectTransform>();

        if (StarRectTransformProxyController.Exists())
        {
            StarRectTransformProxySelector proxyRectSelector =
                StarRectTransformProxyController.Instance.AddProxyRect(
                                             rectComponent);

            if (StarWidgetController.Exists())
            {
                RectTransform rt = proxyRectSelector.GetComponent<RectTransform>();

                if (rt != null)
                {
                    StarWidgetController.Instance.AttachWidgetToObject(rt);
                }
            }
        }

        //this does not emulate what it does in StarUIClickManager....
        decoration.OnButtonClick();
    }
    #endregion

    #region Load and save album

    /// <summary>
    /// Appends the exported state of each sticker, text and character under albumTfm to the given
    /// save's lists, and replaces its background when a background child exists. It appends rather
    /// than replaces, so callers pass a fresh save or clear it first, as OverwriteAlbumSave does.
    /// GetComponentsInChildren skips inactive objects by default, so hidden elements are not saved.
    /// </summary>
    private void PopulateSaveData(PlayerSave.AlbumSave saveFile)
    {
        //first delete all the selection carets
        DeleteAllCaretObjects();

        StarAlbumSticker[] stickers =
            albumTfm.GetComponentsInChildren<StarAlbumSticker>();

        for (int i = 0; i < stickers.Length; ++i)
        {
            saveFile.stickerDataList.Add(
                stickers[i].ProtoExport());
        }

        StarAlbumText[] texts =
            albumTfm.GetComponentsInChildren<StarAlbumText>();

        for (int i = 0; i < texts.Length; ++i)
        {
            saveFile.textDataList.Add(
                texts[i].ProtoExport());
        }

        // Each list is filled in hierarchy order. The loader later pairs list index i with the
        // i-th instantiated element, so this order carries through a save and load.
        StarAlbumCharacter[] characters =
            albumTfm.GetComponentsInChildren<StarAlbumCharacter>();

        for (int i = 0; i < characters.Length; ++i)
        {
            saveFile.characterDataList.Add(
                characters[i].ProtoExport());
        }

        StarAlbumBackground background =
            albumTfm.GetComponentInChildren<StarAlbumBackground>();

        // If no background child exists, the field keeps whatever the save already held.
        if (background != null)
        {
            saveFile.backgroundData =
                background.ProtoExport();
        }
    }

    //saves the current album and returns the savedata
    //used for an online save system, it will not cached it in the save file
    public PlayerSave.AlbumSave SaveNewAlbum()
    {
        // A fresh save, so nothing from a previously loaded album is carried into the result.
        PlayerSave.AlbumSave saveFile = new PlayerSave.AlbumSave();
        PopulateSaveData(saveFile);

        return saveFile;
    }

    //for local saving purposes.
    private void OverwriteAlbumSave(PlayerSave.AlbumSave albumSave)
    {
        // Emptied first because PopulateSaveData only appends; otherwise the old elements would
        // remain beside the new ones.
        albumSave.stickerDataList.Clear();
        albumSave.textDataList.Clear();
        albumSave.characterDataList.Clear();
        albumSave.backgroundData = null;

        PopulateSaveData(albumSave);
    }

    public void SaveOverCurrentLoadedAlbum()
    {
        // Only works after LoadAlbum has stored an album; otherwise it logs an error and writes
        // nothing.
        if (null != currentLoadedAlbum)
        {
            OverwriteAlbumSave(currentLoadedAlbum);
        }
        else
        {
            Debug.LogError("No album was loaded before. Just save a new one.");
        }
    }

    //if you want to preload the album before it loads the save file
    public void LoadAlbum(PlayerSave.AlbumSave albumSaveData, Action callback = null)
    {
        // Destroy in ClearAlbum takes effect later in the frame. So the old children are still
        // present while PopulateAlbum runs synchronously inside StartCoroutine, and they are gone
        // by the time sibling indices are set after the frame wait.
        ClearAlbum();
        currentLoadedAlbum = albumSaveData;

        StartCoroutine(LoadAlbumCoroutine(albumSaveData, callback));
    }

    /// <summary>
    /// Polls once per frame until every character's doneLoading is true, and the inner loop stops
    /// at the first unfinished one. The do-while yields at least once, even when everything is
    /// already loaded.
    /// </summary>
    IEnumerator WaitUntilCharactersAreLoaded(List<StarAlbumCharacter> albumChar)
    {
        bool allCharactersLoaded = true;
        
        do
        {
            allCharactersLoaded = true;

            //looping twice in the list, only one which we can pause in a coroutine
            for (int i = 0; i < albumChar.Count; i++)
            {
                if (albumChar[i].doneLoading == false)
                {
                    allCharactersLoaded = false;
                    break;
                }
            }
            
            yield return 0;
        }
        while (false == allCharactersLoaded);
    }

    /// <summary>
    /// Polls once per frame until the background's StarSpriteBundleLoader reports isDoneLoading.
    /// The background object must carry that loader.
    /// </summary>
    IEnumerator WaitUntilBackgroundIsLoaded(StarAlbumBackground albumBG)
    {
        StarSpriteBundleLoader bundleLoader =
            albumBG.GetComponent<StarSpriteBundleLoader>();

        while (false == bundleLoader.isDoneLoading)
        {
            yield return 0;
        }
    }

    /// <summary>
    /// Same polling as the character wait, but checks each sticker's isDoneLoading().
    /// </summary>
    IEnumerator WaitUntilStickersAreLoaded(List<StarAlbumSticker> albumStickers)
    {
        bool allLoaded = true;

        do
        {
            allLoaded = true;

            //looping twice here, only so we can pause at this point.
            foreach (var sticker in albumStickers)
            {
                if (sticker.isDoneLoading() == false)
                {
                    allLoaded = false;
                    break;
                }
            }

            yield return 0;
        }
        while (false == allLoaded);
    }
    
    /// <summary>
    /// Runs the load in a fixed order: instantiate and import everything, wait for end of frame,
    /// delete carets, set sibling order, then wait for characters, the background and stickers in
    /// turn. isLoading stays true across all of it, and the callback runs only after the last wait
    /// ends. For a null save, the lists come back empty and the background transform null, so every
    /// wait is skipped.
    /// </summary>
    public IEnumerator LoadAlbumCoroutine(PlayerSave.AlbumSave albumSaveData, Action callback)
    {
        is_loading = true;
        
        List<StarAlbumCharacter> albumCharacters = new List<StarAlbumCharacter>();
        List<StarAlbumSticker> albumStickers = new List<StarAlbumSticker>();
        
        List<Transform> stickerTransforms;
        List<Transform> textTransforms;
        List<Transform> characterTransforms;
        Transform backgroundTransform;

        //populate
        PopulateAlbum(albumSaveData,
                      out stickerTransforms,
                      out textTransforms,
                      out characterTransforms,
                      out backgroundTransform);

        //wait for prefabs to initialize?
        yield return new WaitForEndOfFrame();
        

        // DestroyImmediate removes carets at once, so they no longer count toward the sibling
        // indices assigned next.
        DeleteAllCaretObjects();
        //set order in layer
        SetOrderInLayer(albumSaveData,
                        stickerTransforms,
                        textTransforms,
                        characterTransforms,
                        backgroundTransform);

        foreach (var charTfm in characterTransforms)
        {
            albumCharacters.Add(charTfm.GetComponent<StarAlbumCharacter>());
        }

        foreach (var stickerTfm in stickerTransforms)
        {
           albumStickers.Add(stickerTfm.GetComponent<StarAlbumSticker>());
        }

        //wait for things to be done downloading from server
        if (albumCharacters.Count > 0)
        {
            // Yielding on StartCoroutine resumes here only after the inner coroutine finishes, so
            // the three waits run one after another.
            yield return StartCoroutine(WaitUntilCharactersAreLoaded(albumCharacters));
        }

        if (backgroundTransform != null)
            yield return StartCoroutine(
                WaitUntilBackgroundIsLoaded(backgroundTransform.GetComponent<StarAlbumBackground>()));

        if (albumStickers.Count > 0)
            yield return StartCoroutine(WaitUntilStickersAreLoaded(albumStickers));
        

        is_loading = false;

        if (callback != null)
            callback();
    }

    /// <summary>
    /// Immediately deletes each object under albumTfm whose name contains "Caret". The deletion is
    /// immediate rather than deferred, so code later in the same frame no longer finds those
    /// objects.
    /// </summary>
    private void DeleteAllCaretObjects()
    {
        Transform[] t = albumTfm.GetComponentsInChildren<Transform>();

        for (int i = 0; i < t.Length; ++i)
        {
            if (t[i].name.Contains("Caret"))
            {
                DestroyImmediate(t[i].gameObject);
            }
        }

    }
    
    //place everything in right places, then we remove the decoy.
    private void PopulateAlbum(PlayerSave.AlbumSave albumSaveData,
                               out List<Transform> stickerTransforms,
                               out List<Transform> textTransforms,
                               out List<Transform> characterTransforms,
                               out Transform bgTransform)
    {
        // Created before the null check, so callers get non-null lists even for a null save.
        stickerTransforms = new List<Transform>();
        textTransforms = new List<Transform>();
        characterTransforms = new List<Transform>();

        if (null == albumSaveData)
        {
            bgTransform = null;
            return;
        }
        

        //instantiate Text
        GameObject prefabText = Resources.Load<GameObject>(
            prefabPath + "AlbumText");
        
        // Each save entry gets its own prefab instance. An instance's position in textTransforms
        // matches its entry's index in textDataList, and SetOrderInLayer relies on that pairing.
        if (null != albumSaveData.textDataList)
        {
            for (int i = 0; i < albumSaveData.textDataList.Count; ++i)
            {
                GameObject newText =
                    (GameObject)Instantiate(prefabText);

                newText.transform.SetParent(albumTfm);
                textTransforms.Add(newText.transform);

                StarAlbumText newTextCompo = newText.GetComponent<StarAlbumText>();

                if (null != newTextCompo)
                {
                    newTextCompo.ProtoImport(albumSaveData.textDataList[i]);
                }
                else
                {
                    Debug.LogWarning("Can't find StarAlbumText compo");
                }
            }
        }

        //instantiate Stickers
        GameObject prefabSticker = Resources.Load<GameObject>(
            prefabPath + "AlbumSticker");

        if (null != albumSaveData.stickerDataList)
        {
            for (int i = 0; i < albumSaveData.stickerDataList.Count; ++i)
            {
                GameObject newSticker =
                    (GameObject)Instantiate(prefabSticker);

                newSticker.transform.SetParent(albumTfm);
                stickerTransforms.Add(newSticker.transform);

                StarAlbumSticker newStickerCompo = newSticker.GetComponent<StarAlbumSticker>();

                if (null != newStickerCompo)
                {
                    newStickerCompo.ProtoImport(albumSaveData.stickerDataList[i]);
                }
                else
                {
                    Debug.LogWarning("Can't find StarAlbumSticker compo");
                }

            }
        }

        //instantiate Characters
        GameObject prefabCharacter = Resources.Load<GameObject>(
            prefabPath + "AlbumCharacter");

        if (null != albumSaveData.characterDataList)
        {
            for (int i = 0; i < albumSaveData.characterDataList.Count; ++i)
            {
                 GameObject newCharacter =
                    (GameObject)Instantiate(prefabCharacter);

                newCharacter.transform.SetParent(albumTfm);
                characterTransforms.Add(newCharacter.transform);

                StarAlbumCharacter newCharacterCompo = 
                    newCharacter.GetComponent<StarAlbumCharacter>();

                if (null != newCharacterCompo)
                {
                    newCharacterCompo.ProtoImport(albumSaveData.characterDataList[i]);
                }
                else
                {
                    Debug.LogWarning("Can't find StarAlbumCharacter compo");
                }

            }
        }

        //instantiated BG
        bgTransform = null;

        // The background is instantiated whenever the prefab exists, even when the save has no
        // backgroundData. In that case it only logs a warning and keeps the prefab's defaults.
        GameObject prefabBackground = Resources.Load<GameObject>(
            prefabPath + "AlbumBackground");
        
        if (prefabBackground != null)
        {
            GameObject newBG =
                    (GameObject)Instantiate(prefabBackground);

            newBG.transform.SetParent(albumTfm);

            bgTransform = newBG.transform;

            StarAlbumBackground newBGCompo =
                newBG.GetComponent<StarAlbumBackground>();

            if (null != newBGCompo && albumSaveData.backgroundData != null)
            {
                newBGCompo.ProtoImport(albumSaveData.backgroundData);
            }
            else
            {
                Debug.LogWarning("Can't find background " +
                    (albumSaveData.backgroundData != null ? albumSaveData.backgroundData.backgroundName : "null") +
                    " or save file was corrupt");
            }
        }
        else
        {
            Debug.LogWarning("Can't find AlbumBackground in Resource Folder. ");
        }

    }
    //order in the layer
    private void SetOrderInLayer(PlayerSave.AlbumSave albumSaveData,
                                 List<Transform> stickerTransforms,
                                 List<Transform> textTransforms,
                                 List<Transform> characterTransforms,
                                 Transform backgroundTransform)
    {
        // Applies each element's saved orderInLayer as its sibling index: background first at 0,
        // then stickers, characters and texts in that sequence. Each SetSiblingIndex shifts the
        // others, so later calls can move earlier ones. For example, a sticker set to 3, then a
        // character moved to 3 from a later index, pushes the sticker to 4.
        if (null == albumSaveData)
            return;

        //setting the background first (it should take the first space!)
        if (backgroundTransform != null)
        {
            backgroundTransform.SetSiblingIndex(0);
        }
        else
        {
            Debug.LogWarning("Can't find background");
        }

        if (null != stickerTransforms)
        {
            for (int i = 0; i < stickerTransforms.Count; ++i)
            {
                // Index i of stickerTransforms pairs with index i of stickerDataList, since
                // PopulateAlbum created them in the same order.
                stickerTransforms[i].SetSiblingIndex(albumSaveData.stickerDataList[i].orderInLayer);
            }
        }
        else
        {
            Debug.LogWarning("Can't find sticker");
        }

        if (null != characterTransforms)
        {
            for (int i = 0; i < characterTransforms.Count; ++i)
            {
                characterTransforms[i].SetSiblingIndex(
                    albumSaveData.characterDataList[i].orderInLayer);
            }
        }
        else
        {
            Debug.LogWarning("Can't find character");
        }

        if (null != textTransforms)
        {
            for (int i = 0; i < textTransforms.Count; ++i)
            {
                textTransforms[i].SetSiblingIndex(
                    albumSaveData.textDataList[i].orderInLayer);
            }
        }
        else
        {
            Debug.LogWarning("Can't find text");
        }
    }

    /// <summary>
    /// Destroys each child of albumTfm, deferred until later in the frame. It also removes all
    /// proxy rects and disables the widget when those controllers exist. currentLoadedAlbum is left
    /// unchanged.
    /// </summary>
    public void ClearAlbum()
    {
        //destory all children of albumTfm
        foreach (Transform child in albumTfm)
        {
            Destroy(child.gameObject);
        }

        if (StarRectTransformProxyController.Exists())
        {
            //remove all proxy
            StarRectTransformProxyController.Instance.DeleteAllProxyRects();
        }

        //disable widget
        if (StarWidgetController.Exists())
        {
            StarWidgetController.Instance.DisableWidget();
        }
    }
#endregion
}
