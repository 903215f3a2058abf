/*
 * Fetches and caches outfit data for other players, identified by zenmetor ids, through two
 * independent REST requests. FindCurrentClothing asks for the worn outfits of a list of ids. On
 * success it replaces ZenmetorIdClothings with the reply's raw entries, and
 * GetClothesFromZenmetorID decodes those entries each time it is called. FindAllClothing asks for
 * one id's owned clothing, decodes it in the response callback and stores it per id in
 * ZenmetorIdALLClothings. Both requests run as coroutines on StarGameManager, so results arrive
 * later, and the two Have checks report whether they have arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;

using AppProtos;
using PlayerSave;
using ProtoBuf.Meta;

using UnityEngine;

using pellaNo;
using pellaNo.Objects;
using pellaNo.Collections;

//--------------------------------------------------------------
//	StarClothingFindCurrentProcess
//--------------------------------------------------------------
public class StarClothingFindCurrentProcess
{
	/// <summary>
	/// Set when a worn-outfit request starts; cleared on success, or on failure only once the error
	/// dialog's button is pressed.
	/// </summary>
	public static bool InProgress = false;
	
	/// <summary>
	/// Raw reply entries from the last successful worn-outfit request; each success replaces the
	/// whole list, so ids asked for only in earlier requests are no longer found.
	/// </summary>
	static List<ZenmetorIdClothing> ZenmetorIdClothings = new List<ZenmetorIdClothing>();
	/// <summary>
	/// Decoded owned clothing per zenmetor id; the inner table is keyed by the hash of each slot
	/// name.
	/// </summary>
	static Dictionary<string, gtHashTable<List<StarPlayerInfo.Customization>>> ZenmetorIdALLClothings = new Dictionary<string, gtHashTable<List<StarPlayerInfo.Customization>>>();
	
	
	public static bool HaveClothes(string zenmetorId)
	{
		if (string.IsNullOrEmpty(zenmetorId)) return false;
		
		if (ZenmetorIdClothings == null || ZenmetorIdClothings.Count <= 0) return false;
		
		// True if any entry from the last worn-outfit reply carries this id.
		return ZenmetorIdClothings.Find(c => {return c.zenmetorId == zenmetorId;}) == null ? false : true;
	}
	public static bool HaveAllClothes(string zenmetorId)
	{
		if (string.IsNullOrEmpty(zenmetorId)) return false;
		if (ZenmetorIdALLClothings == null) return false;
		
		// Returns false while a FindAllClothing request for this id is pending, because that call
		// removes the old entry before sending.
		return ZenmetorIdALLClothings.ContainsKey(zenmetorId);
	}
	
	
	// handle other friend 
	public static gtHashTable<StarPlayerInfo.Customization> GetClothesFromZenmetorID(string zenmetorID)
	{
		if (string.IsNullOrEmpty(zenmetorID)) return null;
		
		if (ZenmetorIdClothings == null || ZenmetorIdClothings.Count <= 0) return null;
		
		// Decodes the first entry with a matching id on every call rather than caching the result;
		// the returned table is keyed by the pair keys from the reply.
		foreach (ZenmetorIdClothing item in ZenmetorIdClothings) 
		{
			if (item.zenmetorId == zenmetorID) 
			{
				MemoryStream testStream = new MemoryStream(item.currentClothing);
				PlayerCurrentClothing aPlayerCurrentClothing = new PlayerCurrentClothing();
				aPlayerCurrentClothing = (PlayerCurrentClothing) StarProtoBufSerialization.PlayerSerializer.Deserialize(testStream, aPlayerCurrentClothing, typeof(PlayerCurrentClothing));
				
				gtHashTable<StarPlayerInfo.Customization> cs = new gtHashTable<StarPlayerInfo.Customization>();
				foreach (IntCustomizationPair pair in aPlayerCurrentClothing.playerCustomizations) 
				{
					cs.Add(pair.key, new StarPlayerInfo.Customization(pair.value));
				}
				
				return cs;
			}
		}
		
		// Null when the id is not in the last reply.
		return null;
	}
	public static gtHashTable<List<StarPlayerInfo.Customization>> GetAllClothesFromZenmetorID(string zenmetorId)
	{
		gtHashTable<List<StarPlayerInfo.Customization>> Ccs;
		ZenmetorIdALLClothings.TryGetValue(zenmetorId, out Ccs);
		// Null when no decoded entry exists for the id.
		return Ccs;
	}
	
	
	static public void FindCurrentClothing(List<string> zenmetorIDs)
	{
		InProgress = true;
		RestFindCurrentClothing restCurrentClothing = new RestFindCurrentClothing(zenmetorIDs, new RestFindCurrentClothing.Success(SuccessFindCurrentClothing),
																						  new RestFindCurrentClothing.Failure(FailureFindCurrentClothing));
		// The reply arrives later through one of the two callbacks passed above.
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCurrentClothing));
	}
	static public void SuccessFindCurrentClothing(RestFindCurrentClothing restFindID)
	{
		InProgress = false;
		// Replaces the cached list rather than merging into it.
		ZenmetorIdClothings = restFindID.PayloadReply.zenmetorIdClothings;
		
		foreach (ZenmetorIdClothing item in ZenmetorIdClothings) 
		{
			if (item == null)
			{
				continue;
			}
			else if (item.currentClothing == null)
			{
				continue;
			}
		}
	}
	static public void FailureFindCurrentClothing(Error error)
	{
		string failureStr = string.Empty;
		if (error != null) {
			failureStr = error.message.ToString();
		}
		
		if (gtStaticComponent<StarDialogManager>.Instance != null) {
			// DialogOkay clears InProgress, so the flag stays set until the player dismisses this
			// message.
			gtStaticComponent<StarDialogManager>.Instance.SetupDialog(string.Empty, "Find outfit Fail \n" + failureStr , "Okay", DialogOkay, null, null, -1, -1);
			gtStaticComponent<StarDialogManager>.Instance.Show();
		}
	}
	static private void DialogOkay(object empty)
	{
		InProgress = false;
		gtStaticComponent<StarDialogManager>.Instance.Hide();
	}
	
	
	static public void FindAllClothing(string zenmetorId, bool isBoy)
	{
		if (string.IsNullOrEmpty(zenmetorId)) return;
		
		// Drops any cached entry up front, so HaveAllClothes reports false until this request
		// succeeds; the entry stays absent if the request fails or the reply holds no list.
		ZenmetorIdALLClothings.Remove(zenmetorId);
		
		FindClothingInfoRequest request = new FindClothingInfoRequest();
		request.zenmetorIds.Add(zenmetorId);
		
		GenericRestCall<FindClothingInfoRequest, FindClothingInfoResponse> restCall = new 
			GenericRestCall<FindClothingInfoRequest, FindClothingInfoResponse>(request, "/api/findcltinfo",
				(response, success, error) => {
					if (success && response != null && (error == null || error.message == Error.ErrorMessage.None)) 
					{
						if (response.zenmetorIdClothings != null) 
						{
							// Clothing from every entry in the reply is gathered into this one
							// table, stored under the requested id.
							gtHashTable<List<StarPlayerInfo.Customization>> cts = new gtHashTable<List<StarPlayerInfo.Customization>>();
							foreach (ZenmetorIdClothing item in response.zenmetorIdClothings) 
							{
								PlayerClothingData playerClothingData = new PlayerClothingData();
								
								byte[] data = item.currentClothing;
								// Each entry's bytes hold a SaveGroup; only sections whose typeId
								// equals the hash of "PCID" are decoded, and each matching section
								// is read into the same playerClothingData object.
								SaveGroup saveGroup = (SaveGroup)StarProtoBufSerialization.LoadDataArray(ref data, typeof(SaveGroup));
								for (int i=0; i<saveGroup.sections.Count; ++i)
								{
									if (saveGroup.sections[i].typeId == gtHelpers.Hash("PCID"))
									{
										MemoryStream testStream = new MemoryStream(saveGroup.sections[i].componentData);
										StarProtoBufSerialization.PlayerSerializer.Deserialize(testStream, playerClothingData, typeof(PlayerClothingData));
									}
								}
								
								foreach (IntListCustomizationPair pair in playerClothingData.ownedCustomizations) 
								{
									List<StarPlayerInfo.Customization> cs = new List<StarPlayerInfo.Customization>();
									
									foreach (Customization item1 in pair.value) 
									{
										StarPlayerInfo.Customization c = new StarPlayerInfo.Customization(item1);
										if (string.IsNullOrEmpty(c.customizationName)) {
											// Fills a missing name from the slot, index and
											// colour, using the isBoy argument to choose the boy
											// or girl set.
											c.customizationName = StarSpineInfo.ConvertCustomizationIndexToName(isBoy ? "boy" : "girl", 
													   											   				  c.slotName, 
													   											   				  c.customizationIndex,
													   											   				  c.GetColor());
										}
										if (string.IsNullOrEmpty(c.colorName)) {
											c.colorName = ColorUtil.ConvertColorToColorName(c.GetColor());
										}
										cs.Add(c);
									}
									
									// Empty lists are skipped; a later list whose first item has
									// the same slot name overwrites an earlier one.
									if (cs.Count > 0)
									cts[gtHelpers.Hash(cs[0].slotName)] = cs;
								}
							}
							
							ZenmetorIdALLClothings[zenmetorId] = cts;
						}
					} 
					else 
					{
						// fail 
						string failureStr = "Unknown Error 1";
						if (!success && error != null) 
						{
							failureStr = error.message.ToString();
						}
					}
				});
		
		StarGameManager.Instance.StartCoroutine(NetworkManager.Instance.RestCall(restCall));
	}
}
