/*
 * One row in the chat list, showing a message with sender name, guild, fan count, album button and
 * relative time. The Setters fill in the row, and Update rewrites the time label every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using pellaNo;

public class StarMPChatListEntry : MonoBehaviour 
{
	public Button albumButton;
	public Button profileButton;
	public Image guildIcon;
	public Image fansIcon;
	public Text message;
	public Text userName;
	public Text fans;
	public Text fansBase;
	public Text timeStamp;
	private DateTime time;
	public Text guild;

	public Color selfBGColor;
	public Color selfTextColor;
	public Color otherBGColor;
	public Color otherTextColor;

	public Image background;
	public string albumID;
	public string zenmetorID;
	/// <summary>
	/// Stays at -1 until SetEntryNumber is called.
	/// </summary>
	private int entryNumber = -1;

	public int GetEntryNumber()
	{
		return entryNumber;
	}

	public void SetEntryNumber(int newNumber)
	{
		entryNumber = newNumber;
	}

	public void SetFans(int newFans)
	{
		fans.text = StarUtilities.FormatNumber(newFans, false);
	}

	public void SetGuild(string newGuild)
	{
		// "No Guild" is treated as a marker value and shown as the localized "no" label.
		if (newGuild == "No Guild")
		{
			guild.text = gtVariableTable.GetString("general_no_label");
		}
		else
		{	
			guild.text = newGuild;
		}
	}

	public void SetMessage(string newMessage)
	{
		message.text = newMessage;
		
		// The background height becomes the text's preferred height plus 110. For example, a
		// preferred height of 40 gives 150. This replaces the height, so call it before
		// SetAlbumID, which adds to it.
		background.rectTransform.sizeDelta = new Vector2(background.rectTransform.sizeDelta.x, message.preferredHeight + 30 + 80);
	}

	public void SetName(string newName)
	{
		userName.text = newName;
	}

	/// <summary>
	/// Only the guild, fan texts, their icons and the background change color. The message and user
	/// name keep their colors.
	/// </summary>
	public void SetColor(bool isPlayerMessage)
	{
		if (isPlayerMessage)
		{
			guild.color = selfTextColor;
			guildIcon.color = selfTextColor;
			fans.color = selfTextColor;
			fansBase.color = selfTextColor;
			fansIcon.color = selfTextColor;
			background.color = selfBGColor;
		}
		else
		{
			guild.color = otherTextColor;
			guildIcon.color = otherTextColor;
			fans.color = otherTextColor;
			fansBase.color = otherTextColor;
			fansIcon.color = otherTextColor;
			background.color = otherBGColor;
		}
	}

	public void ShowProfileButton(bool showProfileButton)
	{
		profileButton.gameObject.SetActive(showProfileButton);
	}

	public void SetTimeStamp(DateTime newTimeStamp)
	{
		time = newTimeStamp;
	}

	public void SetZenmetorID(string newZenmetorID)
	{
		zenmetorID = newZenmetorID;
	}

	public void SetAlbumID(string newAlbumID)
	{
		albumID = newAlbumID;
		if (albumID == "No Album")
		{
			albumButton.gameObject.SetActive(false);
		}
		else
		{
			albumButton.gameObject.SetActive(true);
			// Adds 50 to the current height each time it runs, so calling it twice with a real
			// album ID grows the row twice.
			background.rectTransform.sizeDelta = new Vector2(background.rectTransform.sizeDelta.x, background.rectTransform.sizeDelta.y + 50);
		}
	}

	public void ParseHeader(string header)
	{
	}

	void Start()
	{}

	/// <summary>
	/// Shows only the largest whole unit that is nonzero. For example, 1 hour 30 minutes ago shows
	/// "1h ago", and 45 seconds ago shows "Just now". A timestamp in the future gives negative
	/// parts and also shows "Just now".
	/// </summary>
	void Update()
	{
		TimeSpan ts = DateTime.Now - time;

		if (ts.Days > 0)
		{
			timeStamp.text = ts.Days + "d ago";
		}
		else if (ts.Hours > 0)
		{
			timeStamp.text = ts.Hours + "h ago";
		}
		else if (ts.Minutes > 0)
		{
			timeStamp.text = ts.Minutes + "m ago";
		}
		else
		{
			timeStamp.text = "Just now";
		}
	}
}
