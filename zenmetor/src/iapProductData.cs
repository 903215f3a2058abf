/*
 * Holds one in-app purchase offer parsed from strings: a sprite name, a cost and a reward as
 * ChatCostItem, two integer fields and a product id. getAssociatedProduct matches productId
 * against the validProducts dictionary of StarIAPValidator.
 */
using System.Collections.Generic;


using Zenmetor.IAP;
using pellaNo;
using pellaNo.Manager;


public class iapProductData
{
	private int percent_bonus_flag;
	private int subscription_reward;

	// Constructors
	public iapProductData(SList stringParams, string product_id)
	{	
		// With anything but exactly five items, the constructor returns before assigning, so every
		// property stays null and both ints stay 0.
		if (stringParams == null || stringParams.numItems != 5) 
		{
			return;
		}
		
		spriteName = stringParams[0];
		cost = new ChatCostItem(stringParams[1]);
		reward = new ChatCostItem(stringParams[2]);
		
		// Non-numeric text such as "abc" or "" makes TryParse fail and write 0, which the fallback
		// then sets again.
		if (int.TryParse(stringParams[3], out percent_bonus_flag) == false)
			percent_bonus_flag = 0;
		
		if (int.TryParse(stringParams[4], out subscription_reward) == false)
			subscription_reward = 0;
	
		productId = product_id;
	}
	
	// an alternate method: pass in the parameter as components instead of this monster being passed above.
	public iapProductData(string sprite_name,string unparsedCost, string unparsedReward, string pctBonus, string subReward, string product_id)
	{
		spriteName = sprite_name;
		cost = new ChatCostItem(unparsedCost);
		reward = new ChatCostItem(unparsedReward);
		
		if (int.TryParse(pctBonus, out percent_bonus_flag) == false)
			percent_bonus_flag = 0;
		
		if (int.TryParse(subReward, out subscription_reward) == false)
			subscription_reward = 0;
	
		productId = product_id;
	}


	public Product getAssociatedProduct()
    {
		Dictionary<string,Product>	validProducts = StarIAPValidator.Instance.validProducts;

		// Returns null when validProducts is null, when productId is null or empty, or when the id
		// is not a key, so callers must check the result.
		if (validProducts == null || productId == null || productId.Length == 0)
			return null;
		Product product;
		return validProducts.TryGetValue(productId, out product) ? product : null;
    }

	public string spriteName { get; private set; }
	public ChatCostItem cost { get; private set; }
	public ChatCostItem reward { get; private set; }
	public int percentBonusFlag { get{return(percent_bonus_flag);}}
	public int subscriptionReward { get{return(subscription_reward);}}
	public string productId { get; private set; }
}
