/*
 * Holds one shop row that GetItemList reads from parallel variable-table lists. The order field
 * stays -1 when parsing stops before it, so such rows sort first among rows of equal level.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class StarShopWindow
{
	public class ItemDefinition
	{
		public string customizationName;
		public string slotName;
		public string thumbnailPath;
		public int topLeftIcon;
		public int topRightIcon;
		public int currencyType;
		public int price;
		public int levelReq;
		public int stylePoints;
		public bool available;
		public bool mandatory;
		public Color color;
		public string colorName;
		public List<string> exclusions;
		public int order = -1;
	}
}
