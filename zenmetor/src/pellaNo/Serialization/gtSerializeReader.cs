/*
 * Base for reading saved sections back one at a time: Load prepares from a gtSaveFile, NextSection
 * hands out one section per call, and HasSections reports whether more remain.
 */
namespace pellaNo.Serialization
{
	public abstract class gtSerializeReader
	{
		private int							numSections;
		private int							currSection;
		private int							dataLoc;
		private int							loadNameHash;

		public int							NumSections { get { return numSections; } set { numSections = value; } }
		public int							CurrSection { get { return currSection; } set { currSection = value; } }
		public int							DataLoc		{ get { return dataLoc; } set { dataLoc = value; } }
		public int							LoadNameHash { get { return loadNameHash; } set { loadNameHash = value; } }

		/// <summary>
		/// Compares the two counters, e.g. with NumSections 3, CurrSection 0 to 2 gives true and 3
		/// gives false; with zero sections it is false at once.
		/// </summary>
		public virtual bool					HasSections() { return currSection < numSections; }

		public abstract BlErrorCode			Load(gtSaveFile saveFile, string saveGroup = "");
		public abstract BlErrorCode			NextSection(out gtSerializeSection section);
		public abstract void				Destroy();
	};
}
