/*
 * Singleton that renders one camera into RenderTextures taken from fixed per-quality pools.
 * RenderSnapshot takes the next texture for a quality and enables the camera for one frame before
 * assigning the texture to a RawImage. RenderStream instead keeps the camera rendering into one
 * texture until StopStream. A snapshot taken during a stream switches the camera back to the
 * stream texture afterwards. Init must supply the camera and canvas before any render.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ResolutionGroup
{
    /// <summary>
    /// Index of the next texture to hand out; textures before it count as in use.
    /// </summary>
    private int nextAvailableIndex;

    public RenderTexture[] textures;

    public int nextIndex
    {
        get { return nextAvailableIndex; }
    }

    public RenderTexture GetNextAvailableTarget()
    {
        if (textures == null )
        {
            return null;
        }

        // Once every texture has been handed out, this returns null until FreeAll.
        if (nextAvailableIndex >= textures.Length)
        {
            return null;
        }

        RenderTexture nextRenderTarget = textures[nextAvailableIndex];
        nextAvailableIndex++;

        return nextRenderTarget;
    }

    public void FreeAll()
    {
        // Only the index is reset, so textures still shown in images can be handed out again and
        // overwritten.
        nextAvailableIndex = 0;
    }

    public int NumAvailable()
    {
        return textures.Length - nextAvailableIndex;
    }
}

public class TextureRenderer : MonoBehaviour
{
    private Camera renderCam;
    private Canvas renderCanvas;

    public Vector2 renderPosition = new Vector2(0f,0f);

    /// <summary>
    /// The values index resolutionGroups, so the array order must match LOW, MED, HIGH;
    /// NUM_RESOLUTIONS is the count.
    /// </summary>
    public enum RenderQuality
    {
        LOW_RES,
        MED_RES,
        HIGH_RES,
        NUM_RESOLUTIONS
    };

    public ResolutionGroup[] resolutionGroups;

    private static TextureRenderer instance = null;

    public static TextureRenderer Instance
    {
        get { return instance; }
    }

    public static bool Exists()
    {
        return instance != null;
    }

    public int numAvailableTextures(RenderQuality resolution)
    {
        // No bounds or null check here, unlike GetNextRenderTarget.
        return resolutionGroups[(int)resolution].NumAvailable();
    }

    public void Init(Camera render_camera, Canvas render_canvas)
    {
        renderCam = render_camera;
        renderCanvas = render_canvas;

        // Switches the canvas to Screen Space - Camera on this camera, so the UI draws into what
        // the camera renders.
        if ( renderCanvas.worldCamera != renderCam )
        {
            renderCanvas.renderMode = RenderMode.ScreenSpaceCamera;
            renderCanvas.worldCamera = renderCam;
        }
    }

    // Use this for initialization
    void Awake()
    {
        // Every Awake overwrites the instance, so the most recently woken one is used.
        TextureRenderer.instance = this;
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        TextureRenderer.instance = null;
    }

    public void FreeAllTexturesOfQuality(RenderQuality quality )
    {
        resolutionGroups[(int)quality].FreeAll();
    }

    IEnumerator RenderToImage(RenderTexture renderTarget, RawImage targetImage)
    {
        // The camera is disabled while its target changes, then enabled for exactly one frame.
        renderCam.enabled = false;
        renderCam.targetTexture = renderTarget;
        renderCam.enabled = true;

        yield return 0;

        renderCam.enabled = false;

        targetImage.texture = renderCam.targetTexture;

        // A running stream gets the camera back, now aimed at the stream texture again.
        if (isRenderingStream && streamTarget != null)
        {
            ResumeStream();
        }
    }

    private RenderTexture GetNextRenderTarget(RenderQuality renderQuality)
    {
        int renderQualityIndex = (int)renderQuality;

        // Null groups, an out-of-range quality or an exhausted pool all give null, and
        // RenderSnapshot then does nothing.
        if (resolutionGroups == null)
        {
            return null;
        }

        if (renderQualityIndex >= resolutionGroups.Length)
        {
            return null;
        }

        RenderTexture renderTexture = resolutionGroups[renderQualityIndex].GetNextAvailableTarget();

        if ( renderTexture == null )
        {
            return null;
        }

        return renderTexture;
    }

    public void RenderSnapshot(RenderQuality renderQuality, RawImage targetImage)
    {
        RenderTexture renderTarget = GetNextRenderTarget(renderQuality);

        if (renderTarget == null )
        {
            return;
        }

        StartCoroutine(RenderToImage(renderTarget, targetImage));
        
    }

    public void RenderStream(RenderQuality renderQuality, RawImage targetImage)
    {
        // The flag is set even when no texture is free; in that case the camera is not started.
        isRenderingStream = true;

        streamTarget = resolutionGroups[(int)renderQuality].GetNextAvailableTarget();
        if ( streamTarget != null )
        {
            renderCam.targetTexture = streamTarget;
            targetImage.texture = streamTarget;
            renderCam.gameObject.SetActive(true);
            renderCam.enabled = true;
        }
    }

    private void ResumeStream()
    {
        renderCam.targetTexture = streamTarget;
        renderCam.gameObject.SetActive(true);
        renderCam.enabled = true;
    }

    public void StopStream()
    {
        isRenderingStream = false;
        renderCam.enabled = false;
        // The texture is not returned to the pool; only FreeAllTexturesOfQuality makes it
        // reusable.
        streamTarget = null;
    }

    /// <summary>
    /// Shared by the stream methods and RenderToImage.
    /// </summary>
    private bool isRenderingStream = false;
    private RenderTexture streamTarget = null;

    /// <summary>
    /// Wraps the render texture's native GPU handle in a Texture2D (RGB24, no mipmaps, linear)
    /// without copying pixels, so it shows whatever the render texture holds.
    /// </summary>
    public static Texture2D ConvertRenderTextureToTexture2D(RenderTexture renderTexture)
    {
        return Texture2D.CreateExternalTexture(
            renderTexture.width,
            renderTexture.height,
            TextureFormat.RGB24,
            false,
            true,
            renderTexture.GetNativeTexturePtr());
    }
}
