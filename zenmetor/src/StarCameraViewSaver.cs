// USING -------------------------------------------------//
using UnityEngine;
using System;
using pellaNo;

// CLASS -------------------------------------------------//

public class StarCameraViewSaver : MonoBehaviour 
{
    // SET USER DATA //
    public delegate void CameraRenderCallback( Texture2D finalTexture );


    // SET OBJECTS //
    public Texture2D     grabTexture;
    public Camera        renderCamera;
    /// <summary>
    /// Static and shared by every instance, so only one grab can be pending. A later
    /// SetRenderedCallback replaces the earlier callback before it fires.
    /// </summary>
    static CameraRenderCallback 
                        imageRenderedCallback;
    
    public static bool grab = false;
    public static void SetRenderedCallback( CameraRenderCallback cb )
    {
        grab = true;
        imageRenderedCallback = cb;
    }

    void Start() 
    {
        renderCamera = GetComponent<Camera>();
        StarGameManager.Instance.EventHandler.AddCallback( ESceneTransition_Type.PreSceneChange, SceneExitCallback );
    }
    
    void Update() 
    {
       
    }
    
    void OnPostRender()
    {
        // After the camera renders, this reads the whole target texture into a new RGB24 texture,
        // hands it to the callback and clears grab, giving one capture per request. It needs
        // renderCamera to have a targetTexture.
        if( grab == true )
        {
            Rect fullSizeRect = new Rect( 0, 0, renderCamera.targetTexture.width, renderCamera.targetTexture.height );
            renderCamera.pixelRect = fullSizeRect;

            grabTexture = new Texture2D( (int)fullSizeRect.width, (int)fullSizeRect.height, TextureFormat.RGB24, false );
            grabTexture.name = "savedCameraTexture";
            
            grabTexture.ReadPixels( fullSizeRect, 0, 0 );
            grabTexture.Apply( false, false ); // No mipmaps to update, texture stays readable

            if( imageRenderedCallback != null )
            {
                imageRenderedCallback( grabTexture );
            }
            grab = false;
        }
    }

    public void SceneExitCallback( gtEvent evt )
    {
        // Only the most recent grabbed texture is held here, and it is destroyed before the scene
        // changes.
        if( grabTexture != null )
            DestroyImmediate( grabTexture );
    }
}
