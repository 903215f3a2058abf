/*
 * Stand-in for the Spine runtime (spine-csharp), with the members the game and its own timelines
 * (005's Spine/RotateTimeline.cs and ScaleTimeline.cs) call. The renderer is not rebuilt: a
 * skeleton, its skins and its animation tracks are kept as state, and no skeleton file is ever
 * read, so a skeleton has no bones, slots or animations unless the game adds them.
 */
using System;
using System.Collections.Generic;

namespace Spine
{
	/// <summary>
	/// A list whose backing array the timelines index directly.
	/// </summary>
	public class ExposedList<T>
	{
		public T[] Items = new T[0];
	}

	/// <summary>
	/// An event an animation fires; no animation is loaded here, so none is ever fired.
	/// </summary>
	public class Event
	{
	}

	public class BoneData
	{
		public float rotation, scaleX = 1, scaleY = 1;
	}

	public class Bone
	{
		public BoneData data = new BoneData();
		public float rotation, scaleX = 1, scaleY = 1;
	}

	public class SlotData
	{
		public string Name { get; set; }
	}

	public class Slot
	{
		public SlotData Data { get; set; }
		public Attachment Attachment { get; set; }
		public float R = 1, G = 1, B = 1, A = 1;
	}

	public abstract class Attachment
	{
		protected Attachment(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	/// <summary>
	/// A textured quad. Corners go bottom-left, top-left, top-right, bottom-right in Offset and UVs.
	/// </summary>
	public class RegionAttachment : Attachment
	{
		public RegionAttachment(string name) : base(name)
		{
		}

		public object RendererObject { get; set; }
		public float ScaleX = 1, ScaleY = 1, Width, Height;
		public float RegionOffsetX, RegionOffsetY, RegionWidth, RegionHeight, RegionOriginalWidth, RegionOriginalHeight;
		public float R = 1, G = 1, B = 1, A = 1;
		public readonly float[] UVs = new float[8];
		public readonly float[] Offset = new float[8];

		/// <summary>
		/// Sets the texture coordinates; rotate means the region is stored turned a quarter turn.
		/// </summary>
		public void SetUVs(float u, float v, float u2, float v2, bool rotate)
		{
			float[] corners = rotate
				? new[] { u2, v2, u, v2, u, v, u2, v }
				: new[] { u, v2, u, v, u2, v, u2, v2 };
			Array.Copy(corners, UVs, 8);
		}

		/// <summary>
		/// Places the corners around the attachment's centre from its size, scale and the region's
		/// trimmed offset inside its original size. Call after those values are set.
		/// </summary>
		public void UpdateOffset()
		{
			float regionScaleX = RegionOriginalWidth == 0 ? 0 : Width / RegionOriginalWidth * ScaleX;
			float regionScaleY = RegionOriginalHeight == 0 ? 0 : Height / RegionOriginalHeight * ScaleY;
			float x = -Width / 2 * ScaleX + RegionOffsetX * regionScaleX;
			float y = -Height / 2 * ScaleY + RegionOffsetY * regionScaleY;
			float x2 = x + RegionWidth * regionScaleX;
			float y2 = y + RegionHeight * regionScaleY;
			float[] corners = { x, y, x, y2, x2, y2, x2, y };
			Array.Copy(corners, Offset, 8);
		}
	}

	public class AtlasPage
	{
		public object rendererObject;
	}

	public class AtlasRegion
	{
		public AtlasPage page;
	}

	/// <summary>
	/// Makes the attachments a skin holds.
	/// </summary>
	public interface AttachmentLoader
	{
		RegionAttachment NewRegionAttachment(Skin skin, string name, string path);
	}

	public class Skin
	{
		readonly Dictionary<KeyValuePair<int, string>, Attachment> attachments = new Dictionary<KeyValuePair<int, string>, Attachment>();

		public Skin(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		/// <summary>
		/// Puts the attachment under the slot index and placeholder name, replacing any before it.
		/// </summary>
		public void AddAttachment(int slotIndex, string name, Attachment attachment)
		{
			attachments[new KeyValuePair<int, string>(slotIndex, name)] = attachment;
		}
	}

	public class Animation
	{
		public Animation(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		/// <summary>
		/// Frames are runs of step floats, each starting with its time. Gives the index of the first
		/// frame after the first one whose time is past target, or the last frame.
		/// </summary>
		public static int binarySearch(float[] values, float target, int step)
		{
			int low = 1, high = values.Length / step - 1;
			while (low < high)
			{
				int middle = (low + high) / 2;
				if (values[middle * step] > target) high = middle;
				else low = middle + 1;
			}
			return low * step;
		}
	}

	public class SkeletonData
	{
		readonly List<Animation> animations = new List<Animation>();

		public List<Skin> Skins { get; private set; }

		public SkeletonData()
		{
			Skins = new List<Skin>();
		}

		public Skin FindSkin(string name)
		{
			return Skins.Find(skin => skin.Name == name);
		}

		public Animation FindAnimation(string name)
		{
			return animations.Find(animation => animation.Name == name);
		}
	}

	public class Skeleton
	{
		public ExposedList<Bone> bones = new ExposedList<Bone>();
		public ExposedList<Slot> slots = new ExposedList<Slot>();

		public Skeleton(SkeletonData data)
		{
			Data = data;
		}

		public SkeletonData Data { get; private set; }
		public Skin Skin { get; private set; }

		public int FindSlotIndex(string name)
		{
			for (int i = 0; i < slots.Items.Length; i++)
				if (slots.Items[i].Data.Name == name) return i;
			return -1;
		}

		public void SetSkin(string name)
		{
			Skin skin = Data.FindSkin(name);
			if (skin == null) throw new ArgumentException("Skin not found: " + name, "name");
			Skin = skin;
		}
	}

	/// <summary>
	/// Keyframes between which a timeline interpolates. No curve is ever set here, so every
	/// segment between two keys is linear.
	/// </summary>
	public abstract class CurveTimeline
	{
		protected CurveTimeline(int frameCount)
		{
		}

		public float GetCurvePercent(int frameIndex, float percent)
		{
			return percent;
		}

		public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
	}

	/// <summary>
	/// Keys of one bone, stored as time, x, y triples.
	/// </summary>
	public abstract class TranslateTimeline : CurveTimeline
	{
		protected internal int boneIndex;
		protected internal float[] frames;

		protected TranslateTimeline(int frameCount) : base(frameCount)
		{
			frames = new float[frameCount * 3];
		}
	}

	public class AnimationStateData
	{
		public SkeletonData skeletonData;

		public AnimationStateData(SkeletonData skeletonData)
		{
			this.skeletonData = skeletonData;
		}
	}

	public delegate void StartEndDelegate(AnimationState state, int trackIndex);
	public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

	/// <summary>
	/// Which animation plays on which track. Replacing or clearing a track's animation raises End
	/// for that track.
	/// </summary>
	public class AnimationState
	{
		readonly SortedDictionary<int, Animation> tracks = new SortedDictionary<int, Animation>();

		public AnimationState(AnimationStateData data)
		{
			Data = data;
		}

		public AnimationStateData Data { get; private set; }

		public event StartEndDelegate End;
#pragma warning disable 67
		/// <summary>
		/// Raised when a track's animation reaches its end; no animation loaded here has a
		/// duration, so it is never raised.
		/// </summary>
		public event CompleteDelegate Complete;
#pragma warning restore 67

		/// <summary>
		/// Plays the named animation on the track. Its data is taken from the skeleton data when
		/// that holds it; the loop flag only matters to timing, which is not kept.
		/// </summary>
		public void SetAnimation(int trackIndex, string animationName, bool loop)
		{
			ClearTrack(trackIndex);
			tracks[trackIndex] = Data.skeletonData.FindAnimation(animationName) ?? new Animation(animationName);
		}

		public void ClearTracks()
		{
			foreach (int trackIndex in new List<int>(tracks.Keys))
				ClearTrack(trackIndex);
		}

		void ClearTrack(int trackIndex)
		{
			if (!tracks.Remove(trackIndex)) return;
			if (End != null) End(this, trackIndex);
		}

		/// <summary>
		/// Poses the skeleton for the current animations. Loaded animations hold no timelines here,
		/// so the pose stays as it is.
		/// </summary>
		public void Apply(Skeleton skeleton)
		{
		}
	}
}
