/*
 * A currency gift sent by the server. On success it grants CurrencyAmount of CurrencyName before
 * the base removes the message. The body and the icon are built from the same two values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WebMsgCurrencyGift : WebInboxMessage
{
	public WebMsgCurrencyGift( AppProtos.AckEntry.NotificationType p_msgType, string messageID, string messageBodyLocTag, List<string> messageBodyParams, string titleLocTag, string currencyName, int currencyAmount, long dateCreated) : base( p_msgType, messageID, messageBodyLocTag, messageBodyParams, titleLocTag, dateCreated )
	{
		CurrencyName = currencyName;
		CurrencyAmount = currencyAmount;
	}

	protected override void AckSuccess ( RestAck restAck )
	{
		// The reward is given before the base removes the message and calls the callback.
		StarPlayerInfo.Instance.Reward(this.CurrencyName, this.CurrencyAmount);
		
		base.AckSuccess ( restAck );
	}

	public string CurrencyName
	{
		get;
		private set;
	}
	
	public int CurrencyAmount
	{
		get;
		private set;
	}
	
	public override string LocalizedBody
	{
		get
		{
			string localizedString = base.LocalizedBody;
			if( !string.IsNullOrEmpty( localizedString ) )
			{
				// Example: an amount of 50 gives "50 " followed by the resolved text for the
				// currency name, which replaces %amount_and_currency%.
				string amountAndCurrencyString = string.Format( "{0} {1}", CurrencyAmount.ToString(), pellaNo.gtVariableTable.GetStringWithFailedLoc( CurrencyName ) );
			
				localizedString = localizedString.Replace( "%amount_and_currency%", amountAndCurrencyString );
			}
			return localizedString;
		}
	}
	
	public override void InstantiateIcon( Action<GameObject> callback )
	{
		// The icon prefab is "Currency_" plus the currency name, not the message type.
		string iconPrefabName = "Currency_" + CurrencyName;
		StarGameManager.Instance.StartCoroutine( InstantiateIcon( iconPrefabName, callback ) );
	}
}
