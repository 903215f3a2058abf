/*
 * Drives the inspiration meter HUD: it fills a bar image toward the player's inspiration goal,
 * slides an icon along the bar, and plays particle effects while the bar is full. A global
 * "recording_started" value switches the view between a creation panel, where the meter animates,
 * and a promotion panel showing the active album cover, sales and bracket rank. Start sets the bar
 * instantly and loads the cover. Update then eases the bar toward each new inspiration value and
 * refreshes the sales text. The rank comes from two chained REST calls that Start begins once.
 */
using UnityEngine;
using System;
using pellaNo;
using AppProtos;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;

public class StarInspMeter : MonoBehaviour
{
	public GameObject creationObject;
	public GameObject promotionObject;
	public RawImage albumImage;
	private Animator m_animator;
	private bool m_tabopen;
	public GameObject m_fill_meter;
	public GameObject m_fill_icon;
	public ParticleSystem fullParticles;
	public ParticleSystem fullParticlesBurst;
	public float tipMin;
	public float tipMax;
	private bool inSongLoop;
	private float inspAmount;
	/// <summary>
	/// Value the bar is easing away from; -1 means no easing is in progress.
	/// </summary>
	private float inspAmount_start = -1;
	public Text promotionSales;
	public Text activeAlbumRankText;
	public GameObject activeAlbumRankGroup;
	public GameObject[] m_songs_cards;
	private short m_insp;
	
	/// <summary>
	/// Last sales figure shown. Starting at -1 makes it differ from any real count, so the first
	/// song-loop Update writes the label.
	/// </summary>
	private long salesAmount = -1;

	// Use this for initialization
	void Start ()
	{
		m_insp = (short)StarGameManager.Instance.m_Player.m_CurInsp;
		inspAmount = (float)m_insp;
		m_tabopen = false;
		m_animator = this.gameObject.GetComponent<Animator>();

		Image img = m_fill_meter.GetComponent<Image>();
		RectTransform m_fill_icon_rt = m_fill_icon.GetComponent<RectTransform>();
		// Sets the bar directly, with no easing; for example 30 of 60 inspiration gives a fill of
		// 0.5.
		img.fillAmount = (float)StarGameManager.Instance.m_Player.m_CurInsp / (float)StarGameManager.Instance.m_Player.m_GoalInsp;
		// The icon sits at the fill edge minus its own width plus 15, capped at 122; e.g. fill
		// 0.5, bar width 200 and icon width 20 give 0.5*200-35 = 65.
		m_fill_icon_rt.anchoredPosition = new Vector2( Math.Min(122, img.fillAmount*m_fill_meter.GetComponent<RectTransform>().sizeDelta.x-(m_fill_icon_rt.sizeDelta.x+15)) , m_fill_icon_rt.anchoredPosition.y );
		// Turning the particles on here means Update's first check already finds them active, so
		// the full-meter sound is not played for a meter that was full on arrival.
		if(img.fillAmount == 1 && !fullParticles.gameObject.activeSelf)
		{
			fullParticles.gameObject.SetActive(true);
			fullParticles.Clear();
			fullParticles.Play();
		}
		else if(img.fillAmount != 1)
		{
			fullParticles.gameObject.SetActive(false);
		}
		
		if(img.fillAmount == 1 && !fullParticlesBurst.gameObject.activeSelf)
		{
			fullParticlesBurst.gameObject.SetActive(true);
			fullParticlesBurst.Clear();
			fullParticlesBurst.Play();
		}
		else if(img.fillAmount != 1)
		{
			fullParticlesBurst.gameObject.SetActive(false);
		}
		
		inSongLoop = ( pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("recording_started")) != 0 );
		creationObject.SetActive(!inSongLoop);
		promotionObject.SetActive(inSongLoop);
		if(inSongLoop)
		{
			// The cover is read from disk only when no texture is cached yet; the result is stored
			// on the game manager so later meters reuse it.
			if(StarGameManager.Instance.activeAlbumCover == null && File.Exists(Application.persistentDataPath + "/activeCoverThumbnail.png"))
			{
				byte[] fileData = File.ReadAllBytes(Application.persistentDataPath + "/activeCoverThumbnail.png");
				Texture2D loadedCover = new Texture2D(256, 256, TextureFormat.ARGB32, false);
				loadedCover.name = "InspirationMeterCreatedOnStart";
				// LoadImage replaces the 256x256 placeholder size with the image's own size, and
				// passing true drops the CPU-side copy after upload.
				loadedCover.LoadImage(fileData, true);
				StarGameManager.Instance.activeAlbumCover = loadedCover;
			}
			
			if(StarGameManager.Instance.activeAlbumCover != null)
			{
				albumImage.texture = StarGameManager.Instance.activeAlbumCover;
			}
		}
		
		RefreshActiveAlbumBracketRank();
	}

	void RefreshActiveAlbumBracketRank()
	{
		// The rank group stays hidden unless one of the callbacks below finds a rank, so a failed
		// or empty lookup leaves nothing shown.
		Safe.SetActive(activeAlbumRankGroup, false);
						
		StarPlayerInfo.SongInfo currentlyPlayingSongInfo = StarGameManager.Instance.m_Player.GetCurrentSong();
		if (currentlyPlayingSongInfo == null)
		{
			return;
		}
		// First looks up the album of the current song. A final bracket rank other than -1 is
		// shown directly; otherwise a second call asks the bracket leaderboard for this album's
		// current rank.
		RestFindAlbums rest = new RestFindAlbums(currentlyPlayingSongInfo.m_AlbumID, delegate(RestFindAlbums findUserAlbumsSuccess)
        {
			List<AppProtos.Album> albumsFound = findUserAlbumsSuccess.PayloadReply.albums;
            if (albumsFound.Count == 0)
            {
				return;
            }

			AppProtos.Album album = albumsFound[0];
			
			bool projectHasFinalRank = (album.finalBracketRank != -1);
			if (projectHasFinalRank)
			{
				Safe.SetActive(activeAlbumRankGroup, true);
				int displayedRank = album.finalBracketRank;
				Safe.SetText(activeAlbumRankText, "#" + displayedRank.ToString());  
			}
			else
			{
				RestRankLeaderboard findRanksByBracketAndProject = new RestRankLeaderboard(album.bracketKey, album.id, delegate(RestRankLeaderboard findRanksSuccess)
				{
					List<AppProtos.LeaderboardEntry> ranksFound = findRanksSuccess.PayloadReply.rankLeaderboardList[0].leaderboardEntries;
					AppProtos.LeaderboardEntry ranksForUs = ranksFound[0];
					if (ranksForUs.rank != -1)
					{
						Safe.SetActive(activeAlbumRankGroup, true);
						int displayedRank = ranksForUs.rank;
						Safe.SetText(activeAlbumRankText, "#" + displayedRank.ToString());  
					}
				}, delegate(Error findRanksFail)
				{
				});
				StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall(findRanksByBracketAndProject) );
			}
			
        }, delegate(Error findUserAlbumsFail)
        {
        });
		// The requests run as coroutines on the game manager, so they are tied to that object's
		// lifetime rather than this meter's.
		StarGameManager.Instance.StartCoroutine( NetworkManager.Instance.RestCall(rest) );
	}

	// Update is called once per frame
	void Update ()
	{
		Image img = m_fill_meter.GetComponent<Image>();
		if(img.fillAmount == 1 && !fullParticles.gameObject.activeSelf)
		{
			fullParticles.gameObject.SetActive(true);
			fullParticles.Clear();
			fullParticles.Play();
			StarSFXManager.TriggerSFX(sfxTriggerEvent.OnInspirationFull);
		}
		else if(img.fillAmount != 1)
		{
			fullParticles.gameObject.SetActive(false);
		}
		
		if(img.fillAmount == 1 && !fullParticlesBurst.gameObject.activeSelf)
		{
			fullParticlesBurst.gameObject.SetActive(true);
			fullParticlesBurst.Clear();
			fullParticlesBurst.Play();
		}
		else if(img.fillAmount != 1)
		{
			fullParticlesBurst.gameObject.SetActive(false);
		}
		
		// Only the creation view eases the bar; entering the song loop switches the panels once,
		// on the first frame the flag turns on.
		bool songLoopState = (pellaNo.gtVariableTable.GetValue(gtHelpers.Hash("recording_started")) != 0);
		if(songLoopState == false)
		{
			inSongLoop = songLoopState;
			creationObject.SetActive(true);
			promotionObject.SetActive(false);
			if(inspAmount != StarGameManager.Instance.m_Player.m_CurInsp)
			{
				// Captures the starting point when a new change begins, or when the target has
				// come back to where the last ease started.
				if(inspAmount_start == -1 || inspAmount_start == StarGameManager.Instance.m_Player.m_CurInsp)
				{
					inspAmount_start = inspAmount;
				}

				int sign = ((inspAmount_start > StarGameManager.Instance.m_Player.m_CurInsp)?-1:1);
				// Each frame moves by twice the whole distance times frame time, so any change
				// takes about half a second; from 10 toward 20 with a 0.1 s frame the bar gains 2
				// per frame and arrives after five frames.
				inspAmount += sign * (Time.deltaTime * Mathf.Abs( inspAmount_start - StarGameManager.Instance.m_Player.m_CurInsp) * 2);
				// An overshoot snaps to the exact target and clears the start marker, which ends
				// the ease.
				if( (sign == 1 && inspAmount > StarGameManager.Instance.m_Player.m_CurInsp) || (sign == -1 && inspAmount < StarGameManager.Instance.m_Player.m_CurInsp) )
				{
					inspAmount = StarGameManager.Instance.m_Player.m_CurInsp;
					inspAmount_start = -1;
				}
				
				m_insp = (short)StarGameManager.Instance.m_Player.m_CurInsp;
				RectTransform m_fill_icon_rt = m_fill_icon.GetComponent<RectTransform>();
				img.fillAmount = inspAmount / (float)StarGameManager.Instance.m_Player.m_GoalInsp;
				m_fill_icon_rt.anchoredPosition = new Vector2( Math.Min(122, img.fillAmount*m_fill_meter.GetComponent<RectTransform>().sizeDelta.x-(m_fill_icon_rt.sizeDelta.x+15)) , m_fill_icon_rt.anchoredPosition.y );
			}
		}
		else if(!inSongLoop && songLoopState == true)
		{
			inSongLoop = songLoopState;
			creationObject.SetActive(false);
			promotionObject.SetActive(true);
		}
		
		// In the song loop the sales label is rewritten only when the stored amount differs from
		// the current song's client-side sales.
		if(inSongLoop == true && salesAmount != StarGameManager.Instance.m_Player.GetCurrentSong().ClientSideProjectSales)
		{
			salesAmount = StarPlayerInfo.Instance.GetCurrentSong().TotalSales;
			Safe.SetText(promotionSales, StarUtilities.FormatNumber(salesAmount));
		}
	}
	
	public void ChangeAlbumArt()
	{
	}
	
	public void TopSong1Open()
	{
		// If a tab is already open, the close trigger is fired before the new open trigger.
		if(m_tabopen)
		{
			m_animator.SetTrigger("closeTopSong");
		}
		m_animator.SetTrigger("openTopSong1");
		m_tabopen = true;
	}
	
	public void TopSong2Open()
	{
		if(m_tabopen)
		{
			m_animator.SetTrigger("closeTopSong");
		}
		m_animator.SetTrigger("openTopSong2");
		m_tabopen = true;
	}
	
	public void TopSong3Open()
	{
		if(m_tabopen)
		{
			m_animator.SetTrigger("closeTopSong");
		}
		m_animator.SetTrigger("openTopSong3");
		m_tabopen = true;
	}

	public void TopSongClose()
	{
		m_tabopen = false;
		m_animator.SetTrigger("closeTopSong");
	}
	
	public void OnMeterClick()
	{
		// Does nothing while another dialog is up, so taps on the meter never stack dialogs.
		if (StarDialogManager.Instance.isDialogOpened())
		{
			return;
		}
		
		// A fill of 1 or more gets the "has inspiration" texts; anything less gets the "need
		// inspiration" texts.
		float fillAmount = (float)StarGameManager.Instance.m_Player.m_CurInsp / (float)StarGameManager.Instance.m_Player.m_GoalInsp;
		string msgTitle = (fillAmount >= 1.0f) ? pellaNo.gtVariableTable.GetString("general_has_inspiration_title") : pellaNo.gtVariableTable.GetString("general_need_inspiration_title");
		string msgText = (fillAmount >= 1.0f) ? pellaNo.gtVariableTable.GetString("general_has_inspiration") : pellaNo.gtVariableTable.GetString("general_need_inspiration");
		StarDialogManager.Instance.SetupOkayDialog(msgTitle, msgText);
		StarDialogManager.Instance.Show();
    }
}
