/*
 * Easing curves for tweens and camera moves: each maps progress 0-1 to eased progress 0-1.
 */
namespace pellaNo.Utilities
{
	public static class gtMath
	{
		public static float EaseIn(float t)
		{
			return t * t;
		}

		public static float EaseOut(float t)
		{
			return t * (2f - t);
		}

		/// <summary>Slow at both ends (smoothstep): 0.25 gives 0.15625, 0.5 gives 0.5.</summary>
		public static float EaseInEaseOut(float t)
		{
			return t * t * (3f - 2f * t);
		}
	}
}
