/*
 * Lists save targets and a two-way contract that writes to or reads from a gtBuffer, each
 * returning a BlErrorCode.
 */
namespace pellaNo.Serialization
{
	public enum ESaveMethod
	{
		kPlayerPref,
		kLocalFile,
		kWebServer,
	}

	public interface IGtSerializable
	{
		BlErrorCode SerializeOut	( gtBuffer buffer );
		BlErrorCode SerializeIn		( gtBuffer buffer );
	}

}
