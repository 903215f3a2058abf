/*
 * Runs the player name entry box. It opens when the player info asks for it, checks the typed
 * first and last names, and on success stores them in the global variable table and the player
 * info. Update polls the request flag, ShowNameEntry opens the holder and marks the camera as a
 * HUD camera, and OnDoneButtonClicked validates the names and closes the box. A static handler
 * lets a quest event open the box by scene path.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using pellaNo.Manager;
using pellaNo.Objects;
using UnityEngine.UI;

public class StarNameEntry : MonoBehaviour
{
	public GameObject holder;
	public InputField firstNameInput;
	public InputField lastNameInput;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Polling reopens the box whenever the flag is set and the holder is hidden, so the flag
		// must be cleared to keep it closed.
		if (!holder.activeSelf && StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.m_showNameEntryDialog)
        {
			ShowNameEntry();
        }
	}

	public void ShowNameEntry()
	{
		StarPlayerInfo.Instance.m_showNameEntryDialog = true;
		holder.SetActive(true);
		Camera.main.GetComponent<pellaNo.Objects.SceneCamera>().isHudCamera = true;
	}

	public void OnDoneButtonClicked()
	{
		// A field still holding its placeholder text, filled from its string tag, counts as empty.
		if (firstNameInput.text == pellaNo.gtVariableTable.FillInString(firstNameInput.GetComponent<StarStringManagerText>().m_StringTag) || firstNameInput.text == string.Empty ||
		    lastNameInput.text == pellaNo.gtVariableTable.FillInString(lastNameInput.GetComponent<StarStringManagerText>().m_StringTag) || lastNameInput.text == string.Empty)
		{
			// The warning is skipped if another dialog is already showing, but the names are still
			// rejected.
			if (!StarDialogManager.Instance.isDialogOpened())
			{
				StarDialogManager.Instance.SetupDialog( string.Empty , pellaNo.gtVariableTable.GetString("missing_name"), pellaNo.gtVariableTable.GetString("general_okay"), null, null, null);
				StarDialogManager.Instance.Show();
			}
			return;
		}

		if (IsBlockedName(firstNameInput.text, lastNameInput.text))
		{
			if (!StarDialogManager.Instance.isDialogOpened())
			{
				StarDialogManager.Instance.SetupDialog( string.Empty, pellaNo.gtVariableTable.GetString("general_no_spears"), pellaNo.gtVariableTable.GetString("general_okay"), null, null, null);
				StarDialogManager.Instance.Show();
			}
			return;
		}

		pellaNo.gtVariableTable.SetString(gtHelpers.Hash("avatar_first_name"), firstNameInput.text);
		pellaNo.gtVariableTable.SetString(gtHelpers.Hash("avatar_last_name"), lastNameInput.text);
		pellaNo.gtVariableTable.SetString(gtHelpers.Hash("avatar_name"), firstNameInput.text + " " + lastNameInput.text);
		pellaNo.gtVariableTable.SetValue(gtHelpers.Hash("changed_name"), 1);

		StarPlayerInfo.Instance.SetName(firstNameInput.text, lastNameInput.text);
		Camera.main.GetComponent<pellaNo.Objects.SceneCamera>().isHudCamera = false;
		holder.SetActive(false);
		// Clearing the flag after hiding the holder stops Update from reopening the box on the
		// next frame.
		StarPlayerInfo.Instance.m_showNameEntryDialog = false;
		gtSingleton<StarChatUIManager>.Instance.RefreshChatWindows();
    }
	

	public bool IsBlockedName(string firstName, string lastName)
	{
		// The text filter check comes first; the lists below only add exact first/last pairs.
		if( StarTextFilter.containsFilterText(firstName) || StarTextFilter.containsFilterText(lastName) )
		{
			return true;
		}

		pellaNo.Manager.SList first_name_list = pellaNo.gtVariableTable.ListManager.GetList( gtHelpers.Hash("blocked_names:first_name") );
		pellaNo.Manager.SList last_name_list = pellaNo.gtVariableTable.ListManager.GetList( gtHelpers.Hash("blocked_names:last_name") );
		// Missing lists, or lists of different lengths, leave only the filter check in force.
		if( first_name_list == null || last_name_list == null )
		{
			return false;
		}

		if( first_name_list.numItems != last_name_list.numItems )
		{
			
			return false;
		}

		// The lists are paired by index and compared ignoring case; with first names "a","b" and
		// last names "x","y", "A X" is blocked but "A Y" is not.
		for( int i = 0; i < first_name_list.numItems; i++ )
		{
			if( firstName.ToLower() == first_name_list[i].ToLower() && lastName.ToLower() == last_name_list[i].ToLower() )
			{
				return true;
			}
		}

		return false;
	}

      public static void enterName(pellaNo.Manager.QuestEventData eventData)
    {
     	// Expects the box at this exact path in the scene hierarchy.
     	GameObject nameEntryBox = GameObject.Find("/SceneHudCanvas/NameEntryBox");
        nameEntryBox.GetComponent<StarNameEntry>().ShowNameEntry();
    }
}
