/*
 * Plays a bone's rotation keyframes. It blends the bone by alpha towards its setup rotation plus
 * the keyed angle, always turning the short way round the circle.
 */
namespace Spine {
public class RotateTimeline : CurveTimeline {
	protected const int PREV_FRAME_TIME = -2;
	protected const int FRAME_VALUE = 1;

	internal int boneIndex;
	internal float[] frames; // time, angle, ...

	public RotateTimeline (int frameCount) : base(frameCount) {
		// Two floats per key: the time, then the angle.
		frames = new float[frameCount << 1];
	}
	
	/** Sets the bone index that will be modified by this timeline. */
	public int BoneIndex {
		get { return boneIndex; }
		set { boneIndex = value; }
	}
	
	public float[] Frames { get {	return frames; } set {	this.frames = value;  }}

	/** Sets the time and angle of the specified keyframe. */
	public void SetFrame (int frameIndex, float time, float angle) {
		frameIndex <<= 1;
		frames[frameIndex] = time;
		frames[frameIndex + 1] = angle;
	}

	override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
		float[] frames = this.frames;
		if (time < frames[0]) return; // Time is before first frame.

		Bone bone = skeleton.bones.Items[boneIndex];

		// Past the last key the final angle is held. The difference is wrapped into -180..180
		// before blending.
		if (time >= frames[frames.Length - 2]) { // Time is after last frame.
			float amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
			while (amount > 180) amount -= 360;
			while (amount < -180) amount += 360;
			bone.rotation += amount * alpha;
			return;
		}

		// Interpolate between the last frame and the current frame.
		int frameIndex = Animation.binarySearch(frames, time, 2);
		float prevFrameValue = frames[frameIndex - 1];
		float frameTime = frames[frameIndex];
		// This equals (time - previous time) / (later time - previous time): keys at 0 and 1 with
		// time 0.25 give 0.25. The result is clamped to 0..1 and reshaped by the curve of the
		// segment that starts at the previous key.
		float percent = 1 - (time - frameTime) / (frames[frameIndex + PREV_FRAME_TIME] - frameTime);
		percent = GetCurvePercent((frameIndex >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

		// Wrapping the key-to-key delta makes a change from 170 to -170 turn +20 degrees through
		// 180 instead of -340.
		float amount2 = frames[frameIndex + FRAME_VALUE] - prevFrameValue;
		while (amount2 > 180) amount2 -= 360;
		while (amount2 < -180) amount2 += 360;
		amount2 = bone.data.rotation + (prevFrameValue + amount2 * percent) - bone.rotation;
		while (amount2 > 180) amount2 -= 360;
		while (amount2 < -180) amount2 += 360;
		bone.rotation += amount2 * alpha;
	}
}
}
