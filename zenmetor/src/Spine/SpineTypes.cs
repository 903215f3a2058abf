/*
 * Spine runtime types: enums for attachment kinds, blend modes and atlas texture wrap modes, plus
 * contracts for loading textures and applying timelines.
 */
namespace Spine
{
	public enum AttachmentType
	{
		region,
		boundingbox,
		mesh,
		skinnedmesh,
	}

	public enum BlendMode
	{
		normal,
		additive,
		multiply,
		screen,
	}

	public enum TextureWrap
	{
		MirroredRepeat,
		ClampToEdge,
		Repeat,
	}

	public interface TextureLoader
	{
		void Load(AtlasPage page, string path);
		void Unload(object texture);
	}

	public interface Timeline
	{
		void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
	}
}
