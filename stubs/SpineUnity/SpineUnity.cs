/*
 * Stand-in for the Spine runtime's Unity types (spine-unity): the skeleton assets, SkeletonRenderer,
 * SkeletonAnimation and SkeletonExtensions, with the members the game calls. They sit in the global
 * namespace, where the game's files look for them. The renderer is not rebuilt: Reset builds a
 * skeleton (and an animation state) from the data asset and keeps it, and nothing is drawn. No
 * skeleton or atlas file is read, so the data a skeleton is built from holds only what the game
 * adds to it.
 */
using Spine;
using UnityEngine;

public class AtlasAsset : ScriptableObject
{
	/// <summary>
	/// Drops the loaded atlas so it is read again; none is ever loaded here.
	/// </summary>
	public void Reset()
	{
	}
}

public class SkeletonDataAsset : ScriptableObject
{
	public AtlasAsset[] atlasAssets = new AtlasAsset[0];
	public float scale = 1;
	SkeletonData skeletonData;

	/// <summary>
	/// Drops the skeleton data, so the next skeleton built from this asset starts from fresh data.
	/// </summary>
	public void Reset()
	{
		skeletonData = null;
	}

	internal SkeletonData GetSkeletonData()
	{
		if (skeletonData == null) skeletonData = new SkeletonData();
		return skeletonData;
	}
}

public class SkeletonRenderer : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;
	public Skeleton skeleton;

	public virtual void Awake()
	{
		Reset();
	}

	/// <summary>
	/// Builds the skeleton again from the data asset, or clears it when there is no asset.
	/// </summary>
	public virtual void Reset()
	{
		skeleton = skeletonDataAsset == null ? null : new Skeleton(skeletonDataAsset.GetSkeletonData());
	}
}

public class SkeletonAnimation : SkeletonRenderer
{
	public Spine.AnimationState state;

	public override void Reset()
	{
		base.Reset();
		state = skeleton == null ? null : new Spine.AnimationState(new AnimationStateData(skeleton.Data));
	}
}

public static class SkeletonExtensions
{
	public static void SetColor(this Slot slot, Color color)
	{
		slot.R = color.r;
		slot.G = color.g;
		slot.B = color.b;
		slot.A = color.a;
	}

	public static void SetColor(this RegionAttachment attachment, Color color)
	{
		attachment.R = color.r;
		attachment.G = color.g;
		attachment.B = color.b;
		attachment.A = color.a;
	}
}
