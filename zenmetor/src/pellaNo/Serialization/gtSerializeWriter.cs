/*
 * Base for writing a save: BeginWrite is given limits on sections and string characters plus a
 * gtSaveFile, AddSection adds each section, and FinishSave completes the write. The counters and
 * save file are plain properties whose upkeep is left to subclasses.
 */
namespace pellaNo.Serialization
{
	public abstract class gtSerializeWriter
	{	
		private int							numSections;
		private int							maxSections;

		private gtSaveFile					saveFile;

		public int							NumSections		{ get { return numSections; } set { numSections = value; } }
		public int							MaxSections		{ get { return maxSections; } set { maxSections = value; } }

		public gtSaveFile					SaveFile		{ get { return saveFile; } set { saveFile = value; } }


		public abstract BlErrorCode			BeginWrite(int maxSections, int maxStringChars, gtSaveFile saveFile);
		public abstract BlErrorCode			AddSection(gtSerializeSection section);
		public abstract BlErrorCode			FinishSave(string SaveGroup = "");
	};    
}
