/*
 * A contact list row that swaps its selected and unselected visuals, fills its texts and shows a
 * relationship meter. The meter's fill is the progress between two level thresholds read from
 * variable-table lists. A click raises a touch event unless the pointer was dragging. When
 * contactListNumber is set, Update asks the contact manager every frame how many seconds remain
 * until that contact is available, and toggles the unavailable overlay to match.
 */
using UnityEngine;
using UnityEngine.UI;
using pellaNo;
using pellaNo.UI;
using UnityEngine.EventSystems;

/// <summary>
/// STAR HUD CONTACT LIST ENTRY
/// ------------------------------------------------------------------------------
/// This handles the STAR HUD CONTACTS list entry. Each of the entries is a gameobject
/// in the list and contains the necessary information about that entry
/// </summary>
public class StarHudContactsListEntry : gtUIObject, IPointerClickHandler
{
	public Image selectedBackground; 
	public Image unselectedBackground;
	public Image selectedInfoBar;
	public Image unselectedInfoBar;
	public Image center;

	public gtUIText nameText;
	public gtUIText professionText;
	public gtUIText fansText;
	public gtUIText styleText;

	public GameObject professionalIcon;
	public GameObject romanticIcon;

	public GameObject relationshipMeter;
	public GameObject relationshipMeterBG;
	public GameObject maximumMeter;

	public GameObject upperRightIcons;
	public GameObject unavailableImage;

	public Text relationshipText;
	public Text addContactSlotPriceText;

	/// <summary>
	///  position in the list
	/// </summary>
	public int entryNumber;
	/// <summary>
	/// -1 means the row is not tied to a contact slot, so Update skips the availability check.
	/// </summary>
	public int contactListNumber = -1;
	public int npcIndex = -1;
	public int unavailableSeconds;
	private float baseValue;

	/// <summary>
	/// function that handles what happens when a person on the contact list is selected.
	/// Shows the selected background and info bar and hides the unselected ones.
	/// </summary>
	public void SetSelected()
	{
		// Each image is checked before use, so a row missing any of the four images still selects
		// without throwing.
		if(selectedBackground != null && selectedBackground.gameObject != null)
		{
			selectedBackground.gameObject.SetActive( true );
		}
		if(unselectedBackground != null && unselectedBackground.gameObject != null)
		{
			unselectedBackground.gameObject.SetActive( false );
		}
		if(selectedInfoBar != null && selectedInfoBar.gameObject != null)
		{
			selectedInfoBar.gameObject.SetActive( true );
		}
		if(unselectedInfoBar != null && unselectedInfoBar.gameObject != null)
		{
			unselectedInfoBar.gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// opposite function of Setselected
	/// </summary>
	public void SetUnselected()
	{
		selectedBackground.gameObject.SetActive( false );
		unselectedBackground.gameObject.SetActive( true );
		selectedInfoBar.gameObject.SetActive( false );
		unselectedInfoBar.gameObject.SetActive( true );
	}

	/// <summary>
	/// sets the name
	/// </summary>
	public void SetName(string newNameText)
	{
		nameText.text.text = newNameText;
	}

	/// <summary>
	/// sets the profession
	/// </summary>
	public void SetProfession(string newProfessionText)
	{
		professionText.text.text = newProfessionText;
	}

	/// <summary>
	/// sets fans
	/// </summary>
	public void SetFans(string newFansText) 
	{
		fansText.text.text = newFansText;
	}

	public void SetStyle(int style)
	{
		styleText.text.text = StarUtilities.FormatNumber(style, false);
	}

	public void SetUpperRightIcon(int index)
	{
		// Shows only the child at the given index. An index outside the child range, such as -1,
		// hides every icon.
		for (int i = 0; i < upperRightIcons.transform.childCount; i++)
		{
			if (index == i)
			{
				upperRightIcons.transform.GetChild(i).gameObject.SetActive(true);
			}
			else
			{
				upperRightIcons.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	public void SetRelationshipValue(StarContactManager.ContactDefinition contact)
	{
		RectTransform iconRectTransform = relationshipMeter.GetComponent<RectTransform>();
		Image bgImage = relationshipMeterBG.GetComponent<Image>();
		Image iconImage = relationshipMeter.GetComponent<Image>();

		int relationshipValue = contact.relationshipValue;
		// The number of entries in the level list. The last index of that list counts as the
		// maximum level.
		int maxRelationshipSize = gtVariableTable.ListManager.GetListSize(gtHelpers.Hash("relationships:level"));
		string cachedString = string.Empty;
		// Any contact type other than professional or romantic leaves the list name empty.
		if(contact.type == StarContactManager.ContactDefinition.ContactType.Professional)
		{
			cachedString = "relationships:professional";
		}
		else if(contact.type == StarContactManager.ContactDefinition.ContactType.Romantic)
		{
			cachedString = "relationships:romantic";
		}

		int currentLevel = contact.GetRelationshipLevelIndex();
		int nextLevel = 0;
		int currentLevelValue = 0;
		// At the maximum level, value 1 over range 0..1 gives a fill of exactly 1, so the bar is
		// shown full.
		if(currentLevel >= maxRelationshipSize-1)
		{
			nextLevel = 1;
			relationshipValue = 1; 
			currentLevelValue = 0;
		}
		else
		{
			// The current level's threshold is read at index currentLevel-1 and the next one at
			// currentLevel. For example, with 10 and 25 at those indices and a value of 16, the
			// fill is (16-10)/(25-10) = 0.4.
			nextLevel = int.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(cachedString), (currentLevel)));
			currentLevelValue = int.Parse(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(cachedString), (currentLevel-1)));
		}
		iconRectTransform.GetComponent<Image>().fillAmount = (float)(relationshipValue - currentLevelValue) / (float)(nextLevel - currentLevelValue);

		// Professional contacts get green colours. Every other type gets red.
		iconImage.color = contact.type == StarContactManager.ContactDefinition.ContactType.Professional ? new Color(67f/255f, 192f/255f, 67f/255f) : new Color(205f/255f, 70f/255f, 60f/255f);
		bgImage.color = contact.type == StarContactManager.ContactDefinition.ContactType.Professional ? new Color(33f/255f, 69f/255f, 33f/255f) : new Color(102f/255f, 35f/255f, 30f/255f);

		if(currentLevel >= maxRelationshipSize-1)
		{
			maximumMeter.SetActive(true);
		}

		if(contact.type == StarContactManager.ContactDefinition.ContactType.Professional)
		{
			professionalIcon.SetActive(true);
			romanticIcon.SetActive(false);
		}
		else
		{
			professionalIcon.SetActive(false);
			romanticIcon.SetActive(true);
		}

		// Shows the level index as it is, and replaces it with "MAX!" at the top level.
		relationshipText.text = "Level " + currentLevel;
		if (currentLevel >= maxRelationshipSize-1)
			relationshipText.text = "MAX!";
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Clicks that end a drag are ignored, so scrolling the list does not raise a click.
		if (!eventData.dragging)
		{
			gtTouchEvent evt = new gtTouchEvent( ETouchEvent_Type.Click, Vector3.zero, this.gameObject );
			Raise( evt );
		}
	}

	protected override void Init()
	{
		base.Init();

		if (nameText)
		{
			// The text components are started here so their inner Text is ready before the Set
			// methods write to it.
			nameText.Start();
		}

		if (professionText)
		{
			professionText.Start();
		}

		if (fansText)
		{
			fansText.Start();
		}

		if (styleText)
		{
			styleText.Start();
		}

		if (relationshipMeter)
		{
			// Stores the meter's starting width.
			baseValue = relationshipMeter.GetComponent<RectTransform>().sizeDelta.x;
		}
	}

	protected virtual void Update()
	{
		if (contactListNumber != -1)
		{
			StarContactManager contactManager = StarGameManager.Instance.GetComponent<StarContactManager>();
			// Asked again every frame, so the overlay clears as soon as the remaining time reaches
			// zero.
			unavailableSeconds = contactManager.TimeUntilContactIsAvailable(contactListNumber);

			if (unavailableImage == null)
			{
				// Without an overlay, only the stored seconds are updated.
				return;
			}

			if (unavailableSeconds > 0)
			{
				unavailableImage.SetActive(true);
			}
			else
			{
				unavailableImage.SetActive(false);
			}
		}
	}
}
