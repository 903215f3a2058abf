/*
 * Puts one StarSpineTexture on a skeleton's slot as a region attachment, made by TextureAttachmentLoader
 * with the named shader (the call StarSpineComponent makes for each customization slot).
 */
using Spine;
using UnityEngine;

public static class SkeletonTextureExtensions
{
	public static Attachment AttachUnityTexture(this Skeleton skeleton, string slotName, StarSpineTexture spineTex, string shaderName)
	{
		RegionAttachment attachment = new TextureAttachmentLoader(spineTex, Shader.Find(shaderName)).NewRegionAttachment(null, spineTex.name, string.Empty);
		int slotIndex = skeleton.FindSlotIndex(slotName);
		if (slotIndex >= 0)
			skeleton.slots.Items[slotIndex].Attachment = attachment;
		return attachment;
	}
}
