/*
 * A clothing gift sent by the server. When the acknowledgement succeeds, it turns the slot and
 * record key into a customization, grants it, logs analytics and may spawn a style reward; then
 * the base removes the message. FindThumbnailImageName looks up the same record to get its
 * thumbnail.
 */
using UnityEngine;
using System.Collections.Generic;

public class WebMsgClothingGift : WebInboxMessage
{
	private string slotName;
	private string recordKey;
	
	public WebMsgClothingGift( AppProtos.AckEntry.NotificationType p_msgType,
	                          string messageID, 
	                          string message,
	                          List<string> messageBodyKeyValueParams,
	                          string titleLocTag,
	                          string slotName,
	                          string recordKey,
	                          long dateCreated)  : base ( p_msgType, messageID, message, messageBodyKeyValueParams, titleLocTag, dateCreated )
	{
		this.slotName = slotName;
		this.recordKey = recordKey;
	}
	
	protected override void AckSuccess ( RestAck restAck )
	{
		// The gift is granted before the base removes the message and runs the callback.
		AcceptGift();

		base.AckSuccess ( restAck );
	}

	private void AcceptGift()
	{
		string gender = StarPlayerInfo.Instance.m_isBoy ? "boy" : "girl";
		// A record key "name:variant" gives customName "name" and variantName "variant". Without a
		// colon the variant stays empty.
		string[] remappedRecordName = this.recordKey.Split( new char[1]{':'} );

		string customName = remappedRecordName[ 0 ];
		string variantName = string.Empty;
		if( remappedRecordName.Length > 1 )
		{
			variantName = remappedRecordName[ 1 ];
		}

		StarPlayerInfo.Customization giftedCustomizatoin = StarSpineInfo.ConvertCustomizationNameToPlayerInfo( gender, this.slotName, customName, variantName );

		StarPlayerInfo.Instance.GiveCustomization( giftedCustomizatoin );

		StarAnalyticsEvents.ItemSourceEvent( "clothes", "gift", "gift", giftedCustomizatoin.customizationName, 1 );
		
		StarAnalyticsEvents.GiftReceivedEvent( this.slotName, giftedCustomizatoin.customizationName );

		object stylePoints = GetExtraParam( "stylePoints" );
		// Only a boxed int above zero counts; a value of any other numeric type is ignored.
		if( stylePoints != null && stylePoints is int && (int)stylePoints > 0 )
		{
			GameObject cameraBounds = GameObject.Find("CameraBounds");
			if( cameraBounds != null )
			{
				// The reward appears at the CameraBounds anchored position shifted by (125, 300).
				// If that object is missing, no reward is generated.
				pellaNo.Objects.gtStaticComponent<pellaNo.Manager.gtRewardManager>.Instance.GenerateReward(cameraBounds.GetComponent<RectTransform>().anchoredPosition + new Vector2(125f, 300f), "style", (int)stylePoints, -1);
			}
		}
	}

	public string FindThumbnailImageName()
	{
		string gender = StarPlayerInfo.Instance.m_isBoy ? "male" : "female";
		// Uses "male"/"female" where AcceptGift uses "boy"/"girl". The table name is, for example,
		// "female_clothing_" plus slotName, and the lookup matches the whole recordKey in the
		// "name" column.
		string githubTableName = gender + "_clothing_" + slotName;
		ClothingSchema clothingSchema = pellaNo.gtVariableTable.ListManager.GetRecord<ClothingSchema>( githubTableName, "name", recordKey );
		return clothingSchema.thumbnail;
	}
}
