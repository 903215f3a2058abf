namespace pellaNo.IO
{
	/// <summary>
	/// Bits of SFileHeader.fileFlag; kCompressed is the same bit as gtFileManager's
	/// kBlFileHeaderFlags_Compressed.
	/// </summary>
	public enum EFileFlags
	{
		kCompressed = 1 << 0
	}
}
