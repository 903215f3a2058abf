/*
 * Render styles; Count is 6, the number of styles before it, counting None.
 */
namespace pellaNo.Objects
{
	public enum ERenderStyle_Type
	{
		None,	
						BlFont,	
								Bl2D,			
									BlSprite,
										ThreePatch,	
												NinePatch,	
														Count,	
	}
}
