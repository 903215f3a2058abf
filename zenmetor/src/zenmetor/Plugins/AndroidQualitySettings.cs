/// <summary>
/// The device's quality tier (0 - 5). A device that is not in the tier list gets the fallback tier
/// until a tier is set by hand.
/// </summary>
public static class AndroidQualitySettings
{
	public class QualitySetting
	{
		public int Tier;
		public bool Fallback;
	}

	private static QualitySetting quality = new QualitySetting { Tier = 0, Fallback = true };

	public static QualitySetting Quality
	{
		get { return quality; }
	}

	public static void OverrideQualitySetting(int tier)
	{
		quality = new QualitySetting { Tier = tier, Fallback = false };
	}
}
