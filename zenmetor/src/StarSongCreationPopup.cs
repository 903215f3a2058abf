/*
 * Runs a two-step song creation popup: the first window takes a title and two genre descriptors
 * from spinning wheels, and the second shows a cover preview and commits the song. NextButton
 * checks the title and writes it and the descriptors into the current song. It then switches to
 * the cover window, which LoadSelectedCover fills either from the saved album at
 * "active_album_index" or from a freshly rendered default. ChooseCoverButton leaves for the
 * album_maker scene after storing the current level hash in "song_creation_level" and registering
 * a static post-scene callback, which reopens the cover window on return. DoneButton starts the
 * album upsert coroutine, flags recording, advances any active project and resets the album index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;

public class StarSongCreationPopup : MonoBehaviour {
	
	public StarSongDescriptorList m_DescriptorList1 = null;
	public StarSongDescriptorList m_DescriptorList2 = null;
	public GameObject m_SongNameField = null;
	public GameObject m_Window = null;
	public pellaNo.Objects.SceneCamera m_SCam = null;
	public RectTransform m_UpperWindowTrans = null;
	public RectTransform m_LowerWindowTrans = null;
	public RectTransform m_ReelLeftTrans = null;
	public RectTransform m_ReelRightTrans = null;
	/// <summary>
	/// Set by RandomButton, which OpenWindow calls, and never cleared here; DoneButton reports it
	/// to analytics.
	/// </summary>
	private bool randomGenre = false;
    
    //New Chooes Cover UI
    public GameObject m_CoverSelectionWindow = null;
    public RawImage m_AlbumImage = null;
    public Text m_SongNamePreview;
    public Text m_SongGenrePreview;

    /// <summary>
    /// Set by LoadSelectedCover; DoneButton does nothing while this is null, so a cover must have
    /// loaded before the song can be committed.
    /// </summary>
    PlayerSave.AlbumSave selectedCoverArt = null;
    /// <summary>
    /// Both stay -1 until RandomSong runs; they block an immediate repeat of either index, and
    /// DoneButton reports whether a random title was ever rolled.
    /// </summary>
    int lastRandomFirst = -1;
    int lastRandomSecond = -1;
    
    /// <summary>
    /// While either window is shown, the camera's HUD flag is set again each frame if it has become
    /// false.
    /// </summary>
    void Update() {
        if( this.m_Window.activeSelf || this.m_CoverSelectionWindow.activeSelf ) {
            if( this.m_SCam && !this.m_SCam.isHudCamera )
                this.m_SCam.GetComponent<pellaNo.Objects.SceneCamera>().isHudCamera = true;
        }
	}
	
	public void OpenWindow() {
        // This value is set in gtVariableTable so that SceneLoadRoutine knows that an active
        // album has not been set. It will be remembered after player chooses a cover, at which
        // point song popup is reloaded.
        pellaNo.gtVariableTable.SetValue("active_album_index", -1 );
        
		m_SCam = pellaNo.Objects.SceneCamera.Instance;
		m_Window.SetActive(true);
		m_SCam.isHudCamera = true;
        RandomButton();
	}

	/// <summary>
	/// The camera may still be null if this runs before OpenWindow, so it falls back to the
	/// singleton and clears the HUD flag only when one exists; both windows are hidden.
	/// </summary>
	public void CloseWindow() {
	    if ( m_SCam == null )
            m_SCam = pellaNo.Objects.SceneCamera.Instance;
	    if ( m_SCam != null )
            m_SCam.isHudCamera = false;
		m_Window.SetActive(false);
        m_CoverSelectionWindow.SetActive(false);
	}

	public void NextButton() 
	{	
		string SongName = m_SongNameField.GetComponent< Text >().text;
		// An empty title, the localized placeholder text itself, or a title with filtered text all
		// reset the field to the placeholder and keep the player on this window.
		if(SongName.Equals(string.Empty) 
                || SongName.Equals( pellaNo.gtVariableTable.FillInString( m_SongNameField.GetComponent<StarStringManagerText>().m_StringTag ) )
                || StarTextFilter.containsFilterText(SongName) ) {
			m_SongNameField.GetComponent< Text >().text = pellaNo.gtVariableTable.FillInString( m_SongNameField.GetComponent<StarStringManagerText>().m_StringTag );
			return;
		}
		// Each descriptor is the string tag of the entry currently centred on its wheel.
		string desc1 = m_DescriptorList1.m_Selected;
		string desc2 = m_DescriptorList2.m_Selected;
		
		// Name, descriptors and the current bracket weight go onto the current song, which
		// DoneButton and ReturnToCoverSelectMenu read back.
		StarPlayerInfo.SongInfo songInfo = StarPlayerInfo.Instance.GetCurrentSong();
		songInfo.SetSongInfo( SongName, desc1, desc2 );
		songInfo.m_SongName = SongName;
		songInfo.m_SongDescription1 = desc1;
		songInfo.m_SongDescription2 = desc2;
		songInfo.m_BracketWeight = StarPlayerInfo.Instance.m_BracketWeight;
        ShowCoverSelectionWindow( songInfo );
	}
    
    void ShowCoverSelectionWindow( StarPlayerInfo.SongInfo songInfo ) {
        //Launch new Third Window
        m_SongNamePreview.text = "\"" + songInfo.m_SongName + "\"";
        m_SongGenrePreview.text = songInfo.m_SongDescription1 + " " + songInfo.m_SongDescription2;
        
        m_Window.SetActive(false);
        m_CoverSelectionWindow.SetActive(true);
        // Loading here sets selectedCoverArt, which DoneButton requires.
        LoadSelectedCover();
    }

	public void CancelButton() 
	{
		CloseWindow();
	}

	/// <summary>
	/// Random.Range with ints excludes the maximum, so wheel 1 starts at 100 to 199 units and wheel
	/// 2 at 200 to 299.
	/// </summary>
	public void RandomButton() 
	{
		randomGenre = true;
		m_DescriptorList1.RandomEntry(100,200);
		m_DescriptorList2.RandomEntry(200,300);
	}

	public void RandomSong() {
        int firstCount = pellaNo.gtVariableTable.ListManager.GetList( gtHelpers.Hash( "random_song_titles:first" ) ).numItems;
        int secondCount = pellaNo.gtVariableTable.ListManager.GetList( gtHelpers.Hash( "random_song_titles:second" ) ).numItems;
        
        int firstIndex = -1;
        int secondIndex = -1;
        // Randomly select indices into song_title lists strucutres.
        // Must be careful not to repeat the same combiniations back to back.
        do {
            firstIndex = Random.Range( 0, firstCount );
            secondIndex = Random.Range( 0, secondCount );
        } while ( firstIndex == lastRandomFirst || secondIndex == lastRandomSecond );
        
        lastRandomFirst = firstIndex;
        lastRandomSecond = secondIndex;
        
       
		// The color is set on the displayed Text, while the new title is written through the
		// InputField.
		m_SongNameField.GetComponent<Text>().color = Color.black;
        m_SongNameField.GetComponent< InputField >().text = pellaNo.gtVariableTable.ListManager.GetItemAtIndex( gtHelpers.Hash( "random_song_titles:first" ), firstIndex ) 
            + " " + pellaNo.gtVariableTable.ListManager.GetItemAtIndex( gtHelpers.Hash( "random_song_titles:second" ), secondIndex );
	}

	public void DoneButton() 
	{
        if( selectedCoverArt == null )
            return;
		StarPlayerInfo.SongInfo songInfo = StarPlayerInfo.Instance.GetCurrentSong();

		int bracketWeight = StarPlayerInfo.Instance.m_BracketWeight;

		// The upsert takes a list of cover byte arrays; only the selected cover is sent.
		List<byte[]> covers = new List<byte[]>();
        var albumSpriteData = StarAlbumEditor.ConvertAlbumCoverToByteArray( selectedCoverArt );
        covers.Add( albumSpriteData );
        
        StartCoroutine( UpsertAlbumsProcess.UpsertAlbum( songInfo.m_SongName, songInfo.Genre, bracketWeight, covers ) );
		pellaNo.gtVariableTable.SetValue( "recording_started", 1 );
		// The popup closes before any project scene transition starts.
		CloseWindow();
        // With a project active, stage 0 is marked succeeded, the project's id is queued as next,
        // and the first scene of its working stage is loaded.
        if( pellaNo.gtVariableTable.GetValue( gtHelpers.Hash( "has_project" ) ) != 0 ) {
            var project = pellaNo.Objects.gtStaticComponent< pellaNo.Manager.ProjectManager >.Instance.CurrActiveProject;
            pellaNo.Objects.gtStaticComponent< pellaNo.Manager.ProjectManager >.Instance.SucceedProjectStage( project, 0 );
            pellaNo.Objects.gtStaticComponent< pellaNo.Manager.ProjectManager >.Instance.SetNextProjectID( project.projectDef.nameHash );
            pellaNo.Manager.gtGameManager.StartSceneTransition( project.projectDef.workingStage.scenes[ 0 ].name );
        }
        // Read before the reset below; the event reports a saved cover (index not -1), a rolled
        // random title, randomized genres and base sales truncated to int.
        int selectedCoverIndex = pellaNo.gtVariableTable.GetValue( "active_album_index" );
        StarAnalyticsEvents.AlbumCreatedEvent( selectedCoverIndex != -1, lastRandomFirst != -1, randomGenre, (int)StarSongSales.GetPlayerBaseSales() );
        
        // Reset Album index. So additional transitions don't bring popup back up until way.
        pellaNo.gtVariableTable.SetValue( "active_album_index", -1 );
	}
    
    // Load Either A premade cover, based on albumCover 'active_album_index',
    // Or a Randomized Cover, if no index is set, or its invalid.
    public void LoadSelectedCover() {
        PlayerSave.AlbumSave albumSave;
        int albumIndex = pellaNo.gtVariableTable.GetValue( "active_album_index" );
        
        // Any index outside the saved albums, such as the -1 set by OpenWindow, leads to a newly
        // generated default album.
        if( albumIndex < 0 || albumIndex >= StarPlayerInfo.Instance.m_Albums.Count ) {
            albumSave = StarAlbumEditor.GenerateDefaultAlbum();
        
            StarAlbumRenderer albumRenderer;
            // An existing renderer is reused; a new one is created under the game manager and
            // flagged for deletion on scene change.
            if( StarAlbumRenderer.Exists() )
                albumRenderer = StarAlbumRenderer.Instance;
            else {
                albumRenderer = StarAlbumRenderer.CreateAsChildOfGameManager();
                StarAlbumRenderer.deleteOnSceneChange = true;
            }
            
            // 2x devices render at high resolution, all others at medium.
            TextureRenderer.RenderQuality rQua = gtHelpers.GetIs2xDevice() ? TextureRenderer.RenderQuality.HIGH_RES : TextureRenderer.RenderQuality.MED_RES;
            // Renders into the preview image; LogPostCallback is passed in and clears the game
            // manager's active cover texture.
            albumRenderer.RenderAlbum( albumSave, m_AlbumImage, rQua, false, StarAlbumRenderer.PrepCameraForActiveCoverSave, LogPostCallback );
            
            //Don't let the Album sit here and respond to button clicks
            if( StarAlbumRenderer.Instance.albumCanvas.gameObject.GetComponent<GraphicRaycaster>() )
                StarAlbumRenderer.Instance.albumCanvas.gameObject.GetComponent<GraphicRaycaster>().enabled = false;
        }
        else {
            albumSave = StarPlayerInfo.Instance.m_Albums[ albumIndex ];
            string path = StarAlbumRenderer.GetIndexedTextureFilePath( albumIndex );
            // With no texture file, this returns without touching selectedCoverArt, so the
            // previous cover, or null, stays selected.
            if ( !File.Exists( path ) ) {
                return;
            }
            
            byte[] bytedata = File.ReadAllBytes( path );
            // The saved bytes are also copied to activeCoverThumbnail.png in persistent data.
            File.WriteAllBytes( Application.persistentDataPath + "/activeCoverThumbnail.png", bytedata );
            // LoadImage resizes the texture to the image it decodes, so 256x256 is only the
            // starting size.
            Texture2D coverTexture = new Texture2D( 256, 256, TextureFormat.RGB24, false );
            coverTexture.LoadImage( bytedata );
            StarGameManager.Instance.activeAlbumCover = coverTexture;
            m_AlbumImage.texture = coverTexture;
        }
        
        selectedCoverArt = albumSave;
    }
    
    public void LogPostCallback() {
        StarGameManager.Instance.ClearActiveAlbumCoverTexture();
    }
    
    /// <summary>
    /// Destroys the singleton renderer's object if one exists.
    /// </summary>
    public void DeleteAlbumRenderer() {
        if ( StarAlbumRenderer.Exists() )
			Destroy( StarAlbumRenderer.Instance.gameObject );
    }
    
    public void ChooseCoverButton() {
        // Stores the hash of the current level so the callback can recognise the return trip.
        pellaNo.gtVariableTable.SetValue( "song_creation_level", gtHelpers.Hash( Application.loadedLevelName ) );
        StarGameManager.Instance.EventHandler.AddCallback( pellaNo.ESceneTransition_Type.PostSceneChange, ReturnToCoverSelectMenu, null, true );
        pellaNo.Manager.gtGameManager.StartSceneTransition( "album_maker" );
    }
    
    /// <summary>
    /// Static, so it keeps no reference to a popup in the scene being left; the popup is found
    /// again by hierarchy path after the return.
    /// </summary>
    public static void ReturnToCoverSelectMenu( pellaNo.gtEvent postSceneTransition ) {
        // UserData is expected to carry the new scene name; any other payload is ignored.
        if ( !( postSceneTransition.UserData is string ) )
            return;
        string name = postSceneTransition.UserData as string;
        
		// Only a transition back to the stored level clears the marker and removes this callback;
		// other transitions leave it registered.
		if ( gtHelpers.Hash( name ) == pellaNo.gtVariableTable.GetValue( "song_creation_level" ) ) {
            pellaNo.gtVariableTable.SetValue( "song_creation_level", 0 );
            StarGameManager.Instance.EventHandler.RemoveCallbacks( pellaNo.ESceneTransition_Type.PostSceneChange, ReturnToCoverSelectMenu );
            
            GameObject songCreateHudObject = GameObject.Find( "SceneHudCanvas/SongCreateHudObject" );
            
            // A missing HUD object or component ends the return silently.
            if ( songCreateHudObject == null )
                return;
            StarSongCreationPopup songCreateHud = songCreateHudObject.GetComponent<StarSongCreationPopup>();
            if( songCreateHud == null )
                return;
            
            songCreateHud.ShowCoverSelectionWindow( StarPlayerInfo.Instance.GetCurrentSong() );
		}
	}
}
