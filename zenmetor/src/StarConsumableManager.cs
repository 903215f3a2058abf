/*
 * Drives the consumable window for a project. ShowConsumableWindow picks the consumable type for
 * the project, fills the description, stock and sprites, shows either the use or the buy button,
 * and blocks background input. The use and buy paths write the chosen type into the project's
 * usedConsumable and run a fade effect that closes the window and restores input. currProjectInst
 * and currConsumable carry the choice from showing the window to the button handlers. The bonus
 * constants feed the description texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.Objects;
using pellaNo.GameSystems;

public class StarConsumableManager : pellaNo.Objects.gtStaticComponent<StarConsumableManager>
{
    /// <summary>
    /// The values index descriptionFunctions and consumableSprites. Count is the size of those
    /// arrays, not a real consumable.
    /// </summary>
    public enum ConsumableType
    {
        None,
        Hangout,
        Date,
        Professional,
        Promotional,
		Count,
    }

    public delegate string consumableDescription( SProjectRole role );
    
	/// <summary>
	/// Filled by setupDescCallbacks in OnStart, so GetDescription throws if called before OnStart
	/// has run.
	/// </summary>
	private StarConsumableManager.consumableDescription[] descriptionFunctions;
	
	public GameObject consumableWindowBox;
	public Image titleImage;
	public Text descriptionText;
	public Text costText;
	public Text stockText;
	public Image consumableImage;
	public Button buyButton;
	public Button useButton;
	public Image usedConsumableImage;

	/// <summary>
	/// profDesc scales the fame reward by 1.15. hangoutDesc counts the 0.5 of the hangout bonus
	/// that lies above 1.
	/// </summary>
	public static readonly float kProfessionalBonus = 1.15f;
	public static readonly float kHangoutBonus = 1.5f;
	public static readonly int kConsumableCost = 5;

	private static readonly float kMaxPlayerSales = 40000000f;
	private static readonly float kMaxSalesBonus = 0.5f;
	private static readonly float kMinSalesBonus = 0.03f;

	/// <summary>
	/// Maps the player's base sales onto 0..1 over the range 0 to 40,000,000 (clamped), then lerps
	/// from 0.5 down to 0.03. For example, 0 sales gives 1.5, 20,000,000 gives 1.265, and
	/// 40,000,000 or more gives 1.03.
	/// </summary>
	public static float promoSalesBonus
	{
		get
		{
			float playeSalesCap01 = Mathf.InverseLerp( 0f, kMaxPlayerSales, StarSongSales.GetPlayerBaseSales() );
			return 1f + Mathf.Lerp( kMaxSalesBonus, kMinSalesBonus, playeSalesCap01 );
		}
	}

	/// <summary>
	/// Assign these in the inspector in enum order: element 1 Hangout, 2 Date, 3 Professional, 4
	/// Promotional.
	/// </summary>
	public Sprite[] consumableSprites = new Sprite[ (int)ConsumableType.Count ];

	
	private StarInputBlocker m_inputBlocker;
	private bool isOpened;
	
	/// <summary>
	/// Set by ShowConsumableWindow and read by the use and buy buttons, so the window must be shown
	/// for a project before either button works.
	/// </summary>
	private ProjectInstance currProjectInst;
    private ConsumableType currConsumable;

    public string noneDesc( SProjectRole role )
    {
        return "No bonus";
    }
    
    public string hangoutDesc( SProjectRole role )
    {
        // Example: relationRewardMax 40 gives (1.5 - 1) * 40 = 20, shown as "Up to 20 bonus
        // relationship points!".
        float power = (kHangoutBonus - 1.0f) * role.relationRewardMax;
        return "Up to " + power.ToString("0") + " bonus relationship points!";
    }
    
    public string dateDesc( SProjectRole role )
    {
        return "Guaranteed chance to date-chain!";
    }
    
    public string profDesc( SProjectRole role )
    {
        float currFame = StarPlayerInfo.Instance.m_CurFame;
        // Bonus fans are the fan count with the fame reward scaled by 1.15, minus the count with
        // the plain reward. With fameRewardMax 100 this compares fame + 115 against fame + 100.
        float numFansBefore = StarUtilities.GetNumFans( currFame + role.fameRewardMax );
        float numFansAfter = StarUtilities.GetNumFans( currFame + role.fameRewardMax * kProfessionalBonus );
        float bonusFans = numFansAfter - numFansBefore;
        return "Up to " + bonusFans.ToString("0") + " bonus fans!";
    }
    
    public string promoDesc( SProjectRole role )
    {
		float bonus = promoSalesBonus;
		// Shows only the part above 1, as a percent; for example, 1.5 shows as about +50%.
		return "+" + (bonus-1f).ToString("P0") + " Bonus Song Sales!";
    }

    void setupDescCallbacks()
    {
        descriptionFunctions = new consumableDescription[(int)ConsumableType.Count];
        descriptionFunctions[ (int)ConsumableType.None ] 		= noneDesc;
        descriptionFunctions[ (int)ConsumableType.Hangout ] 	= hangoutDesc;
        descriptionFunctions[ (int)ConsumableType.Date ] 		= dateDesc;
        descriptionFunctions[ (int)ConsumableType.Professional] = profDesc;
        descriptionFunctions[ (int)ConsumableType.Promotional ] = promoDesc;
    }
    
    public string GetDescription( ConsumableType p_consType, SProjectRole p_projRole )
    {
        return descriptionFunctions[ (int)p_consType ]( p_projRole );
    }
	
	protected override void OnStart ()
	{
		GUI.depth = 110;
		
		m_inputBlocker = gameObject.GetComponent<StarInputBlocker>();
		
		// hide any used consumable effects
		usedConsumableImage.gameObject.SetActive( false );
	
		// set other ui images to off by default
		consumableWindowBox.SetActive( false );
		
		// The cost label is set once, from the fixed cost of 5.
		costText.text = kConsumableCost.ToString();
		setupDescCallbacks();
	}
	
	void Show()
	{
		consumableWindowBox.SetActive( true );
		
		// Background input stays blocked while the window is open; Hide or the end of
		// PlayConsumableEffect restores it.
		m_inputBlocker.DisableBackgroundInput();
	}
	
	void Hide()
	{
		consumableWindowBox.SetActive( false );
		
		m_inputBlocker.EnableBackgroundInput();
	}

	public bool isDialogOpened()
	{
		return consumableWindowBox.activeSelf;
	}
	
	public void DismissWindowButton()
	{
		Hide();
	}
	
	// this function is called for free use consumables
	public void UseConsumableButton()
	{
		// The choice is recorded on the project before the effect starts, so it stays set even if
		// the coroutine is stopped.
		currProjectInst.usedConsumable = currConsumable;

		StarPlayerInfo.Instance.UseConsumable( currConsumable );

		StartCoroutine( PlayConsumableEffect() );
	}
	
	// this function is called when buying + using a consumable at the same time
	public void BuyUseConsumableButton()
	{
		// check if user has enough premium currency
		if( StarPlayerInfo.Instance.CheckCost(gtHelpers.Hash("prem"), kConsumableCost, true) )
		{
			//pass in some custom data to the rest call function so we can assign it to the project after purchase
			StarPlayerInfo.Instance.SpendCost(gtHelpers.Hash("prem"), kConsumableCost, onPurchaseCallback, "cosumable", null, false);
		}
	}
	
	/// <summary>
	/// On success it records the consumable and plays the effect as UseConsumableButton does, but
	/// without calling StarPlayerInfo.UseConsumable. A failed purchase leaves the window open.
	/// </summary>
	private void onPurchaseCallback( bool successful, object callbackObject )
	{
		if ( successful )
		{
			currProjectInst.usedConsumable = currConsumable;
			
			StartCoroutine( PlayConsumableEffect() );
		}
	}
	
	public IEnumerator PlayConsumableEffect()
	{
		if ( usedConsumableImage == null )
			yield break;
		
		// play hangout/date/song sale reward sfx
		StarSFXManager.TriggerSFX( sfxTriggerEvent.OnUseConsumable, null );
		
		// close the confirm window
		consumableWindowBox.SetActive( false );
		
		// show consumable effect
		usedConsumableImage.gameObject.SetActive( true );
		
		// setup consumable animation
		Color transparentColor = usedConsumableImage.color;
		transparentColor.a = 0f;
		Color solidColor = transparentColor;
		solidColor.a = 1f;
		usedConsumableImage.color = transparentColor;
		
		// Fades in by 0.05 per frame (about 20 frames), holds for 2 seconds, then fades out at
		// twice that step (about 10 frames).
		float fadeStep = 0.05f;
		for( float t = 0f; t < 1f; t += fadeStep )
		{
			// fades in the image
			usedConsumableImage.color = Color.Lerp( transparentColor, solidColor, t );
			yield return 0;
		}
		// Snaps to full alpha, because the loop stops before t reaches 1.
		usedConsumableImage.color = solidColor;
		
		// wait 2 seconds
		yield return new WaitForSeconds( 2f );
		
		fadeStep *= 2f;
		for( float t = 0f; t < 1f; t += fadeStep )
		{
			// fades out the image
			usedConsumableImage.color = Color.Lerp( solidColor, transparentColor, t );
			yield return 0;
		}
		usedConsumableImage.color = transparentColor;
		
		// scene can finally end
		usedConsumableImage.gameObject.SetActive( false );
		// This is the only place background input comes back after a use or buy, because the
		// window was closed directly rather than through Hide.
		m_inputBlocker.EnableBackgroundInput();
	}
	
	private void AssignConsumableToProject()
	{
		currProjectInst.usedConsumable = currConsumable;
		
		Hide();
	}

	private void SetupConfirmButton( ConsumableType cType )
	{
		// check if user has enough currency to even use this
		bool canUseConsumable = StarPlayerInfo.Instance.NumConsumables(cType) > 0;
	
		// Exactly one of the two buttons shows: use when the stock is above zero, buy otherwise.
		useButton.gameObject.SetActive( canUseConsumable );
		buyButton.gameObject.SetActive( !canUseConsumable );
	}
	
	private void SetupStockText( ConsumableType cType )
	{
		int stockCount = StarPlayerInfo.Instance.NumConsumables(cType);
	
		stockText.text = stockCount.ToString();
		
		if( stockCount == 0 )
		{
			stockText.color = Color.red;
		}
		else
		{
			stockText.color = Color.black;
		}
	}
	
	public void ShowConsumableWindow( ProjectInstance activeProject )
	{
		currProjectInst = activeProject;
        currConsumable = GetConsumableTypeForProject(activeProject);
		
		SetupConfirmButton( currConsumable );

		// Count lies past the end of descriptionFunctions and consumableSprites and would throw.
		// For Count or None, the old texts and sprites stay, while the buttons and the window
		// still update.
		if( currConsumable != ConsumableType.Count && currConsumable != ConsumableType.None )
		{
			// update the description text
			descriptionText.text = GetDescription( currConsumable, activeProject.role );
			
			// update the stock text
			SetupStockText( currConsumable );
			
			// change the image of the consumable	
			consumableImage.sprite = consumableSprites[ (int)currConsumable ];
			usedConsumableImage.sprite = consumableSprites[ (int)currConsumable ];
		}
		
		// show the window
		Show();
	}

    /// <summary>
    /// The date and hangout platforms match by name, ignoring case. Any other project is
    /// Promotional if its name equals the current song's project name (case-sensitive), else
    /// Professional. None and Count are never returned.
    /// </summary>
    public static ConsumableType GetConsumableTypeForProject( ProjectInstance activeProject )
    {
        string cName = activeProject.basicData.platformType;
        if( cName.Equals( "date", StringComparison.CurrentCultureIgnoreCase ) )
        {
			return ConsumableType.Date;
        }
        
        if( cName.Equals( "hangout", StringComparison.CurrentCultureIgnoreCase ) )
        {
            return ConsumableType.Hangout;
        }
        
        StarPlayerInfo.SongInfo currentSong = StarPlayerInfo.Instance.GetCurrentSong();
        if ( currentSong != null && currentSong.GetProjectName().Equals( activeProject.projectDef.name ) )
        {
            return ConsumableType.Promotional;
        }
        
        return ConsumableType.Professional;
    }
}
