/*
 * Swaps a Spine skeleton's atlas whenever the device's 2x flag changes, in edit mode too. Start
 * records the flag. Each Update compares it, loads the source_2x or source atlas under
 * SpineSceneAdditions/filePath into the first atlas slot and sets scale to 0.5. It then resets the
 * atlases, the skeleton data and the renderer so they rebuild from the new atlas.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StarSpineRetina : MonoBehaviour
{
	public string filePath;
	private bool previous2x;
	// Use this for initialization
	void Start ()
	{
		previous2x = gtHelpers.GetIs2xDevice();
	}
	
	// Update is called once per frame
	void Update ()
	{
			bool changed = !(previous2x == gtHelpers.GetIs2xDevice());
			if(changed)
			{
				SkeletonRenderer render = GetComponent<SkeletonRenderer>();
				if(render.skeletonDataAsset == null) return;

				if(gtHelpers.GetIs2xDevice())
				{
					render.skeletonDataAsset.atlasAssets[0] = Resources.Load("SpineSceneAdditions/"+filePath+"/source_2x/skeleton_Atlas") as AtlasAsset;
					render.skeletonDataAsset.scale = 0.5f;
					previous2x = true;
				}
				else
				{
					render.skeletonDataAsset.atlasAssets[0] = Resources.Load("SpineSceneAdditions/"+filePath+"/source/skeleton_Atlas") as AtlasAsset;
					render.skeletonDataAsset.scale = 0.5f;
					previous2x = false;
				}
				if(render.skeletonDataAsset != null) {
					foreach(AtlasAsset atlas in render.skeletonDataAsset.atlasAssets) {
						if(atlas != null) {
							atlas.Reset();
						}
					}
					render.skeletonDataAsset.Reset();
				}
				render.Reset();
			}
	}
}
