/// <summary>
/// Contract for a Spine skeleton animator that exposes bone-update hooks, a late update and its
/// skeleton.
/// </summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);

public interface ISkeletonAnimation
{
	event UpdateBonesDelegate UpdateLocal;
	event UpdateBonesDelegate UpdateWorld;
	event UpdateBonesDelegate UpdateComplete;

	void LateUpdate();

	Spine.Skeleton Skeleton { get; }
}
