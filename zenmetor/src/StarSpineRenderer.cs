/*
 * Renders Spine characters into RawImages through one shared camera and a pool of RenderTextures.
 * RenderNewSpineToImage instantiates an NPC prefab off screen, applies customizations and a pose,
 * takes a free texture, and starts RenderWhenLoaded. That coroutine waits for loading, swaps
 * shaders, waits for any render in progress, then runs RenderToImage, which moves the character
 * under the camera for one frame. Handed-out textures are tracked with their spine and image, so
 * UpdateSpineSnapshot can re-render and the release methods can return textures to the free list.
 * The isRendering flag serializes camera use between coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using pellaNo.Collections;

public class StarSpineRenderer : MonoBehaviour
{

    public Camera spineCamera;
    public Transform spineAnchor;
    public Transform offscreenAnchor;

    /// <summary>
    /// Fetched in Awake from StarGameManager.Instance, so that manager must exist before this Awake
    /// runs.
    /// </summary>
    private StarNPCPrefabManager npcPrefabs;
    /// <summary>
    /// True for the whole of RenderToImage; waiting RenderWhenLoaded coroutines poll it every
    /// frame.
    /// </summary>
    private bool isRendering = false;

    /// <summary>
    /// Free pool, filled from the inspector and by the release methods; textures are taken from the
    /// front.
    /// </summary>
    public List<RenderTexture> freeSpineTextures = new List<RenderTexture>();
    /// <summary>
    /// Pairs each handed-out texture with its spine and target image.
    /// </summary>
    private List<SpineRenderData> usedSpineTextures = new List<SpineRenderData>();

    /// <summary>
    /// Applied to the character just before the camera renders it.
    /// </summary>
    private readonly Vector3 adjustSpineScale = new Vector3(0.9f, 0.9f, 1f);
    private readonly string shaderOverrideName = "Spine/AlphaBones";

    // Use this for initialization
    void Awake()
    {
        npcPrefabs = StarGameManager.Instance.GetComponent<StarNPCPrefabManager>();
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Reset()
    {
        // Stops pending render coroutines first, so none resumes with a released texture or a
        // destroyed spine.
        StopAllCoroutines();

        spineCamera.enabled = false;

        if (usedSpineTextures != null)
        {
            for (int i = 0; i < usedSpineTextures.Count; i--, i++)
            {
                ReleaseSpineRenderData(usedSpineTextures[i]);
                usedSpineTextures.RemoveAt(i);
            }

            usedSpineTextures.Clear();
        }

        // Cleared after stopping coroutines, since a stopped RenderToImage may have left it true.
        isRendering = false;
    }

    public StarSpineComponent RenderNewSpineToImage(string npc_id, string pose_name, gtHashTable<StarPlayerInfo.Customization> customizations, RawImage targetImage, System.Action doneLoadingCallback)
    {
        // The image is dimmed to 0.1 alpha while loading; RenderWhenLoaded restores it to 1.
        targetImage.color = new Color(targetImage.color.r, targetImage.color.g, targetImage.color.b, 0.1f);

        // On these early returns no coroutine starts, so the image stays dimmed and
        // doneLoadingCallback is never called.
        if (npcPrefabs == null)
        {
            return null;
        }

        StarNPCPrefabManager.NPCPrefab npcPrefab = npcPrefabs.GetNPCPrefab(npc_id);
        if (npcPrefab == null)
        {
            return null;
        }

        GameObject newSpine = Instantiate(npcPrefab.prefab);

        newSpine.transform.SetParent(offscreenAnchor);
        newSpine.transform.localPosition = Vector3.zero;

        StarSpineComponent spineComp = newSpine.GetComponent<StarSpineComponent>();

        if (customizations == null)
        {
            // Falls back to the prefab's own default customizations.
            customizations = StarSpineInfo.ConvertCustomizationsListToHashTable(spineComp.defaultCustomizations);
        }
        spineComp.Initialize(string.Empty);
        if (!string.IsNullOrEmpty(shaderOverrideName))
        {
            spineComp.UpdateCustomizations(customizations, shaderOverrideName);
        }

        if (pose_name != null)
        {
            spineComp.PlayAnimationType(pose_name, 0);
        }

        RenderTexture spine3DRenderTex = null;
        // With an empty pool the texture stays null and no SpineRenderData is recorded.
        // UpdateSpineSnapshot and ReleaseSpineRenderData(spineComp) will then not find this spine.
        if (freeSpineTextures.Count > 0)
        {
            spine3DRenderTex = freeSpineTextures[0];
            freeSpineTextures.RemoveAt(0);
        }
        else
        {
        }

        if (spine3DRenderTex != null)
        {
            usedSpineTextures.Add(new SpineRenderData(spineComp, spine3DRenderTex, targetImage));
        }

        // Returns at once; the render happens over later frames.
        StartCoroutine(RenderWhenLoaded(spineComp, pose_name, targetImage, spine3DRenderTex, doneLoadingCallback));

        return spineComp;
    }

    /// <summary>
    /// Loads the shader from Resources by name and assigns it to every material on the spine's
    /// MeshRenderer. It returns with no change when the name is empty, the shader is not found, or
    /// there is no renderer.
    /// </summary>
    private void OverrideSpineShaders(StarSpineComponent spineComp)
    {
        Shader shader = null;
        if (!string.IsNullOrEmpty(shaderOverrideName))
        {
            shader = Resources.Load<Shader>(shaderOverrideName);
        }
        else
        {
            return;
        }
        MeshRenderer renderer = spineComp.gameObject.GetComponent<MeshRenderer>();

        if (shader == null && !string.IsNullOrEmpty(shaderOverrideName))
        {
            return;
        }

        if (renderer == null)
        {
            return;
        }

        // Reading materials gives this renderer its own material instances, so the prefab's shared
        // materials keep their shader.
        Material[] materials = renderer.materials;
        for (int i = 0; i < materials.Length; i++)
        {
            materials[i].shader = shader;
        }
    }

    public IEnumerator RenderWhenLoaded(StarSpineComponent spineComp, string pose_name, RawImage targetImage , RenderTexture targetTexture,  System.Action doneLoadingCallback )
    {
        // Polls every 0.1 seconds until the spine finishes loading.
        while (spineComp.isLoading)
        {
            yield return new WaitForSeconds(0.1f);
        }

        OverrideSpineShaders(spineComp);

        // Waits one frame at a time until no other render holds the camera.
        while (isRendering)
        {
            yield return 0;
        }

        if (pose_name != null)
        {
            // A null pose, as passed by UpdateSpineSnapshot, keeps the current animation.
            spineComp.SetAnimationType(pose_name);
        }

        targetImage.color = new Color(targetImage.color.r, targetImage.color.g, targetImage.color.b, 1f);
        // Waits for RenderToImage to finish before calling back.
        yield return StartCoroutine(RenderToImage(targetImage, targetTexture, spineComp));

        if (doneLoadingCallback != null)
        {
            doneLoadingCallback();
        }
    }

    public IEnumerator RenderToImage(RawImage image, RenderTexture renderTex, StarSpineComponent spineComp)
    {
        // Set before the first yield so that other waiting coroutines see it at once.
        isRendering = true;

        // The camera stays off while its target texture and the character's position change.
        spineCamera.enabled = false;
        spineCamera.targetTexture = renderTex;
        spineComp.transform.SetParent(spineAnchor);
        spineComp.transform.localPosition = Vector3.zero;

        yield return 0;


        MeshRenderer mesh = spineComp.gameObject.GetComponent<MeshRenderer>();
        yield return 0;

        // This overwrites any earlier localScale on the character, including one set by
        // ScaleSpineCharToFitInTexture.
        spineComp.transform.localScale = adjustSpineScale;
        image.texture = renderTex;

        // The camera is enabled for a single frame and then disabled, so the texture keeps one
        // snapshot.
        spineCamera.enabled = true;

        yield return 0;
        spineCamera.enabled = false;

        // The character goes back to the offscreen anchor, where it stays until
        // UpdateSpineSnapshot renders it again.
        spineComp.transform.SetParent(offscreenAnchor);
        spineComp.transform.localPosition = Vector3.zero;

        isRendering = false;
    }

    public class SpineRenderData
    {
        public RawImage targetImage;
        public RenderTexture targetTexture;
        public StarSpineComponent targetSpine;

        public SpineRenderData(StarSpineComponent spine_comp, RenderTexture target_texture, RawImage target_image)
        {
            this.targetSpine = spine_comp;
            this.targetTexture = target_texture;
            this.targetImage = target_image;
        }
    }

    public void UpdateSpineSnapshot(StarSpineComponent spineComp, System.Action doneRenderingCallback)
    {
        // Only spines that got a pool texture are found; for any other spine this returns without
        // calling the callback.
        SpineRenderData srd = FindRenderDataBySpine(spineComp);

        if (srd == null)
        {
            return;
        }

        StartCoroutine(RenderWhenLoaded(srd.targetSpine, null, srd.targetImage, srd.targetTexture, doneRenderingCallback));
    }

    public void ReleaseSpineRenderData(StarSpineComponent spineComp)
    {

        // A null argument sweeps out entries whose spine was destroyed, because Unity compares
        // destroyed objects equal to null. The i-- revisits the index that RemoveAt shifted.
        if (spineComp == null)
        {
            for (int i = 0; i < usedSpineTextures.Count; i++)
            {
                if (usedSpineTextures[i].targetSpine == null)
                {
                    freeSpineTextures.Add(usedSpineTextures[i].targetTexture);
                    usedSpineTextures.RemoveAt(i);
                    i--;
                }
            }

            return;
        }

        for (int i = 0; i < usedSpineTextures.Count; i++)
        {
            // Only the first match is released. A spine that is not in the list is not destroyed.
            if (object.ReferenceEquals(spineComp, usedSpineTextures[i].targetSpine))
            {
                freeSpineTextures.Add(usedSpineTextures[i].targetTexture);
                usedSpineTextures.RemoveAt(i);
                Destroy(spineComp.gameObject);
                return;
            }
        }
    }

    /// <summary>
    /// Returns the texture and destroys the spine, but leaves the entry in the list; the caller
    /// removes it.
    /// </summary>
    private void ReleaseSpineRenderData(SpineRenderData usedRenderData)
    {
        freeSpineTextures.Add(usedRenderData.targetTexture);
        StarSpineComponent spineComp = usedRenderData.targetSpine;
        if (spineComp != null)
        {
            Destroy(spineComp.gameObject);
        }
    }

    public SpineRenderData FindRenderDataBySpine(StarSpineComponent spineComp)
    {
        for (int i = 0; i < usedSpineTextures.Count; i++)
        {
            if (object.ReferenceEquals(spineComp, usedSpineTextures[i].targetSpine))
            {
                return usedSpineTextures[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Sets one uniform scale: the smaller of rect width over bounds width and rect height over
    /// bounds height. For a 200x400 rect and 100x400 bounds this gives min(2,1) = 1. Bounds are in
    /// world space, so the result also depends on the character's current scale.
    /// </summary>
    public void ScaleSpineCharToFitInTexture(StarSpineComponent spineComp, RectTransform rt)
    {
        MeshRenderer spineRenderer = spineComp.GetComponent<MeshRenderer>();

        Vector3 spineSize = spineRenderer.bounds.size;

        float origXScale = rt.sizeDelta.x / spineSize.x;
        float origyScale = rt.sizeDelta.y / spineSize.y;

        float minScale = Mathf.Min(origXScale, origyScale);

        spineComp.transform.localScale = new Vector3(minScale, minScale, 1);
    }
}
