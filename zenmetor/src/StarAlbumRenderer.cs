// USING -------------------------------------------------//
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using pellaNo;
using pellaNo.Objects;
using AppProtos;



// CLASS -------------------------------------------------//

[RequireComponent(typeof(TextureRenderer))]
[RequireComponent(typeof(StarAlbumEditor))]
public class StarAlbumRenderer : MonoBehaviour 
{
    /// <summary>
    /// Set by DownloadAndSaveMostRecentAlbum when it has to create the renderer. RenderSnapshot
    /// checks it once the queue is empty, registers DeleteBeforeSceneChange and clears it again, so
    /// the callback is added once per such creation.
    /// </summary>
    public static bool deleteOnSceneChange = false;

    // SET PARAMETERS //
    public bool isEditing;

    // SET OBJECTS //
    public RawImage     mainDisplayImage;
    public Texture      loadingTexture;


    public Canvas       albumCanvas;
    public Camera       albumCamera;
    public StarSpineRenderer spineRenderer;
    /// <summary>
    /// Awake fills both references from this GameObject; the RequireComponent attributes make sure
    /// both components are present.
    /// </summary>
    private TextureRenderer renderer;
    private StarAlbumEditor editor;

    // SET USER DATA //
    private class QueuedRenderData
    {
        public PlayerSave.AlbumSave        albumSaveData;       // required
        public RawImage                    targetImage;         // required
        public TextureRenderer.RenderQuality    renderQuality;       // override
        public bool                        shouldStream;        // override
        public Action                      preRenderCallback;   // custom
        public Action                      postRenderCallback;  // custom

        public QueuedRenderData(PlayerSave.AlbumSave album_save_data, RawImage target_image,
            TextureRenderer.RenderQuality render_quality, bool should_stream, Action preCallback, Action postCallback)
        {
            albumSaveData = album_save_data;
            targetImage = target_image;
            renderQuality = render_quality;
            shouldStream = should_stream;
            preRenderCallback = preCallback;
            postRenderCallback = postCallback;
        }
    }
    /// <summary>
    /// Holds requests that arrive while isRendering is true. Update starts at most one of them per
    /// frame once the current render has finished.
    /// </summary>
    private Queue<QueuedRenderData> renderQueue = new Queue<QueuedRenderData>();
    /// <summary>
    /// Keeps the last started request after it completes, so a later streaming request for the same
    /// AlbumSave object can re-render without reloading the album.
    /// </summary>
    private QueuedRenderData        currentRender = null;

    // RENDERER STATES //
    [HideInInspector]
    public bool isRendering = false;

    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy, so the most recently awakened renderer is the
    /// one returned.
    /// </summary>
    private static StarAlbumRenderer instance = null;
    public static StarAlbumRenderer Instance
    {
        get
        {
            return instance;
        }
    }
    
    public static bool Exists()
    {
        return ( instance != null );
    }

    /// <summary>
    /// Returns the existing instance if there is one. Otherwise it instantiates the prefab under
    /// the game manager, 10000 units below it. Awake sets the instance during Instantiate. Returns
    /// null if the prefab is missing or lacks this component.
    /// </summary>
    public static StarAlbumRenderer CreateAsChildOfGameManager()
    {
        if( instance != null ){
            return instance;
        }
            
        GameObject prefab = Resources.Load<GameObject>( "RenderTextures/AlbumRenderer" );
        if( prefab == null )
        {
            return null;
        }

        GameObject import = GameObject.Instantiate( prefab );
        import.transform.SetParent( StarGameManager.Instance.transform );
        import.transform.localPosition = new Vector3( 0, -10000, 0 );

        StarAlbumRenderer albumRenderer = import.GetComponent<StarAlbumRenderer>();
        if( albumRenderer == null )
        {
            return null;
        }

        return albumRenderer;
    }
    
    /// <summary>
    /// Reports 0 when no TextureRenderer was found in Awake.
    /// </summary>
    public int numAvailableTextures( TextureRenderer.RenderQuality renderQuality )
    {
        if( renderer != null ){
            return renderer.numAvailableTextures( renderQuality );
        }

        return 0;
    }

    #region -------------------------------------------------------------------- FILE SAVE FUNCTIONS ------------
    private static void SaveTextureToFile( string path, byte[] textureData )
    {
        // Any write failure shows the low-storage dialog if the dialog manager exists, and is
        // otherwise dropped without a report.
        try
        {
            File.WriteAllBytes( path, textureData );
        }
        catch( Exception )
        {
            if( gtStaticComponent<StarDialogManager>.Exists() )
            {
                gtStaticComponent<StarDialogManager>.Instance.SetupOkayDialog( "%device_error_low_storage_title%", "%device_error_low_storage_body%", -1, -1f, null );
            }
        }
    }
    #endregion
    
    #region -------------------------------------------------------------------- INITIALIZATION FUNCTIONS ------------
    void Awake()
    {
        this.renderer = GetComponent<TextureRenderer>();
        this.editor = GetComponent<StarAlbumEditor>();

        if (renderer != null) 
        {
            // The TextureRenderer is given the album camera and canvas before any render request
            // can reach it.
            renderer.Init( albumCamera, albumCanvas );
        }

        instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
        // A queued request is replayed through RenderAlbum only when nothing is rendering.
        // RenderAlbum sets isRendering again, so the next queued item waits for that render to
        // finish.
        if (isRendering == false &&
            renderQueue.Count > 0)
        {
            // The spine renderer is reset before every queued render so state left by the previous
            // album does not carry over.
            spineRenderer.Reset();
            QueuedRenderData rndr_data = renderQueue.Dequeue();
            RenderAlbum( rndr_data.albumSaveData, rndr_data.targetImage, rndr_data.renderQuality, rndr_data.shouldStream,
                            rndr_data.preRenderCallback, rndr_data.postRenderCallback );
        }
    }
     void OnDestroy()
    {
        // Disabling the camera and clearing the singleton lets Exists report false and lets
        // CreateAsChildOfGameManager build a new renderer.
        albumCamera.enabled = false;
        instance = null;
    }
    #endregion
    
    #region -------------------------------------------------------------------- RENDER ------------
    /// <summary>
    /// There are three paths. While busy, the request is queued. A streaming request for the
    /// current album updates the target and re-streams immediately. Anything else loads the album
    /// through the editor and renders when loading completes.
    /// </summary>
    public void RenderAlbum( PlayerSave.AlbumSave albumSaveData, RawImage targetImage, TextureRenderer.RenderQuality renderQuality, bool shouldStream = false, Action preRenderCallback = null, Action postRenderCallback = null )
    {
        if( isRendering == true )
        {
            renderQueue.Enqueue( new QueuedRenderData( albumSaveData, targetImage, renderQuality, shouldStream, preRenderCallback, postRenderCallback ) );
            return;
        }
        
        // ReferenceEquals matches only the very same AlbumSave object; an equal album loaded
        // separately takes the full reload path.
        if( (currentRender != null) &&
            object.ReferenceEquals( currentRender.albumSaveData, albumSaveData ) &&
            (shouldStream == true) )
        {
            // In this path isRendering stays false and the editor is not asked to load, so the new
            // quality and target are used at once.
            currentRender.renderQuality = renderQuality;
            currentRender.targetImage = targetImage;
            if( preRenderCallback != null )
            {
                preRenderCallback.Invoke();
            }
            RenderStream();
            if( postRenderCallback != null )
                postRenderCallback.Invoke();

            return;
        }


        currentRender = new QueuedRenderData( albumSaveData, targetImage, renderQuality, shouldStream, preRenderCallback, postRenderCallback );
        // For streams isRendering is cleared only by StopStream or Reset; for snapshots
        // RenderSnapshot clears it. Until then new requests are queued.
        isRendering = true;
        
        Action postProcessingCallback;
        if( shouldStream == true )
        {
            postProcessingCallback = RenderStream;
        }
        else
        {
            postProcessingCallback = RenderSnapshot;
        }
        
        if( postRenderCallback != null )
        {
            // += makes a multicast delegate, so the caller's callback runs after RenderStream or
            // RenderSnapshot has finished.
            postProcessingCallback += postRenderCallback; 
        }
        // Only RenderSnapshot invokes the stored preRenderCallback. A fresh streaming render keeps
        // it in currentRender without calling it.
        editor.LoadAlbum( currentRender.albumSaveData, postProcessingCallback );
    }

    public void RenderAlbumToMain( PlayerSave.AlbumSave albumSaveData, bool shouldStream = false, Action callback = null )
    {
        if( mainDisplayImage == null )
        {
            return;
        }
        
        // The loading texture is shown while the editor loads the album.
        SetMainDisplayToLoadingTexture();
        
        
        Action preRenderCallback = null;
        if( shouldStream == false )
        {
            // For a snapshot, the pre-render step points the camera saver at main_album.png, so
            // the rendered image is also written to disk.
            preRenderCallback = PrepCameraForMainSave;
        }
        // All high-res textures are freed before a new high-res render is requested.
        renderer.FreeAllTexturesOfQuality( TextureRenderer.RenderQuality.HIGH_RES );
        RenderAlbum( albumSaveData, mainDisplayImage, TextureRenderer.RenderQuality.HIGH_RES, shouldStream,
                        preRenderCallback, callback );
    }

    public void SetMainDisplayToLoadingTexture()
    {
        if( loadingTexture != null )
        {
            mainDisplayImage.texture = this.loadingTexture;
        }
    }

    public void RenderSnapshot()
    {
        if( currentRender != null && (currentRender.preRenderCallback != null) )
        {
            // The pre-render callback runs right before the render so that StarCameraViewSaver has
            // its grab flag and callback set when the camera next draws.
            currentRender.preRenderCallback();
        }
        renderer.RenderSnapshot( currentRender.renderQuality, currentRender.targetImage );
        // Clearing the busy flag here lets Update start the next queued request on a later frame.
        isRendering = false;

        // Deletion is deferred until no queued renders remain, so pending work finishes before the
        // renderer is torn down at the next scene change.
        if( deleteOnSceneChange == true && renderQueue.Count == 0 )
        {
            StarGameManager.Instance.EventHandler.AddCallback( ESceneTransition_Type.PreSceneChange, DeleteBeforeSceneChange );
            deleteOnSceneChange = false;
        }
    }

    /// <summary>
    /// Unregisters itself so it runs once, destroys the singleton's GameObject and unloads assets
    /// that are no longer referenced. The event argument is ignored.
    /// </summary>
    public void DeleteBeforeSceneChange( gtEvent unused )
    {
        loadingTexture = null;
        StarGameManager.Instance.EventHandler.RemoveCallbacks( ESceneTransition_Type.PreSceneChange, DeleteBeforeSceneChange );
        if( instance != null )
        {
            GameObject.Destroy( instance.gameObject );
        }
        Resources.UnloadUnusedAssets();
    }
    
    public void RenderStream()
    {
        renderer.RenderStream( currentRender.renderQuality, currentRender.targetImage );
    }
    
    public void StopStream()
    {
        // Clearing the busy flag lets queued requests proceed after a stream ends.
        isRendering = false;
        renderer.StopStream();
    }
    
    
    /// <summary>
    /// Drops the current request and every queued one, resets the spine renderer and editor, and
    /// restarts indexed saves at 0. It then stops any stream and frees textures of all three
    /// qualities before unloading unused assets.
    /// </summary>
    public void Reset()
    {
        currentRender = null;
        
        renderQueue.Clear();
        spineRenderer.Reset();
        editor.ClearAlbum();
        isRendering = false;
        ResetFileSaveIndex();

        renderer.StopStream();
        renderer.FreeAllTexturesOfQuality( TextureRenderer.RenderQuality.LOW_RES );
        renderer.FreeAllTexturesOfQuality( TextureRenderer.RenderQuality.MED_RES );
        renderer.FreeAllTexturesOfQuality( TextureRenderer.RenderQuality.HIGH_RES );
        Resources.UnloadUnusedAssets();
    }
    
    /// <summary>
    /// Counts active components of T on the album canvas object and its children, so it reflects
    /// only decorations currently loaded into the editor.
    /// </summary>
    public int DecorationCount<T>() where T : StarAlbumDecoration
    {
        Transform albumTransform = albumCanvas.transform;
        T[] decoArray = albumTransform.GetComponentsInChildren<T>();

        return decoArray.Length;
    }
    
    public int DecorationCount( Type decoType )
    {
        Transform albumTransform = albumCanvas.transform;
        Component[] decoArray = albumTransform.GetComponentsInChildren( decoType );

        return decoArray.Length;
    }
    #endregion
    

    #region -------------------------------------------------------------------- TEXTURE SAVE GENERATION ------------
    
    /// <summary>
    /// Numbers the next album_img_N file. All three save methods increment it, so a main or cover
    /// save also advances it. For example, after ResetFileSaveIndex an indexed save writes
    /// album_img_0.png and leaves the index at 1.
    /// </summary>
    static private int saveIndex = 0;
    static public void ResetFileSaveIndex()
    {
        saveIndex = 0;
    }

    static Action callbackOnComplete = null;

    /// <summary>
    /// Each Prep method arms StarCameraViewSaver, so the next camera render is read back and passed
    /// to the matching Save method.
    /// </summary>
    static public void PrepCameraForIndexedSave()
    {
        StarCameraViewSaver.SetRenderedCallback( SaveTexture2DToIndexedPNG );
    }

    static public void SaveTexture2DToIndexedPNG( Texture2D texture )
    {
        byte[] textureBytes = texture.EncodeToPNG();
        SaveTextureToFile( GetIndexedTextureFilePath( saveIndex ), textureBytes );
        saveIndex += 1;
    }

    static public void PrepCameraForMainSave()
    {
        StarCameraViewSaver.SetRenderedCallback( SaveTexture2DToMainPNG );
    }

    static public void SaveTexture2DToMainPNG( Texture2D texture )
    {
        byte[] textureBytes = texture.EncodeToPNG();
        SaveTextureToFile( GetMainAlbumTextureFilePath(), textureBytes );
        saveIndex += 1;
    }

    static public void PrepCameraForActiveCoverSave()
    {
        StarCameraViewSaver.SetRenderedCallback( SaveTexture2DToActiveCover );
    }

    static private void SaveTexture2DToActiveCover( Texture2D texture )
    {
        byte[] textureBytes = texture.EncodeToPNG();
        SaveTextureToFile( GetActiveAlbumTextureFilePath(), textureBytes );
        saveIndex += 1;
    }
    
    static public string GetActiveAlbumTextureFilePath()
    {
        return Application.persistentDataPath + "/activeCoverThumbnail.png";
    }

    static public string GetMainAlbumTextureFilePath()
    {
        return Application.persistentDataPath + "/main_album.png";
    }
    
    static public string GetIndexedTextureFilePath( int saveIndex )
    {
        return Application.persistentDataPath + "/album_img_" + saveIndex.ToString() + ".png";
    }
    
    /// <summary>
    /// Removes main_album.png, album_img_0 through album_img_4 and the active cover file where
    /// present, then clears the game manager's active cover reference.
    /// </summary>
    static public void DeleteAllAlbumThumbnails()
    {
        string mainImgFilePath = GetMainAlbumTextureFilePath();
        if( File.Exists( mainImgFilePath ) )
        {
            File.Delete( mainImgFilePath );
        }

        for( int i=0; i<5; i++ )
        {
            string imgFilePath = GetIndexedTextureFilePath( i );
            if( File.Exists( imgFilePath ) )
            {
                File.Delete( imgFilePath );
            }
        }
        
        string activeCoverFilePath = GetActiveAlbumTextureFilePath();
        if( File.Exists( activeCoverFilePath ) )
        {
            File.Delete( activeCoverFilePath );
        }
        
        if( StarGameManager.Instance != null )
        {
            StarGameManager.Instance.activeAlbumCover = null;
        }
    }
    
    #endregion
    
    #region -------------------------------------------------------------------- LIVE ALBUM SETUP FUNCTIONS ------------
    /// <summary>
    /// Builds the renderer when none exists and marks it for deletion after its render. It then
    /// requests recent albums over the network using the game manager as coroutine host. The
    /// finished callback is kept in a static field for the success and failure handlers.
    /// </summary>
    public static void DownloadAndSaveMostRecentAlbum( Action finishedCallback )
    {
        callbackOnComplete = finishedCallback;
        if( Exists() == false )
        {
            CreateAsChildOfGameManager();
            deleteOnSceneChange = true;
        }

       
        RestRecentAlbums request = new RestRecentAlbums( NetworkUserProxy.Instance.ZenmetorId, 1, RecentAlbumRequestSuccess, RecentAlbumRequestFailure );

        callbackOnComplete    = finishedCallback;
        StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall( request ) );
        
    }

    static private void RecentAlbumRequestSuccess( RestRecentAlbums request )
    {
        
        // Only the first content entry of the first album of the first recent-albums entry is
        // used, and only when all three lists are non-empty. Otherwise the callback runs at once.
        if( request.PayloadReply.recentAlbums.Count > 0 && 
            request.PayloadReply.recentAlbums[0].albums.Count > 0 && 
            request.PayloadReply.recentAlbums[0].albums[0].content.Count > 0 )
        {
            PlayerSave.AlbumSave albumFile = StarAlbumEditor.ConvertByteArrayToAlbumCover( request.PayloadReply.recentAlbums[0].albums[0].content[0] );
            
            // Reset clears any earlier queue and album, so this render starts immediately instead
            // of being queued.
            Instance.Reset();
            // A throwaway RawImage placed at 10000, 10000 serves as the render target, since only
            // the saved file is needed.
            GameObject rawImgObj = new GameObject( "rawImage", new Type[] { typeof( RawImage ) } );
            rawImgObj.transform.position = new Vector3( 10000, 10000, 0 );
            RawImage targetImage = rawImgObj.GetComponent<RawImage>();

            // Copying the static callback into a local keeps this request's callback even if
            // another download replaces the static field before rendering ends.
            Action onComplete = callbackOnComplete;
            Action postRender = () =>
            {
                // The snapshot sets the image's texture a frame later, so the object outlives it.
                GameObject.Destroy( rawImgObj, 1f );
                if( onComplete != null )
                {
                    onComplete();
                }
            };
            // A high-res snapshot with PrepCameraForActiveCoverSave as the pre-render step writes
            // the image to activeCoverThumbnail.png. postRender then runs after RenderSnapshot
            // through the chained delegate.
            Instance.RenderAlbum(albumFile, targetImage, TextureRenderer.RenderQuality.HIGH_RES, false, PrepCameraForActiveCoverSave, postRender );
        }
        else
        {
            if( callbackOnComplete != null )
            {
                callbackOnComplete();
            }
        }

    }

    static private void RecentAlbumRequestFailure( Error recentAlbumsError )
    {
        // The callback still runs on failure, so callers waiting for completion are always
        // notified.
        if( callbackOnComplete != null )
        {
            callbackOnComplete();
        }
    }
    #endregion
}
