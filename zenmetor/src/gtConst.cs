/// <summary>
/// Shared numeric constants for time spans in seconds, string buffer capacities and byte-size
/// units.
/// </summary>
public static class gtConst
{
	public const int kSecondsInMinute = 60;
	public const int kSecondsInHalfHour = 1800;
	public const int kSecondsInHour = 3600;
	public const int kSecondsInDay = 86400;
	public const int kSecondsInWeek = 604800;
	/// <summary>
	/// Counts 365 days (365 × 86400 = 31536000) and ignores leap years.
	/// </summary>
	public const int kSecondsInYear = 31536000;
	public const int kMillisecondsInSecond = 1000;
	/// <summary>
	/// kStrBufferLen_File has the same value, 516, as kStrBufferLen_VeryLarge.
	/// </summary>
	public const int kStrBufferLen_File = 516;
	public const int kStrBufferLen_Small = 32;
	public const int kStrBufferLen_Md5 = 33;
	public const int kStrBufferLen_FileName = 64;
	public const int kStrBufferLen_Medium = 128;
	public const int kStrBufferLen_Large = 256;
	public const int kStrBufferLen_VeryLarge = 516;
	public const int kStrBufferLen_KindaHuge = 1024;
	public const int kStrBufferLen_Huge = 2048;
	public const int kStrBufferLen_Massive = 16384;
	public const int kStrBufferLen_UUID = 40;
	/// <summary>
	/// These units are decimal: a kilobyte is 1000 bytes and a megabyte is 1000 × 1000 bytes, not
	/// powers of 1024.
	/// </summary>
	public const int kBytesPerKilobyte = 1000;
	public const int kBytesPerMegabyte = 1000000;
	public const int kFarFuture = 1913921288;
	public const int kSecondsBetween1970AndReferenceDate = 978307200;
}
