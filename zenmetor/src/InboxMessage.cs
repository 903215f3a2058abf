/*
 * Holds the state every inbox message shares and the acknowledge flow subclasses build on.
 * AckMessage stores a callback, a subclass decides when AckSuccess or AckFailure runs, and success
 * removes the message from the user inbox before calling that callback. Title and body come from
 * localization tags, with optional string.Format parameters. Icons load from an asset bundle in a
 * coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public abstract class InboxMessage
{
	public string msgID = string.Empty;

	/// <summary>
	/// May be null, because the constructor stores whatever list it is given; LocalizedBody checks
	/// for that.
	/// </summary>
	protected List<string> messageBodyParams = new List<string>();
	
	public string titleLocTag = string.Empty;
	protected string messageBodyLocTag = string.Empty;
	public string senderID = string.Empty;
	protected System.Action AckResponseSuccessCallback;
	
	/// <summary>
	/// Created on the first AddExtraParam, so it stays null for messages that have no extra
	/// parameters.
	/// </summary>
	protected Dictionary<string, object> extraParams = null;
	
	public InboxMessage( string messageID, string messageBodyLocTag, List<string> messageBodyParams, string titleLocTag, long dateCreated )
	{
		this.msgID = messageID;
		this.messageBodyLocTag = messageBodyLocTag;
		this.titleLocTag = titleLocTag;
		DateCreated = dateCreated;
		
		this.messageBodyParams = messageBodyParams;
	}
	
	public void AddExtraParam( string key, object value )
	{
		// Empty keys and null values are ignored, so a null from GetExtraParam always means the
		// key is absent. A repeated key overwrites the earlier value.
		if ( string.IsNullOrEmpty( key ) || value == null )
		{
			return;
		}
		
		if ( extraParams == null )
		{
			extraParams = new Dictionary<string, object>();
		}
		
		extraParams[key] = value;
	}
	
	public object GetExtraParam( string key )
	{
		if ( string.IsNullOrEmpty( key ) || extraParams == null  )
		{
			return null;
		}
		object value;
		// A missing key leaves value null, and that null is returned.
		extraParams.TryGetValue( key, out value );
		return value;
	}
	
	public abstract string LocalizedButtonText( int index );
	
	public abstract void InstantiateIcon( System.Action<GameObject> callback );
	
	public virtual void AckMessage( AppProtos.AckEntry.AckType ackType, System.Action ackResponseSuccessCallback )
	{
		// Only stores the callback. Overrides send the acknowledgement and must call this first so
		// AckSuccess can find the callback.
		AckResponseSuccessCallback = ackResponseSuccessCallback;
	}
	
	protected virtual void AckSuccess ( RestAck restAck )
	{
		// Removal happens before the callback runs, so the callback sees the inbox without this
		// message.
		NetworkManager.Instance.userInfo.userInbox.Remove( this );
		if( AckResponseSuccessCallback != null )
		{
			AckResponseSuccessCallback();
		}
	}
	
	/// <summary>
	/// On failure the message stays in the inbox, and a dialog shows the error text if a dialog
	/// manager exists.
	/// </summary>
	protected virtual void AckFailure ( AppProtos.Error error )
	{
		string errorMessage = string.Empty;
		if( error != null )
		{
			errorMessage = error.message.ToString();
		}
		
		if( StarDialogManager.Instance != null )
		{
			StarDialogManager.Instance.SetupDialog( string.Empty,
			                                       "Ack Fail \n" + errorMessage,
			                                       "Okay",
			                                       delegate( object x )
			{
				StarDialogManager.Instance.Hide();
			} ,
			                                       null, null, -1, -1f);
			StarDialogManager.Instance.Show();
		}
	}
	
	public virtual string LocalizedTitle
	{
		get
		{
			if (!string.IsNullOrEmpty(titleLocTag))
			{
				return pellaNo.gtVariableTable.GetStringWithFailedLoc(titleLocTag);
			}
			else
			{
				return string.Empty;
			}
		}
	}
	
	public virtual string LocalizedBody
	{
		get
		{
			if (!string.IsNullOrEmpty(messageBodyLocTag))
			{
				string localizedString = pellaNo.gtVariableTable.GetStringWithFailedLoc(messageBodyLocTag);
				if (messageBodyParams != null && messageBodyParams.Count > 0)
				{
					// Parameters fill {0}, {1} and so on in list order. For example "{0} sent {1}"
					// with ["A", "B"] gives "A sent B".
					localizedString = string.Format(localizedString, messageBodyParams.ToArray());
				}
				return localizedString;
			}
			else
			{
				return "Error: No Body Loc Tag Provided.";
			}
		}
	}

	public long DateCreated
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Each path calls callback exactly once: with a new instance when the prefab is found,
	/// otherwise with null. A null callback ends the coroutine before any bundle work.
	/// </summary>
	protected IEnumerator InstantiateIcon( string iconPrefabName, System.Action<GameObject> callback )
	{
		if( callback == null )
		{
			yield break;
		}
		
		string iconFolderPath = "InboxMessageIcons/";
		string inboxMessageIconBundleName = "inboxmessageicons";
		
		bool assetBundleExists = StarAssetBundleManager.Instance.DoesAssetBundleExist( inboxMessageIconBundleName );
		if( assetBundleExists == true )
		{
			yield return StarGameManager.Instance.StartCoroutine( StarAssetBundleManager.Instance.LoadAssetBundle( inboxMessageIconBundleName, false ) );
			
			bool assetBundleLoaded = StarAssetBundleManager.Instance.IsAssetBundleLoaded( inboxMessageIconBundleName );
			if( assetBundleLoaded == true )
			{
				// get the prefab from the bundle
				GameObject iconPrefab = StarAssetBundleManager.Instance.LoadAssetFile<GameObject>( inboxMessageIconBundleName, iconPrefabName );
				if( iconPrefab != null )
				{
					GameObject iconInstance = GameObject.Instantiate( iconPrefab ) as GameObject;
					
					callback( iconInstance );
					
					// The bundle is unloaded after the instance has been handed to the callback;
					// the not-found path below unloads it too.
					StarAssetBundleManager.Instance.unloadAssetBundle(inboxMessageIconBundleName, false);
					
					yield break;
				}
				
				StarAssetBundleManager.Instance.unloadAssetBundle(inboxMessageIconBundleName, false);
			}
		}

		callback( null );
	}
}
