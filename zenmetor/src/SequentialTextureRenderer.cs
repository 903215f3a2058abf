/*
 * Test driver for TextureRenderer. Start hands it the render camera and canvas, and each release
 * of R frees resolution group 1 and starts a coroutine that shows the test prefabs one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SequentialTextureRenderer : MonoBehaviour {
    public Image[] targetImages;

    public GameObject[] testLoadPrefabs;

    public Canvas renderCanvas;

    public Camera renderCamera;


	void Start () {
        TextureRenderer.Instance.Init(renderCamera, renderCanvas);

    }
	
	void Update () {
        if (Input.GetKeyUp(KeyCode.R)) {
            TextureRenderer.Instance.resolutionGroups[1].FreeAll();
            StartCoroutine(eTestLoad());
        }
	}

    GameObject currTestInstance;

    /// <summary>
    /// Runs once per entry of targetImages using the testLoadPrefabs entry at the same index, so
    /// that array needs at least as many entries. Each instance has Spine updating on, sits at
    /// local (0, -350) for two seconds, is destroyed, then a frame passes.
    /// </summary>
    public System.Collections.IEnumerator eTestLoad() {
        for (int i = 0; i < targetImages.Length; i++) {
            currTestInstance = Instantiate(testLoadPrefabs[i]);
            currTestInstance.transform.SetParent(renderCanvas.transform);
            currTestInstance.transform.localScale = Vector3.one;
            currTestInstance.transform.localPosition = new Vector3(0, -350);

            StarSpineComponent currSpine = currTestInstance.GetComponent<StarSpineComponent>();
            currSpine.update = true;

            yield return new WaitForSeconds(2f);

            Destroy(currTestInstance);
            yield return 0;
        }
    }
}
