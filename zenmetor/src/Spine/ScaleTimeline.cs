/*
 * Plays a bone's scale keyframes, stored as time, x, y triples in the inherited frames array.
 * Keyed values multiply the bone's setup scale.
 */
namespace Spine {
public class ScaleTimeline : TranslateTimeline {
	public ScaleTimeline (int frameCount) : base(frameCount) {
	}

	override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
		float[] frames = this.frames;
		if (time < frames[0]) return; // Time is before first frame.

		Bone bone = skeleton.bones.Items[boneIndex];

		// Past the last key, the last x and y are held.
		if (time >= frames[frames.Length - 3]) { // Time is after last frame.
			bone.scaleX += (bone.data.scaleX * frames[frames.Length - 2] - bone.scaleX) * alpha;
			bone.scaleY += (bone.data.scaleY * frames[frames.Length - 1] - bone.scaleY) * alpha;
			return;
		}

		// Interpolate between the last frame and the current frame.
		int frameIndex = Animation.binarySearch(frames, time, 3);
		// frameIndex is used as the time entry of the segment's later key. The previous key's x, y
		// and time sit 2, 1 and 3 floats before it.
		float prevFrameX = frames[frameIndex - 2];
		float prevFrameY = frames[frameIndex - 1];
		float frameTime = frames[frameIndex];
		float percent = 1 - (time - frameTime) / (frames[frameIndex - 3] - frameTime);
		percent = GetCurvePercent(frameIndex / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

		// Example: setup scaleX 2 and interpolated x 1.5 give a target of 3; with current scaleX 2
		// and alpha 0.5, the bone ends at 2.5.
		bone.scaleX += (bone.data.scaleX * (prevFrameX + (frames[frameIndex + 1] - prevFrameX) * percent) - bone.scaleX) * alpha;
		bone.scaleY += (bone.data.scaleY * (prevFrameY + (frames[frameIndex + 2] - prevFrameY) * percent) - bone.scaleY) * alpha;
	}
}
}
