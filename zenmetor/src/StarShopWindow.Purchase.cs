/*
 * Records one chosen item, keyed by slot in the window's purchases or clothingChanges tables. The
 * entry constructor copies the list entry's data and builds a new Customization from it. The
 * second constructor sets only the slot and customization, which leaves currencyType and price at
 * zero and entry null.
 */
using UnityEngine;

public partial class StarShopWindow
{
	public class Purchase
	{
		public StarClothingListEntry entry;
		public string customizationName;
		public string slotName;
		public int currencyType;
		public int price;
		public int stylePoints;
		public StarPlayerInfo.Customization customization = new StarPlayerInfo.Customization();

		public Purchase(StarClothingListEntry rhs)
		{
			entry = rhs;
			customizationName = rhs.customizationName;
			slotName = rhs.slotName;
			currencyType = rhs.currencyType;
			price = int.Parse(rhs.price.text);
			stylePoints = rhs.stylePoints;
			customization = new StarPlayerInfo.Customization();
			customization.slotName = rhs.slotName;
			customization.SetColor(rhs.color);
			customization.customizationIndex = rhs.customizationIndex;
		}
		
		public Purchase(string newSlotName, StarPlayerInfo.Customization newCustomization)
		{
			slotName = newSlotName;
			customization = newCustomization;
		}
	}
}
