/*
 * Builds Spine region attachments that each show one rectangle of a single texture rather than a
 * region taken from a Spine atlas. NewRegionAttachment keeps one AtlasRegion per texture instance
 * id in the static atlasTable. That region's page holds a material made from the shader, so every
 * loader using the same texture shares it until ClearAtlasTable empties the cache. The pixel rect
 * becomes 0–1 UVs, and on 2x devices the scale is halved and the pivot doubled.
 */
using System.Collections.Generic;
using Spine;
using UnityEngine;

public class TextureAttachmentLoader : AttachmentLoader {
	StarSpineTexture spineTex;
	Shader shader;

	public TextureAttachmentLoader (StarSpineTexture spineTex, Shader shader) {
		this.spineTex = spineTex;
		this.shader = shader;
	}

	/// <summary>
	/// Static, so it is shared by all loaders; the key is the Texture instance id.
	/// </summary>
	public static Dictionary<int, AtlasRegion> atlasTable = new Dictionary<int, AtlasRegion>();
	public static List<int> premultipliedAtlasIds = new List<int>();
	public static void ClearAtlasTable () {
		atlasTable.Clear();
	}
	public RegionAttachment NewRegionAttachment (Skin skin, string name, string path) {
		RegionAttachment attachment = new RegionAttachment(name);		
		int texInstanceId = spineTex.TexRef.GetInstanceID();

		AtlasRegion atlasRegion;
		if (atlasTable.ContainsKey(texInstanceId)) {			
			atlasRegion = atlasTable[texInstanceId];
		} else {
			Material material = new Material(shader);
			// The material keeps the name of whichever attachment first used this texture.
			material.name = name + " Sprite Material";
			material.mainTexture = spineTex.TexRef;

			atlasRegion = new AtlasRegion();
			AtlasPage page = new AtlasPage();			
			page.rendererObject = material;
			atlasRegion.page = page;
			atlasTable[texInstanceId] = atlasRegion;
		}

		// Adjust atlasRegion from atlas instance values to this texture equivalent values
		// Because we're doing pixel adjustments we're using Mathf.InverseLerp to scale down the floats

		Rect atlasRegionAdjusted = spineTex.AssetRect;

		// InverseLerp from 0 divides by the texture size and clamps to 0–1; for example, x = 128
		// on a 512-wide texture gives 0.25.
		atlasRegionAdjusted.x 		= Mathf.InverseLerp(0, spineTex.TexRef.width, atlasRegionAdjusted.x);
		atlasRegionAdjusted.y 		= Mathf.InverseLerp(0, spineTex.TexRef.height, atlasRegionAdjusted.y);
		atlasRegionAdjusted.width 	= Mathf.InverseLerp(0, spineTex.TexRef.width, atlasRegionAdjusted.width);
		atlasRegionAdjusted.height 	= Mathf.InverseLerp(0, spineTex.TexRef.height, atlasRegionAdjusted.height);			

		Vector2 size = new Vector2(spineTex.AssetRect.width, spineTex.AssetRect.height);
				
		// The y extents are passed swapped, with yMax as v and yMin as v2.
		attachment.SetUVs(atlasRegionAdjusted.xMin, atlasRegionAdjusted.yMax, atlasRegionAdjusted.xMax, atlasRegionAdjusted.yMin, false);
		attachment.RendererObject = atlasRegion;

		attachment.SetColor(Color.white);

		attachment.ScaleX = 1 * (gtHelpers.GetIs2xDevice() ? 0.5f : 1);
		attachment.ScaleY = 1 * (gtHelpers.GetIs2xDevice() ? 0.5f : 1);
		
		// Example: width 100 and pivot x 20 give 50 - 20 = 30, or 50 - 40 = 10 on a 2x device.
		attachment.RegionOffsetX = spineTex.AssetRect.width / 2 - spineTex.Pivot.x * (gtHelpers.GetIs2xDevice() ? 2.0f : 1);
		attachment.RegionOffsetY = -spineTex.AssetRect.height / 2 +  spineTex.Pivot.y * (gtHelpers.GetIs2xDevice() ? 2.0f : 1);

		attachment.Width = size.x;
		attachment.Height = size.y;
		attachment.RegionWidth = size.x;
		attachment.RegionHeight = size.y;
		attachment.RegionOriginalWidth = size.x;
		attachment.RegionOriginalHeight = size.y;
		// UpdateOffset computes the vertex offsets from the scale, size and region values, so it
		// must run after all of them are set.
		attachment.UpdateOffset();
		return attachment;
	}
}
