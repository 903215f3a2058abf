/*
 * Names two compression formats: ZLib is 0 and GLib is 1.
 */
namespace pellaNo.IO
{
	public enum ECompressionType
	{
		ZLib,
		GLib
	}
}
