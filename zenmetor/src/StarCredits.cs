/*
 * Builds a looping credits roll from Unity UI Text templates. Start picks spacing and font sizes
 * by screen resolution, then LoadEntries reads paired name and job lists into entries. Build
 * clones the templates under ScrollParent at steadily lower Y positions and appends music legal
 * blocks from a text resource. Start then places ScrollParent just below the credits box. Update
 * moves ScrollParent upward each frame and snaps it back to its start once the content bottom
 * passes the box top; music blocks are re-stacked two frames after Build using their rect heights
 * at that point.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class StarCredits : MonoBehaviour 
{
	/// <summary>
	/// An entry either has a heading set, making it a group header, or has job and name set; Build
	/// tells them apart only by whether heading is empty.
	/// </summary>
	private class Entry
	{
		public string heading;
		public string job;
		public string name;
	}

	public GameObject CreditsGroup;
	public GameObject ScrollParent;
	public Text HeadingText;
	public Text JobText;
	public Text NameText;
	public Text MusicLegalHeader;
	public Text MusicLegalText;

	public float ScrollSpeed = 10.0f;
	public float HeadingToNameYSpace = 56.0f;
	public float SpaceBetweenNames = 32.0f;
	public float SpaceToNextHeading = 67.0f;

	float creditsRectTopY;
	float creditsYBottomOffset;
	Vector3 scrollParentStartLocalPos;

	List<Text> musicLegalTextPairs = new List<Text>();

	/// <summary>
	/// Frame countdown: Build sets it to 2 and Update decrements it, so RepositionMusicCredits runs
	/// on the second Update after Build.
	/// </summary>
	int doMusicCreditsRepositioning = 0;

	List<Entry> entries = new List <Entry>();

	void Start ()
	{
		// These replace whatever the inspector set; the larger set below applies on screens of at
		// least 1920x1080 in either orientation.
		HeadingToNameYSpace = 80.0f;
		SpaceBetweenNames = 60.0f;
		SpaceToNextHeading = 130.0f;

		((Graphic)JobText).rectTransform.anchoredPosition = new Vector2(-250, ((Graphic)JobText).rectTransform.anchoredPosition.y);
		((Text)((Component)JobText).GetComponent(typeof(Text))).fontSize = 36;

		((Graphic)NameText).rectTransform.anchoredPosition = new Vector2(250, ((Graphic)NameText).rectTransform.anchoredPosition.y);
		((Text)((Component)NameText).GetComponent(typeof(Text))).fontSize = 38;

		if((Screen.width >= 1920 && Screen.height >= 1080) || (Screen.width >= 1080 && Screen.height >= 1920)) {
			HeadingToNameYSpace = 110.0f;
			SpaceBetweenNames = 90.0f;
			SpaceToNextHeading = 160.0f;


			((Text)((Component)HeadingText).GetComponent(typeof(Text))).fontSize = 48;
			((Text)((Component)JobText).GetComponent(typeof(Text))).fontSize = 44;
			((Text)((Component)NameText).GetComponent(typeof(Text))).fontSize = 46;
		}

		// LoadEntries must run first, because Build consumes entries and then discards the list.
		LoadEntries ();
		Build ();

		if(ScrollParent != null && CreditsGroup != null)
		{
			RectTransform rectTransform = CreditsGroup.GetComponent<RectTransform> ();

			Vector3[] corners = new Vector3[4];
			rectTransform.GetWorldCorners (corners);
			float creditsRectBottomY = corners[0].y;

			Vector3 scrollParentPos = ScrollParent.transform.position;
			// GetWorldCorners gives bottom-left first and top-left second, so the roll starts one
			// heading gap below the bottom of the credits box.
			scrollParentPos.y = corners[0].y;
			scrollParentPos.y -= SpaceToNextHeading;

			ScrollParent.transform.position = scrollParentPos;
			scrollParentStartLocalPos = ScrollParent.transform.localPosition;

			creditsRectTopY = corners[1].y;
		}
	}

	void Update () 
	{
		if(doMusicCreditsRepositioning > 0)
		{
			if(--doMusicCreditsRepositioning == 0)
			{
				RepositionMusicCredits();
			}
		}

		// Multiplying by deltaTime makes ScrollSpeed a rate in local units per second, independent
		// of frame rate.
		ScrollParent.transform.localPosition += (Vector3)(Vector3.up * ScrollSpeed * Time.deltaTime);


		Vector3[] corners = new Vector3[4];
		CreditsGroup.GetComponent<RectTransform> ().GetLocalCorners (corners);

		// If bottom of text is higher than the TOP of the credits box then reset the ScrollParent
		if(ScrollParent.transform.localPosition.y + creditsYBottomOffset > corners[1].y + 60)
		{
			// Restores the start position captured in Start; the extra 60 lets the last line clear
			// the box top slightly before the loop restarts.
			ScrollParent.transform.localPosition = scrollParentStartLocalPos;
		}
	}

	void LoadEntries()
	{
		pellaNo.Manager. SList nameList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash ("credits:name"));
		pellaNo.Manager. SList jobList = pellaNo.gtVariableTable.ListManager.GetList(gtHelpers.Hash ("credits:job"));

		// The lists are paired by index, so names beyond the end of the job list are dropped.
		for(int i = 0; i < nameList.items.Length; i++)
		{
			if(i >= jobList.items.Length)
				break;

			Entry entry = new Entry();

			// A "NewGroup" marker in the name list turns the row into a heading whose text comes
			// from the job list at the same index.
			if(nameList[i] == "NewGroup")
			{
				entry.heading = jobList[i];
			}
			else
			{
				entry.name = nameList[i];
				entry.job = jobList[i];
			}

			entries.Add (entry);
		}
	}

	void Build()
	{
		if (HeadingText == null || JobText == null || NameText == null)
			return;

		// nextY only decreases, so each clone sits below the one before it in ScrollParent's local
		// space.
		float nextY = HeadingText.transform.localPosition.y;
		bool firstHeading = true;
		Entry prevEntry = null;
		foreach(Entry entry in entries)
		{
			if(string.IsNullOrEmpty(entry.heading) == false)
			{
				// The first heading gets no gap above it.
				if(firstHeading == false)
					nextY -= SpaceToNextHeading;
					
				firstHeading = false;

				Vector3 pos = HeadingText.transform.localPosition;
				pos.y = nextY;

				GameObject textGO = Instantiate(HeadingText.gameObject) as GameObject;
				textGO.transform.SetParent(ScrollParent.transform);

				textGO.transform.localPosition = pos;

				Text text = textGO.GetComponent<Text>();
				text.text = entry.heading;
			}
			else
			{
				// The gap is HeadingToNameYSpace right after a heading and SpaceBetweenNames after
				// another name row. With the default spacing, a heading at 0 puts the first name
				// at -80, the second at -140 and the next heading at -270.
				float prevHeadingSize = string.IsNullOrEmpty(prevEntry.heading) ? SpaceBetweenNames : HeadingToNameYSpace;
				nextY -= prevHeadingSize;

				// JOB
				Vector3 pos = JobText.transform.localPosition;
				pos.y = nextY;

				GameObject textGO = Instantiate(JobText.gameObject) as GameObject;
				textGO.transform.SetParent(ScrollParent.transform);
				
				textGO.transform.localPosition = pos;
				textGO.transform.localScale = JobText.transform.localScale;

				Text text = textGO.GetComponent<Text>();
				text.text = entry.job;

				// NAME
				pos = NameText.transform.localPosition;
				pos.y = nextY;
				
				textGO = Instantiate(NameText.gameObject) as GameObject;
				textGO.transform.SetParent(ScrollParent.transform);
				
				textGO.transform.localPosition = pos;
				textGO.transform.localScale = NameText.transform.localScale;
				
				text = textGO.GetComponent<Text>();
				text.text = entry.name;
			}

			prevEntry = entry;
		}

		nextY -= SpaceToNextHeading;
		// Marks the bottom of the name section; Update uses it for the reset test and
		// RepositionMusicCredits starts from it.
		creditsYBottomOffset = nextY;

		TextAsset musicLegalTextAsset = Resources.Load ("MusicLegal") as TextAsset;
		// A missing or empty "MusicLegal" resource skips the whole legal section.
		if(musicLegalTextAsset != null && string.IsNullOrEmpty(musicLegalTextAsset.text) == false)
		{
			nextY -= 100.0f;

			StringReader reader = new StringReader (musicLegalTextAsset.text);

			Text lastText = null;
			StringBuilder currText = new StringBuilder();
			while(true)
			{
				string line = reader.ReadLine();
				if(line == null)
					break;

				// A prefixed line opens a new header and body pair; other lines build up the
				// current body. Lines before the first header are discarded, because currText is
				// replaced when that header arrives.
				if(line.StartsWith("_HEADER_:"))
				{
					if(lastText != null)
					{
						// AppendLine leaves trailing newlines, which are trimmed before the
						// previous body is filled in.
						while(currText.Length > 0 && currText[currText.Length-1] == '\n')
						{
							currText.Remove (currText.Length-1, 1);
						}
						lastText.text = currText.ToString();
					}
					nextY -= 30.0f;

					Vector3 pos = MusicLegalHeader.transform.localPosition;
					pos.y = nextY;
					
					GameObject textGO = Instantiate(MusicLegalHeader.gameObject) as GameObject;
					textGO.transform.SetParent(ScrollParent.transform);
					
					textGO.transform.localPosition = pos;
					textGO.transform.localScale = MusicLegalHeader.transform.localScale;
					
					Text text = textGO.GetComponent<Text>();
					text.text = line.Substring("_HEADER_:".Length);

					// The list alternates header then body, and RepositionMusicCredits depends on
					// that order.
					musicLegalTextPairs.Add (text);

					nextY -= 7.0f;
					pos = MusicLegalText.transform.localPosition;
					pos.y = nextY;
					
					textGO = Instantiate(MusicLegalText.gameObject) as GameObject;
					textGO.transform.SetParent(ScrollParent.transform);
					
					textGO.transform.localPosition = pos;
					textGO.transform.localScale = MusicLegalText.transform.localScale;

					lastText = textGO.GetComponent<Text>();

					musicLegalTextPairs.Add (lastText);
					
					currText = new StringBuilder();
				}
				else
				{
					currText.AppendLine(line);
				}
			}

			// Flushes the body of the final pair, which no later header closes.
			if(lastText != null)
			{
				while(currText.Length > 0 && currText[currText.Length-1] == '\n')
				{
					currText.Remove (currText.Length-1, 1);
				}
				lastText.text = currText.ToString();
			}

			// We need to reposition the music credits after rebuilding due to the text size changes...
			doMusicCreditsRepositioning = 2;
		}

		// Hides the templates so that only the clones show.
		HeadingText.gameObject.SetActive (false);
		JobText.gameObject.SetActive (false);
		NameText.gameObject.SetActive (false);
		MusicLegalHeader.gameObject.SetActive (false);
		MusicLegalText.gameObject.SetActive (false);

		// We are done with these...
		entries = null;
	}


	void RepositionMusicCredits()
	{
		float nextY = creditsYBottomOffset;
		nextY -= 100.0f;

		for(int i = 0; i < musicLegalTextPairs.Count; i++)
		{
			// Headers at even indices get a 25 gap and bodies a 15 gap, each followed by its own
			// height. From an offset of -1000, a header goes to -1125, and with a height of 40 its
			// body lands at -1180.
			if(i % 2 == 0)
			{
				nextY -= 25;

				Vector3 pos = musicLegalTextPairs[i].transform.localPosition;
				pos.y = nextY;	
				musicLegalTextPairs[i].transform.localPosition = pos;

				nextY -= musicLegalTextPairs[i].rectTransform.sizeDelta.y;

			}
			else
			{
				nextY -= 15;

				Vector3 pos = musicLegalTextPairs[i].transform.localPosition;
				pos.y = nextY;	
				musicLegalTextPairs[i].transform.localPosition = pos;
			
				nextY -= musicLegalTextPairs[i].rectTransform.sizeDelta.y;
			}
		}

		// Moves the bottom down so Update waits for the legal text to scroll past before
		// resetting.
		creditsYBottomOffset = nextY;
	}
}
