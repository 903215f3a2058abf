using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pellaNo;
using pellaNo.GameSystems;
using pellaNo.Objects;
using pellaNo.Manager;

// Class is designed to manage background music for game.
public class StarMusicManager : MonoBehaviour
{
	// @class Helper class to make a moderately sane interface around the
	// The Unity AudioSource and AudioClip classes/data.
	public class MusicTrack
	{
		public MusicTrack(string name)
		{
			trackName = name;
			// Resource must be under Assets/Resources/
			trackSource = Resources.Load(audioPath + name) as AudioClip;
		}
		
		public MusicTrack(AudioClip loadedClip)
		{
			trackName = loadedClip.name;
			trackSource = loadedClip;
		}

		public string name 
		{ 
			get { return trackName; }
		}
		
		public AudioClip track
		{
			get { return trackSource; }
		}

		public bool is_loaded
		{
			get { return trackSource; }
		}
		
		private AudioClip trackSource;
		private string trackName;

		string audioPath { get { return "MusicInBuild/"; } }

		public static bool operator == (MusicTrack lhs, MusicTrack rhs)
		{
			// Check for null on left side.
			if (System.Object.ReferenceEquals (lhs, null))
			{
				if (System.Object.ReferenceEquals (rhs, null))
				{
					// null == null = true.
					return true;
				}
				return false;
			}
			
			// Check for null on right side.
			if (System.Object.ReferenceEquals (rhs, null))
				{
				return false;
			}
			
			return lhs.trackName == rhs.trackName;
		}
		
		public static bool operator != (MusicTrack lhs, MusicTrack rhs)
		{
			return !(lhs == rhs);
		}
		// This overload of the normal equality is a bit dangerous:
		// because the game data is fixed, we can define equivalent
		// objects as being the same, but this is not explictly
		// true when assigning newly minted MusicTrack objects.
		public override bool Equals(System.Object obj)
		{
			return this == (MusicTrack)obj;
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	// interface funcs, allow outside object to fiddle with source properties.
	public bool muted
	{
		get
		{
			return gtVariableTable.GetValue("is_muted") == 1;
		}
		set
		{
			gtVariableTable.SetValue("is_muted", value ? 1 : 0);
		}
	}

	// Make sure our audio source component is properly configured on start.
	// Also initialize ourselves
	void Start()
	{
		// Move source to its own object, so it does not interfer with other
		// moving objects that previously had an AudioSource.
		GameObject source_obj = new GameObject("BGM_Source");
		source_obj.transform.position = transform.position;
		source_obj.transform.parent = transform;
		source = source_obj.AddComponent<AudioSource>();

		// We do not want any track to get initialized on start, as there is no 
		// variable table lookup avail. yet.
		source.clip = null;
		source.pitch = 1.0f;
		source.loop = true;

		if(StarGameManager.Instance != null && StarGameManager.Instance.EventHandler != null)
		{
			StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PreFadeOut, FadeOutTrack);
			StarGameManager.Instance.EventHandler.AddCallback(ESceneTransition_Type.PreSceneChange, PlayLocationBGM);
		}
	}
	
	void Update()
	{
	}

	// interface funcs, allow outside object to fiddle with source properties.
	public float musicVolume
	{
		get
		{
			return source.volume;
		}
		set
		{
			source.volume = value;
		}
	}

	// interface funcs, allow outside object to fiddle with source properties.
	public bool isPaused
	{
		get
		{
			return !source.isPlaying;
		}
		set
		{
			if (value == true)
			{
				source.Pause();
			}
			else
			{
				source.UnPause();
			}
		}
	}


	// Set the track source to a new track.
	public void SetTrack(MusicTrack newTrack)
	{
		// Don't do anything if the new clip is null, or the new
		// track is identical to the old.
		if (newTrack == null || currentTrack == newTrack)
		{
			return;
		}
				
		// Stop track before changing track.
		if (source.isActiveAndEnabled)
		{
			source.Stop();
		}
		
		currentTrack = newTrack;
		
		source.clip = newTrack.track;


		// Start playing the track.
		source.loop = true;
		source.Play();
		Resources.UnloadUnusedAssets();
	}

	ProjectInstance GetProjectInstanceFromSceneName(string sceneName, int projID)
	{
		if(projID == 0)
		{
			// check from our current project
			if(ProjectManager.Instance.CurrActiveProject != null)
			{
				for(int i = 0; i < ProjectManager.Instance.CurrActiveProject.projectDef.workingStage.scenes.Count; i++)
				{
					if(sceneName == ProjectManager.Instance.CurrActiveProject.projectDef.workingStage.scenes[i].name)
					{
						return ProjectManager.Instance.CurrActiveProject;
					}
				}
			}
			
			return null;
		}
		
		foreach(ProjectInstance profInstance in ProjectManager.Instance.ProjectInstanceList)
		{
			if(profInstance.projectDef.nameHash == projID)
			{
				return profInstance;
			}
		}
		
		return null;
	}


	// for projects, keep track of already selected tracks, as they are assigned per session
	// use the key to quickly check if a BGM is saved or not.
	public Dictionary<string, string> savedBGM = new Dictionary<string, string>();

	private bool hasSavedTrack(string sceneName)
	{
		return savedBGM.ContainsKey(sceneName);
	}

	// use this func to initialize our "static" arrays at the right time
	public void Init()
	{
		if(gtVariableTable.ListManager == null)
		{
			return;
		}

		if(genreMapping.Count > 0)
		{
			return;
		}

		if(!gtVariableTable.ValueExists("is_muted"))
		{
			gtVariableTable.SetValue("is_muted", 0);
		}

		if(source != null)
		{
			source.volume = muted ? 0.0f : 1.0f;
		}

		if(ProjectManager.Instance != null)
		{
			ProjectManager.Instance.EventHandler.AddCallback(EProjectComplete_Type.ProjectComplete, ClearSavedBGM);
		}

		SList genres = gtVariableTable.ListManager.GetList(gtHelpers.Hash("genre_song_mapping:music_genre"));
		SList genreTracks = gtVariableTable.ListManager.GetList(gtHelpers.Hash("genre_song_mapping:music_track"));
		
		for(int genreIndex = 0; genreIndex < genres.numItems; genreIndex++)
		{
			genreMapping.Add(genres[genreIndex],genreTracks[genreIndex]);
		}
	}
	
	private string getGenreTrackPath(string genreName)
	{
		return "GenreTracks/" + genreMapping[genreName];
	}

	// @brief fade music out.
	public void FadeOutMusic()
	{
		StartCoroutine(FadeToVol(0.0f));
	}
	
	// @brief fade music back in.
	public void FadeInMusic()
	{
		StartCoroutine(FadeToVol(1.0f));
	}

	public void FadeOutTemporarily(float seconds)
	{
		StopAllCoroutines();
		StartCoroutine(FadeOutForTime(seconds));
	}
	
	// these three funcs are for event handlers
	public void PlayLocationBGM(gtEvent sceneChangedEvt)
	{
		if (sceneChangedEvt == null || sceneChangedEvt.UserData == null || !(sceneChangedEvt.UserData is string))
		{
			return;
		}
		
		PlayLocationBGM(sceneChangedEvt.UserData as string);
	}
	
	public void FadeOutTrack(gtEvent sceneChangeEvent)
	{
		// dont fade out music if we're in the store or if the current track is null

		if (currentTrack == null || currScene == storeSceneName)
		{
			return;
		}

		// Don't fade out music if we are heading to the store or if we are going to our current scene.
		
		string newScene = sceneChangeEvent.UserData as string;
		
		if (newScene == storeSceneName || newScene == currScene)
		{
			return;
		}

		// explicitly fade out project music.
		string trackName = GetTrackTitleFromScene(sceneChangeEvent.UserData as string, true);

		if (!string.IsNullOrEmpty(trackName) && (currentTrack != null) && currentTrack.name != trackName)
		{
			StartCoroutine(FadeToVol(0.0f));
		}
	}

	// event handler for project completion, clear saved project BGMs.
	public void ClearSavedBGM(gtEvent projectCompleteEvt)
	{
		if(projectCompleteEvt == null || projectCompleteEvt.UserData == null || !(projectCompleteEvt.UserData is ProjectInstance))
		{
			return;
		}
		
		ProjectInstance inst = projectCompleteEvt.UserData as ProjectInstance;


		int projid = inst.projectDef.nameHash;

		foreach(SProjectStageScene scene in inst.projectDef.workingStage.scenes)
		{
			if(savedBGM.ContainsKey(scene.name + projid))
			{
				savedBGM.Remove(scene.name + projid);
			}
		}
	}

	// extract track title for the given scene, if it corresponds to a project
	// or just pick a random track for locations.
	private string GetTrackTitleFromScene(string sceneName, bool preSceneChange)
	{
		ProjectInstance currentProject = GetProjectInstanceFromSceneName(sceneName, ProjectManager.Instance.GetNextProjectID());
		
		if (currentProject != null)
		{
			if(currentProject.basicData.stage == (int)EProjectStage.Audition &&
			   currentProject.projectDef.auditionMusic != null)
			{
				return currentProject.projectDef.auditionMusic;
			}
			
			string sceneID = sceneName + currentProject.projectDef.nameHash.ToString();
			
			int Edit_Stage = 3;

			if(currentProject.projectDef.workingMusic != null)
			{
				return currentProject.projectDef.workingMusic;
			}
			else if(currentProject.basicData.stage == Edit_Stage &&
			        (currentProject.projectDef.platform == "recording" || currentProject.projectDef.platform == "performance" || currentProject.projectDef.platform == "project_musicvideo"
			 || currentProject.projectDef.platform == "project_music_rehearsal"))
			{
				if(StarPlayerInfo.Instance != null && StarPlayerInfo.Instance.GetCurrentSong() != null)
				{
					return getGenreTrackPath(StarPlayerInfo.Instance.GetCurrentSong().m_SongDescription2);
				}
			}

			if(hasSavedTrack(sceneID))
			{
				return savedBGM[sceneID];
			}
		}
		
		SList scenes = gtVariableTable.ListManager.GetList(gtHelpers.Hash("location_info:scene"));
		string[] trackChoices = null;
		
		for (int index = 0; index < scenes.numItems; index++)
		{
			if (sceneName == scenes[index])
			{
				// take a random track out of sceneBGMOptions!
				string availBGMs = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:bgm_options"), index);
				
				trackChoices = availBGMs.Split(';');
				
				break;
			}
		}
		
		if (trackChoices != null && trackChoices.Length > 0)
		{
			int selectTrackIndex = UnityEngine.Random.Range(0,trackChoices.Length);
			
			if (currentProject != null)
			{
				savedBGM.Add(sceneName + currentProject.projectDef.nameHash.ToString(), trackChoices[selectTrackIndex]);
			}
			
			return trackChoices[selectTrackIndex];
		}
		else
		{
			return string.Empty;
		}
	}

	// The template's variable table uses hard-coded values to differentiate tracks,
	// and uses those enums + metadata in the table to construct valid paths.
	public void PlayLocationBGM(string sceneName)
	{

		useAssetBundle = true;

		prevScene = currScene;

		currScene = sceneName;

		if(currScene.Equals(storeSceneName) || prevScene.Equals(storeSceneName))
		{
			return;
		}

		string trackName = GetTrackTitleFromScene(sceneName, false);

		if (trackName != null && trackName.Length > 0)
		{
			// this will split the track name and load the track file from the correct asset bundle.
			string bundlePath = trackName;

			if(trackName.Contains("/"))
			{ 
				bundlePath = trackName.Split('/')[1];//this split will instead load sound file from asset bundles
			}

			bundlePath = bundlePath.ToLower();

			// load from bundle only if enabled, otherwise search the built-in path
			if(useAssetBundle && StarAssetBundleManager.Instance.DoesAssetBundleExist(bundlePath))
			{


				StartCoroutine(coPlayLocationBGM(bundlePath));
			}

			else
			{
				SetTrack(new MusicTrack(trackName));
				
				// start playing it
				StartCoroutine(FadeToVol(1.0f));
			}
		}
	}


	// play location music but from an asset bundle. once the track is loaded,
	// fade it in, then unload the bundle.
	public IEnumerator coPlayLocationBGM(string trackName)
	{

		yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(trackName.ToLower(),false));
	
		AudioClip loadedClip = StarAssetBundleManager.Instance.LoadAssetFile<AudioClip>(trackName.ToLower(),trackName);
		
		if(loadedClip == null)
		{
			StarAssetBundleManager.Instance.unloadAssetBundle(trackName,false);
			yield break;
		}
		
		SetTrack(new MusicTrack(loadedClip));
		
		StarAssetBundleManager.Instance.unloadAssetBundle(trackName,false);
		
		yield return StartCoroutine(FadeToVol(1.0f));


	}

	// private members
	private AudioSource source;

	private MusicTrack currentTrack;

	// these dictionaries initialized in Init.
	Dictionary<string, string> genreMapping = new Dictionary<string, string>();

	public bool useAssetBundle;
	private float music_volume = 1.0f;

	// interpolate to new volume gradually
	public IEnumerator FadeToVol(float newVol)
	{

		if(muted)
		{
			source.volume = 0.0f;
			yield break;
		}

		float startVol = source.volume;
		float t = 0.0f;
		while(t < 1.0f)
		{
			source.volume = Mathf.Lerp(startVol, newVol, t);
			yield return 0;
			t += 0.0625f;
		}

		source.volume = newVol;
	}

	private readonly string storeSceneName = "store";

	string prevScene = string.Empty; // prev scene we're in

	string currScene = string.Empty; // current scene we're in

	public IEnumerator FadeOutForTime(float seconds)
	{
		yield return StartCoroutine(FadeToVol(0.1f));

		yield return new WaitForSeconds(seconds);

		yield return StartCoroutine(FadeToVol(1.0f));
	}

	// returns the first bgm option for any given scene, if it exists
	public static string getFirstLocationTrack(string sceneName)
	{
		SList scenes = gtVariableTable.ListManager.GetList(gtHelpers.Hash("location_info:scene"));
		string[] trackChoices = null;
		
		for (int index = 0; index < scenes.numItems; index++)
		{
			if (sceneName == scenes[index])
			{
				string availBGMs = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash("location_info:bgm_options"), index);
				
				trackChoices = availBGMs.Split(';');
				
				break;
			}
		}
		
		if (trackChoices == null || trackChoices.Length == 0)
		{
			return null;
		}
		
		return trackChoices[0];
	}
}
