public partial class StarShopWindow
{
	/// <summary>
	/// Main values open top tabs and Sub values open sub-tab lists. Color values drive the color
	/// strip, and Start makes Update open tabs[1].
	/// </summary>
	public enum TabType
	{
		None = 0,
		FacesMain,
		TopsMain,
		BottomsMain,
		ShoesMain,
		AccessoriesMain,
		InstrumentsMain,
		FacesSub,
		TopsSub,
		BottomsSub,
		ShoesSub,
		AccessoriesSub,
		InstrumentsSub,
		SkinColor,
		HairColor,
		Hair2Color,
		LipColor,
		EyeColor,
		EyeShadow,
		Nails,
		Start
	};
}
