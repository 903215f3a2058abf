/*
 * Keeps one persistent game manager alive across scene loads and drives startup, data loading,
 * scene changes and restarts around it. The first Awake claims the static singleton and sets up
 * timers, tweening, buffers, the fade object and atlases. Outside the scene named loadscene it
 * then creates every data manager at once; LoadManagersCo offers a stepwise version that loads and
 * unloads each data bundle around the manager it feeds while updating the load screen text. A
 * scene change runs as a chain: StartSceneTransition fades out, OnFadeOutComplete calls ExitScene,
 * EnterScene loads the target, and EndSceneTransition fades back in. Created components sit in two
 * lists that are notified on scene changes, ticked each frame once loading ends, and destroyed by
 * Restart, which reloads the start scene.
 */
using pellaNo.Analytics;
using pellaNo.GameSystems;
using pellaNo.gtDebug;
using pellaNo.Objects;
using pellaNo.Social;
using pellaNo.UI;
using pellaNo.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace pellaNo.Manager
{
	/// <summary>
	/// Acts as an event handler itself and exposes a lazily created gtEventHandler, so callers can
	/// register and raise events through the manager before or after startup.
	/// </summary>
	public class gtGameManager : MonoBehaviour, IGtEventHandler
	{
		#region Declarations
		[HideInInspector]
		public static readonly string		frameworkVersion		= "1.1.0";
		/// <summary>
		/// Set only by CreateSingleton and read by the static instance property; OnDestroy compares
		/// against it so only the current singleton cleans up.
		/// </summary>
		private static gtGameManager		managerInstance			= null;
		/// <summary>
		/// Stays null until one of the CreateFacebook overloads runs; the Facebook property hands
		/// it out as is.
		/// </summary>
		private static gtFacebook			facebookInstance		= null;

		/// <summary>
		/// The current location of the Player.
		/// </summary>
		public static Location				currentLocation = null;
		
		/// <summary>
		/// Static, so it outlives the manager object that Restart destroys; WipeSave sets it just
		/// before restarting.
		/// </summary>
		[HideInInspector]
		public static bool					wipeSave				= false;
		/// <summary>
		/// Holds a copy of the local friend IDs when WipeSave keeps friends, and is emptied when it
		/// does not.
		/// </summary>
		[HideInInspector]
		public static List<string>			wipeSaveKeepLocalFriends    = new List<string>();
		
		/// <summary>
		/// The singleton instance of the gtGameManager.
		/// </summary>
		/// <value>The instance.</value>
		public static gtGameManager			instance
		{
			// Null until some manager's Awake, or CreateGameManager, has run CreateSingleton.
			get {
				// return whatever is in the variable
				// should return the one and only gtGameManager
				return managerInstance;
			}
		}
		
		/// <summary>
		/// The GT facebook instance.
		/// </summary>
		/// <value>The Facebook.</value>
		public static gtFacebook	Facebook {
			get {
				return facebookInstance;
			}
		}

		/// <summary>
		/// Returns whether or not the GameManager is currently loading.
		/// </summary>
		/// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
		public bool IsLoading {
			get {
				// Starts true from the field initialiser and stays true until FinishLoading;
				// StartLoading and Restart set it back.
				return isGameManagerLoading;
			}
		}

		/// <summary>
		/// Returns the name of the game scene that is being loaded.
		/// </summary>
		public string	LoadSceneName {
			get {
				return loadSceneName;
			}
		}

		/// <summary>
		/// Filled through an out parameter by gtApplication.SetApplication during the first
		/// startup, so it is null before that.
		/// </summary>
		public gtApplication	MainApplication {
			get {
				return mainApplication;
			}
		}

		/// <summary>
		/// The Gfx Device Renderer that Unity is using.
		/// </summary>
		public GfxDeviceRenderer CurrentRenderer {
			// Cast directly from the native GetRenderingDevice result during the first startup.
			get {
				return currentRenderer;
			}
		}

		public gtEventHandler EventHandler {
			get {
				
				// Created on first use, so AddCallback or Raise work even when called before
				// startup has run.
				if (eventHandler == null) {
					eventHandler = new gtEventHandler();
				}
				
				return eventHandler;
			}
			protected set {
				eventHandler = value;
			}
		}
		#endregion Declaration

		#region Static Methods
		/// <summary>
		/// Helper method to get the LocationData of all the scenes in the build.
		/// </summary>
		/// <returns>Array of the scenes in the Unity Build Scene manager.</returns>
		public static LocationData[] GetScenesInBuild() {
			return gtGameScenes.GetScenesInBuild();
		}
		
		/// <summary>
		/// Helper method to get the LocationData from the scene name.
		/// </summary>
		/// <returns>The corresponding LocationData.</returns>
		/// <param name="sceneName">The scene name.</param>
		public static LocationData GetLocationDataFromSceneName(string sceneName) {
			return gtGameScenes.GetLocationDataFromSceneName(sceneName);
		}
		
		/// <summary>
		/// Instantiate facebook if you already have an instance of it.
		/// </summary>
		/// <param name="facebook">Facebook.</param>
		public static void CreateFacebook(gtFacebook facebook) {
			facebookInstance = facebook;
		}
		
		/// <summary>
		/// Instantiate facebook and the init facebook 
		/// </summary>
		/// <param name="responeCallback">Callback results.</param>
		/// <param name="initCallback">Facebook init callback.</param>
		/// <param name="hideCallback">Facebook hide callback.</param>
		public static void CreateFacebook(gtFacebook.FacebookResponse responeCallback, Facebook.InitDelegate initCallback, Facebook.HideUnityDelegate hideCallback) {
			// Stores the new wrapper in the static field first, because Init is then called
			// through that field.
			CreateFacebook (new gtFacebook (responeCallback));
			facebookInstance.Init(initCallback, hideCallback);
		}
		
		/// <summary>
		/// Creates the gameManager in case the awake function hasnt been called yet.
		/// </summary>
		public static void CreateGameManager() {
			// Only acts when no singleton exists: it finds a manager already in the scene and runs
			// its Awake early, so code that needs instance can run before Unity's own Awake order
			// reaches that object.
			if (instance == null){
				gtGameManager manager = GameObject.FindObjectOfType(typeof(gtGameManager)) as gtGameManager;
				if (manager == null){
					gtLogger.LogWarning("managers", "No game manager in current scene!");
					return;
				}
				
				manager.Awake();
			}
		}
		
		/// <summary>
		/// Start the transition to the named scene.
		/// </summary>
		/// <param name="sceneName">Scene name.</param>
		public static void StartSceneTransition(int sceneName) {
			// The int overload matches the argument against gtHelpers.Hash of each build scene's
			// Unity name and starts the first match; with no match nothing transitions, though the
			// profile is still started. Unlike the string overload it neither clears cumulative
			// times nor starts a scene bundle load.
			StarProfileManager.StartProfile("gtGameManager>TotalLoadSceneTime", "from start transition to end");
			
			LocationData[] sceneNames = GetScenesInBuild();
			
			for (int i = 0; i < sceneNames.Length; ++i)
			{
				string unitySceneName = sceneNames[i].GetUnitySceneName();
				if (sceneName == gtHelpers.Hash(unitySceneName))
				{
					instance.BeginSceneTransition(unitySceneName);
					break;
				}
			}
		}
		
		public static void StartSceneTransition(string sceneName) {
			// Returns quietly when the name is neither a loadable build level nor a bundle; for a
			// scene called town the bundle checked is town_scene.
			if (!Application.CanStreamedLevelBeLoaded(sceneName) 
			    && !StarAssetBundleManager.Instance.DoesAssetBundleExist(sceneName + "_scene")) {
				return;
			}
			
			StarProfileManager.ClearCumulativeTimes();
			StarProfileManager.StartProfile("gtGameManager>TotalLoadSceneTime", "from start transition to end");
			
			// The scene bundle load is started as a coroutine and not awaited, so it runs
			// alongside the fade out.
			if (!instance.ignoreAssetBundlesScenes) {
				instance.StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(sceneName + "_scene", true));
			}
			instance.BeginSceneTransition(sceneName);
		}
		
		/// <summary>
		/// Ends the scene transition.
		/// </summary>
		public static void EndSceneTransition() {
			// call the instance method to finish
			
			instance.FinishSceneTransition();
			
			// unload all asset bundles keep any that we mark for keeping.
			StarAssetBundleManager.Instance.unloadAll(false);
			
			// Stops the profile opened by StartSceneTransition, so the total measures from the
			// start call to this one.
			StarProfileManager.StopProfile("gtGameManager>TotalLoadSceneTime");
			StarProfileManager.GetCumulativeTimes();
		}
		
		#endregion Static Methods
		
		#region Members
		[SerializeField]
		[HideInInspector]
		protected string loadSceneName;

		/// <summary>
		/// Instantiated in FirstTimeStartup from transitionInfo and parented under the manager;
		/// Restart detaches it before destroying the manager's object so it is not destroyed along
		/// with it.
		/// </summary>
		[NonSerialized]
		public gtTransitionObject transitionObject;

		/// <summary>
		/// Overwritten on every first startup with gtGameScenes.GetDefaultScene, so the serialized
		/// value does not survive into play.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		public string defaultSceneName;

		/// <summary>
		/// The live HUD instance; debugHud holds the prefab it is created from.
		/// </summary>
		[NonSerialized]
		protected gtDebug.DebugHud debugHudObject;

		/// <summary>
		/// Every registered component in registration order; scene change notices walk it forwards
		/// and Restart destroys it backwards.
		/// </summary>
		private List<IGtComponent> componentList;
		/// <summary>
		/// Subset ticked every frame while not loading; AddUpdatableGtComponent adds to both lists,
		/// so every entry here is also in componentList.
		/// </summary>
		private List<IGtComponent> updatableComponentList;
		private gtApplication mainApplication;
		/// <summary>
		/// Set once the one-time part of FirstTimeStartup has run, so repeated Awake calls skip it.
		/// </summary>
		private bool isFirstTimeStartup;
		/// <summary>
		/// False until the first OnApplicationPause call, which is swallowed; it is never reset.
		/// </summary>
		private bool canCheckFocus;
		private bool hasDownloaded;
		/// <summary>
		/// With sceneChangeReady this forms a two-step handoff: PostSceneChange sets this, the next
		/// Update moves it to sceneChangeReady, and LateUpdate in that same frame raises the
		/// PostSceneChange event.
		/// </summary>
		private bool sceneJustChanged;
		private bool sceneChangeReady;
		private GfxDeviceRenderer currentRenderer;
		private gtEventHandler eventHandler;

		/// <summary>
		/// This is the current stage we are in. Only used in scenes that want to do something in stages.
		/// </summary>
		protected int	currentLoadingStage		= (int) EBaseGameManagerLoad_Stage.WaitForLoadScreen;
		/// <summary>
		/// Starts true, so registered components are not ticked until FinishLoading is called.
		/// </summary>
		protected bool isGameManagerLoading		= true;
		protected string loadingStatusText		= "Loading...";

		/// <summary>
		/// Set by BeginSceneTransition and consumed and cleared by OnFadeOutComplete.
		/// </summary>
		[NonSerialized]
		protected string targetSceneToLoad		= string.Empty;
		/// <summary>
		/// Moves None, then FadeOut, then Loading, then FadeIn, then back to None across one scene
		/// change; inTransition reports anything but None.
		/// </summary>
		[NonSerialized]
		protected TransitionType transitionType	= TransitionType.None;
		
		/// <summary>
		/// The logger.
		/// </summary>
		[HideInInspector]
		public gtLogger	Logger					= new gtLogger();
		
		/// <summary>
		/// The skip focus loss bool.
		/// </summary>
		[HideInInspector]
		public bool	skipFocusLoss				= true;
		
		/// <summary>
		/// The debug hud.
		/// </summary>
		[HideInInspector]
		public gtDebug.DebugHud debugHud		= null;
		
		/// <summary>
		/// Boolean to restart the game into instance of game ignoring the save
		/// </summary>
		[HideInInspector]
		public bool restartGame					= false;

		/// <summary>
		/// Boolean to start up the game with no save data when true.
		/// </summary>
		[HideInInspector]
		public bool newNetUser					= false;
		/// <summary>
		/// Disable all audio, does not stop coroutines just shuts off.
		/// </summary>
		[HideInInspector]
		public bool	disableAudio				= false;
		
		/// <summary>
		/// Disable loading of all scene asset bundles. so no Start, Awake will be called.
		/// </summary>
		[HideInInspector]
		public bool ignoreAssetBundlesScenes	= false;
		
		/// <summary>
		/// Disable loading of all data asset bundles. so everything gets at least a default.
		/// </summary>
		[HideInInspector]
		public bool	ignoreAssetBundlesGameData	= false;
		/// <summary>
		/// Vector you will need to do the 2x detection in the editor so it matches the device in game.
		/// </summary>
		[HideInInspector]
		public Vector2			threshold2x				= new Vector2(1920, 1080);
		
		/// <summary>
		/// The force 2x in editor toggle.
		/// </summary>
		[HideInInspector]
		public bool	force2xInEditor			= false;
		/// <summary>
		/// The variable table info.
		/// </summary>
		[HideInInspector]
		public VariableTableInfo variableTableInfo = new VariableTableInfo();

		/// <summary>
		/// SetScriptDefines sets this back to false on every startup call.
		/// </summary>
		[HideInInspector]
		public bool disableNetwork 				= false;
		/// <summary>
		/// The force use atlas toggle.
		/// </summary>
		[HideInInspector]
		public bool forceUseAtlas				= false;
		/// <summary>
		/// The texture atlases.
		/// </summary>
		[HideInInspector]
		public TextureAtlasInfo[] textureAtlases;
		
		/// <summary>
		/// transitionDuration is in the unit the tweens scale from: it is multiplied by 1000, so
		/// the default 1.0 passes 1000 to the tweener.
		/// </summary>
		[HideInInspector]
		public STransitionInfo transitionInfo;

		/// <summary>
		/// primaryLoadBuffer and serializationBuffer are handed to gtBufferManager.Create together
		/// with loadBufferCount at startup.
		/// </summary>
		[HideInInspector]
		public BufferInfo primaryLoadBuffer;
		[HideInInspector]
		public BufferInfo secondaryLoadBuffer;
		[HideInInspector]
		public BufferInfo serializationBuffer;
		[HideInInspector]
		public AudioManager audioManager;

		[HideInInspector]
		public string[] currencyTypes			= new string[0];
		
		[HideInInspector]
		public gtSerializationManager serializationManager;
		
		[HideInInspector]
		public QuestImporter questImporter;

		/// <summary>
		/// The analytics manager that sends custom analytics back to the server.
		/// </summary>
		[HideInInspector]
		public gtAnalyticsManager analyticsManager;

		// The time managers
		[HideInInspector]
		public gtTaskManager		taskManager;

		// The project manager
		[HideInInspector]
		public ProjectManager projectManager;

		/// <summary>
		/// Clamped at startup, so 0 or a negative count becomes 1 before the buffer manager is
		/// created.
		/// </summary>
		[HideInInspector]
		public int loadBufferCount 				= 1;
		
		[HideInInspector]
		public int maxABGroups = 20;
		
		/// <summary>
		/// When false no transition object is created and both fades are skipped, with the
		/// completion handlers called straight away.
		/// </summary>
		[HideInInspector]
		public bool doFade = true;

		/// <summary>
		/// Prefabs instantiated by CreateAdditionalComponents; null entries are skipped and the
		/// copies are registered but not ticked.
		/// </summary>
		[HideInInspector]
		public gtComponent[] additionalComponents = new gtComponent[0];

		/// <summary>
		/// Written by ExitScene and read by EnterScene, so EnterScene needs ExitScene to have run
		/// first.
		/// </summary>
		private string nextSceneName = string.Empty;
		
		/// <summary>
		/// When in editor this sets all the script defines, wed prefer to be able to turn
		/// it off from here but we cant seem to get the raise events to get your call backs.
		/// </summary>
		private void	SetScriptDefines() {
			// Runs on every FirstTimeStartup call, so whatever these toggles hold on the object,
			// they are false when startup continues.
			newNetUser		= false;
			disableNetwork	= false;
			debugHud		= null;
			force2xInEditor = false;
			forceUseAtlas	= false;
			StarSpineComponent.disableCharacters = false;
		}

		/// <summary>
		/// The returned int is cast straight to GfxDeviceRenderer, so the enum values must match
		/// the numbers this call returns.
		/// </summary>
		[DllImport ("AtlasWriter")]
		private static extern int GetRenderingDevice();
		#endregion Members

		#region Unity Callbacks
		
		/// <summary>
		/// Awake this instance.
		/// </summary>
		public void	Awake()
		{
			// OnStart runs only when FirstTimeStartup reports that setup ran, which needs play
			// mode and this object to be, or become, the singleton.
			if (FirstTimeStartup()) {
				OnStart();
			}
		}
		
		/// <summary>
		/// Update this instance.
		/// </summary>
		public void	Update()
		{
			// need to call awake
			if (managerInstance == null) {
				// If no singleton exists yet, this object tries to claim it before doing any frame
				// work.
				Awake();
			}
			
			// check if the game is playing
			if (!Application.isPlaying) {
				return;
			}
			
			//BackKeyManager
			if (BackKeyManager.Exists)
			{
				// The back key is polled before timers, tweens and events are advanced for the
				// frame.
				BackKeyManager.Instance.CheckBackKey();
			}
			
			// update time
			gtTimer.Update();
						
			// update tweener class
			gtTweener.Update();
			
			// update the event manager
			gtEventManager.Update();

			// dont update the components/modules if the game manager is currently loading
			if (!IsLoading) {
				// Null entries are skipped instead of removed; OnComponentDestroyed does the
				// pruning.
				for (int i = 0; i < updatableComponentList.Count; ++i ) {
					if(updatableComponentList[i]!=null)
					{
						updatableComponentList[i].Update();
					}
				}
			}
			
			// Because the flag moves here, the PostSceneChange event fires in the LateUpdate of
			// the first frame whose Update sees the change.
			if (sceneJustChanged) {
				sceneJustChanged = false;
				sceneChangeReady = true;
			}
			// Unlike component ticking, OnUpdate runs every frame, with the loading flag passed so
			// derived managers can run load steps.
			OnUpdate(isGameManagerLoading);
		}
		
		private void LateUpdate()
		{
			if (sceneChangeReady)
			{
				sceneChangeReady = false;
				// The scene name is read at raise time, so it names whatever level is loaded in
				// that frame.
				EventHandler.Raise(new gtEvent(ESceneTransition_Type.PostSceneChange, Application.loadedLevelName));
			}
		}
		
		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		public void	OnDestroy()
		{
			// Duplicate managers destroyed during startup also reach OnDestroy; they return here
			// so they do not unload the singleton's atlases and bundles.
			if (!managerInstance || managerInstance != this) {
				return;
			}
			
			OnManagerDestroy();
			AtlasManager.Cleanup();

			AssetBundleManager.UnloadAll();
		}
		
		public void	OnApplicationQuit()
		{
			OnAppExit();
		}
		
		public void	OnApplicationPause(bool focusStatus)
		{
			// The first pause callback only arms the flag, so neither focus handler runs for it.
			if (!canCheckFocus) {
				canCheckFocus = true;
				return;
			}
			// A false pause flag means the app is running again and is treated as gaining focus;
			// true is treated as losing it.
			if (!focusStatus)
			{
				gtLogger.Log("managers", "Application gained focus");
				OnGainFocus();
			}
			else
			{
				OnLoseFocus();
			}
		}
		#endregion Unity Callbacks

		#region gtGameScene Wrapper
		/// <summary>
		/// Helper method to update the game scenes in the build.
		/// </summary>
		public void UpdateScenesInBuild() {
			gtGameScenes.UpdateScenesInBuild();
		}
		#endregion gtGameScene Wrapper

		#region gtGameManager

		#region Core Methods
		/// <summary>
		/// Restarts the game.
		/// </summary>
		public void	Restart() {
			
			// Entering the loading state first stops Update from ticking components while they are
			// torn down.
			StartLoading();
			
			updatableComponentList.Clear();
			
			// destroy all the component objects
			for (int i = componentList.Count - 1; i >= 0; --i) {
				// Walking backwards tolerates a component's destroyed event removing it from
				// componentList mid-loop without skipping the next entry.
				componentList[i].DestroyComponent();
			}
			componentList.Clear();

			// Cleared so the next manager's startup is not skipped, even though this object is
			// destroyed below.
			isFirstTimeStartup = false;

			// String manager and scene data are reset, and the UI singletons dropped, so the
			// reloaded start scene builds them afresh.
			gtScriptableObject<gtStringManager>.Destroy();
			gtGameScenes.ClearInstance();
			gtGameScenes.Create();
			gtSingleton<QuestUIManager>.Destroy();
			gtSingleton<StarChatUIManager>.Destroy();

			// re-create the game manager
			if (transitionObject != null) {
				// Detached so DestroyImmediate on the manager does not take the transition object
				// with it.
				transitionObject.transform.SetParent(null, true);
			}
			// DestroyImmediate runs OnDestroy at once while this is still the singleton, so the
			// destroy hook, atlas cleanup and bundle unload all happen here; the destroyed
			// reference then compares equal to null, letting the next manager claim the singleton.
			DestroyImmediate(instance.gameObject);
			
			// reload the game
			Application.LoadLevel("loadscene");

			isGameManagerLoading = true;
		}
		
		/// <summary>
		/// Wips the save by restarting the app and it will not pass a save state into play
		/// </summary>
		public virtual void WipeSave(bool keepLocalFriends) {

			if (keepLocalFriends) {
				// Copied into a new list so later changes to the player's friend list do not alter
				// what the wipe keeps.
				wipeSaveKeepLocalFriends = new List<string>(StarPlayerInfo.Instance.LocalFriendPlayerZenmetorIDs);
			}
			else {
				wipeSaveKeepLocalFriends.Clear();
			}
				
			wipeSave = true;
			Restart();
		}

		/// <summary>
		/// Puts the game manager back into its loading state.
		/// </summary>
		public void StartLoading() {
			// Resets the stage to WaitForLoadScreen; OnFadeInComplete in loadscene later moves it
			// back to SetDeviceID.
			currentLoadingStage = (int) EBaseGameManagerLoad_Stage.WaitForLoadScreen;
			isGameManagerLoading = true;
		}

		/// <summary>
		/// Marks the game manager as done loading.
		/// </summary>
		public void FinishLoading() {
			isGameManagerLoading = false;
		}

		/// <summary>
		/// Adds a component that gets updated every frame while not loading.
		/// </summary>
		public void AddUpdatableGtComponent(IGtComponent component) {
			// Added to the ticked list first, then registered through AddGtComponent, which also
			// hooks its destroyed event.
			updatableComponentList.Add(component);
			AddGtComponent(component);
		}

		/// <summary>
		/// Returns the registered component of the exact given type, or the default if there is none.
		/// </summary>
		public T GetGtComponent<T>() where T : IGtComponent {
			// Matches the exact runtime type only, so a subclass of T is not returned; the first
			// match in registration order wins and no match gives null for reference types.
			Type componentType = typeof(T);
			for (int i = 0; i < componentList.Count; ++i) {
				if (componentList[i].GetType() == componentType) {
					return (T)componentList[i];
				}
			}
			return default(T);
		}

		/// <summary>
		/// Returns the custom game manager's loading message.
		/// </summary>
		/// <returns></returns>
		public virtual string GetLoadingMessage() {
			return loadingStatusText;
		}
		
		/// <summary>
		/// An easy function to handle load the last save since we keep it in the game
		/// manager.
		/// </summary>
		public virtual bool	LoadLastSaveLocation() {
			// The base version loads nothing; it only reports false while loading and true
			// otherwise.
			if(IsLoading){
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Handles a game event. Override for custom handling.
		/// </summary>
		public virtual void HandledGameEvent(string eventName, List<object> eventParams) {
		}

		/// <summary>
		/// An easy function to handle load the previous location since we keep it in the game
		/// manager in the locationHistory variable.
		/// </summary>
		public virtual bool	LoadPreviousLocation() {
			// Same rule as LoadLastSaveLocation: false during loading, true otherwise, with no
			// load done in the base class.
			if(IsLoading) {
				return false;
			}
			return true;
		}
		#endregion Core Methods
	
		#region Event Methods
		/// <summary>
		/// Raises the new event.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="func">Func.</param>
		public void	AddCallback(Enum type, gtEventHandler.CallbackFunction func, object userData) {
			// Always passes true as the final argument to the handler.
			EventHandler.AddCallback(type, func, userData, true);
		}

		public void AddCallback(Enum type, MethodInfo method, object userData) {
			EventHandler.AddCallback(type, method, userData);
		}
		
		/// <summary>
		/// Removes all callbacks for the event type.
		/// </summary>
		/// <param name="type"> Enum type of callbacks to remove. </param>
		public void RemoveCallbacks(Enum type) {
			EventHandler.RemoveCallbacks(type);
		}

		public void RemoveCallbacks(Enum type, gtEventHandler.CallbackFunction func) {
			EventHandler.RemoveCallbacks(type, func);
		}
		
		/// <summary>
		/// Raises the event.
		/// </summary>
		/// <param name="code">Event Code.</param>
		public void	Raise(gtEvent pEvent) {
			EventHandler.Raise(pEvent);
		}
		
		/// <summary>
		/// Raises the event that calls all languageChangeCallback with the params.
		/// </summary>
		public virtual void	OnLanguageChange(gtEvent locEvent) {
			// UserData must hold a boxed bool; any other value makes this cast throw. In play mode
			// a true value restarts and clears the language listeners, a false value does nothing,
			// and in edit mode the event is re-raised.
			bool doRestart = (bool)locEvent.UserData;
			// are we in the game?
			if (Application.isPlaying && doRestart) {
				// check gtPreferences, default for this call
				instance.Restart();

				// clear all the language change callbacks
				gtLocalizationManager.ClearLanguageChangeListeners();
			}
			else if(!Application.isPlaying) {
				Raise(locEvent);
			}
		}
		#endregion Event Methods
		
		#region Update/Load/Restart Information

		#region Exit/Restart
		/// <summary>
		/// Raises the restart event.
		/// </summary>
		/// <param name="sceneName">SceneName.</param>
		protected virtual string OnRestart(bool destroyObject)
		{
			// The argument is ignored; the base version always returns the load scene name.
			return gtGameScenes.GetLoadScene();
		}
		
		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		protected virtual void	OnManagerDestroy() {

		}
		
		/// <summary>
		/// Raises the app exit event.
		/// </summary>
		protected virtual void OnAppExit()
		{
			// Tears down the logger and the string and localization managers when the application
			// quits.
			gtLogger.Destroy();
			gtScriptableObject<gtStringManager>.Destroy();
			gtScriptableObject<gtLocalizationManager>.Destroy();
		}
		#endregion Exit/Restart

		#region Game Event Methods
		/// <summary>
		/// Raises the lose focus event.
		/// </summary>
		protected virtual void OnLoseFocus()
		{
		}
		
		/// <summary>
		/// Raises the gain focus event.
		/// </summary>
		protected virtual void OnGainFocus()
		{
		}
		#endregion Game Event Methods
		
		#region Load Methods

		/// <summary>
		/// Raises the start event.
		/// </summary>
		protected virtual void OnStart()
		{
			if (!Application.isPlaying) {
				return;
			}
		}
		
		/// <summary>
		/// Raises the editor recompile event.
		/// </summary>
		protected virtual void OnEditorRecompile() {
			
			// create atlas manager
			AtlasManager.Initialize(textureAtlases);
			
			// create the localization manager
			if (!gtScriptableObject<gtLocalizationManager>.Exists()) {
				// Unlike LoadTimeStartup, these managers are created only when missing.
				gtScriptableObject<gtLocalizationManager>.Create();
			}
			
			// create the string manager
			if (!gtScriptableObject<gtStringManager>.Exists()) {
				gtScriptableObject<gtStringManager>.Create();
			}
			
			UpdateScenesInBuild();
		}
		
		protected virtual void OnFirstTimeStartup()
		{
			// With background running off, the app pauses while it lacks focus, which drives
			// OnApplicationPause.
			Application.runInBackground = false;
		}

		/// <summary>
		/// Raises the load time startup event.
		/// </summary>
		protected virtual void OnLoadTimeStartup()
		{
		}
		
		/// <summary>
		/// Raises the load from web event.
		/// </summary>
		protected virtual bool OnLoad()
		{
			// The base version always reports success.
			return true;
		}
		
		/// <summary>
		/// Raises the update event. Called every 'frame'. Load and Restart hijack this call.
		/// 
		/// Use the load for your custom logic to handle updating different objects.
		/// </summary>
		/// <param name="isLoading">If set to <c>true</c> the game manager is loading.</param>
		protected virtual void OnUpdate(bool isLoading)
		{
		}
		
		/// <summary>
		/// Raises the update check callback event called by the app updater when it is finished checking for updates.
		/// </summary>
		protected virtual void UpdateCheckCallback(bool success, int numAssets, string updateTitle, string updateMsg, object appJSONNode) {
		}

		/// <summary>
		/// Sets up the singleton and the core systems the first time the manager wakes up.
		/// </summary>
		/// <returns><c>true</c> if the startup ran; otherwise, <c>false</c>.</returns>
		private bool FirstTimeStartup() {
			// CreateSingleton fails only in play mode when another manager already holds the
			// singleton; that newer object is destroyed and startup stops.
			if (!CreateSingleton() && instance.gameObject != gameObject) {
				DestroyImmediate(gameObject);
				return false;
			}

			// In edit mode the object still claims the singleton but none of the runtime setup
			// runs.
			if (!Application.isPlaying) {
				return false;
			}

			SetScriptDefines();

			if (componentList == null) {
				componentList = new List<IGtComponent>();
			}
			if (updatableComponentList == null) {
				updatableComponentList = new List<IGtComponent>();
			}

			Logger.SetAsSingleton();

			// Everything below runs once per manager object.
			if (isFirstTimeStartup) {
				return false;
			}

			// Keeps the screen from dimming for the whole session.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			APluginManager.InitPluginsInAwake();

			// release builds never use the debug options
			if (!Debug.isDebugBuild) {
				debugHud		= null;
				disableAudio	= false;
				skipFocusLoss	= false;
				force2xInEditor	= false;
			}

			isFirstTimeStartup = true;

			currentRenderer = (GfxDeviceRenderer)GetRenderingDevice();
			gtApplication.SetApplication(out mainApplication);
			gtHelpers.Random_Seed();
			gtDevice.CreateDeviceID();

			// create the debug hud
			if (Debug.isDebugBuild && debugHudObject == null && debugHud != null) {
				debugHudObject = Instantiate<gtDebug.DebugHud>(debugHud);
				debugHudObject.StartLogToFile(0, new string[1]);
				debugHudObject.transform.SetParent(transform);
				debugHudObject.transform.localScale = Vector3.one;
			}

			if (loadBufferCount < 1) {
				loadBufferCount = 1;
			}
			// Destroyed before creating so a restarted manager gets fresh buffers rather than ones
			// built with the old settings.
			gtBufferManager.Destroy();
			gtBufferManager.Create(primaryLoadBuffer, serializationBuffer, loadBufferCount);

			// create the transition object
			if (transitionObject == null && transitionInfo.transitionObject != null && doFade) {
				transitionObject = Instantiate<gtTransitionObject>(transitionInfo.transitionObject);
				transitionObject.transform.SetParent(transform);
				transitionObject.transform.localScale = Vector3.one;
			}

			gtTimer.Create();
			gtTweener.Create();
			defaultSceneName = gtGameScenes.GetDefaultScene();

			AtlasManager.Initialize(textureAtlases);
			OnFirstTimeStartup();

			// When play starts directly in another scene, all data managers are created here at
			// once; in loadscene this is skipped.
			if (!Application.loadedLevelName.Equals("loadscene")) {
				LoadTimeStartup();
			}
			return true;
		}

		/// <summary>
		/// Creates all the managers at once, without loading their asset bundles.
		/// </summary>
		public bool LoadTimeStartup() {
			// Creates every manager in the same order as LoadManagersCo but loads no asset
			// bundles, so each manager uses whatever data it can reach without them.
			gtScriptableObject<gtLocalizationManager>.Create();
			gtScriptableObject<gtStringManager>.Create();
			CreateSerializationManager();
			gtVariableTable.Create(variableTableInfo);
			CreateQuestImporter();
			CreateTaskManager();
			CreateProjectManager();
			CreateAdditionalComponents();

			// PostLoad runs only after all managers exist, so it can rely on them.
			if (gtSingleton<ChatDataManager>.Exists()) {
				gtSingleton<ChatDataManager>.PostLoad();
			}

			OnLoadTimeStartup();
			return true;
		}

		/// <summary>
		/// Loads the data bundles and creates the managers step by step, updating the load screen.
		/// </summary>
		public IEnumerator LoadManagersCo() {
			// Each step first updates the load screen; the last argument counts the steps from 1
			// to 10.
			StarProjectLoadScene.UpdateLoadText("Initialize Characters", 2, 1);
			// Character prefab setup is awaited before any other manager is created.
			yield return StartCoroutine(StarGameManager.Instance.GetComponent<StarNPCPrefabManager>().SetupCharacterPrefabs());
			Resources.UnloadUnusedAssets();

			StarProjectLoadScene.UpdateLoadText("Create Localization Manager", 2, 2);
			string localizationBundleName = "localization_" + gtLocalizationManager.GetCurrentLanguageCode();
			if (!ignoreAssetBundlesGameData) {
				// The bundle name carries the current language code, so a code of en loads
				// localization_en.
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(localizationBundleName, false));
			}
			// Each data manager is created only after its bundle has finished loading, so it can
			// read from it; most bundles are unloaded right after creation.
			gtScriptableObject<gtLocalizationManager>.Create();
			if (!ignoreAssetBundlesGameData) {
				StarAssetBundleManager.Instance.unloadAssetBundle(localizationBundleName, true);
			}

			StarProjectLoadScene.UpdateLoadText("Create String Manager", 2, 3);
			if (!ignoreAssetBundlesGameData) {
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("strings", false));
			}
			gtScriptableObject<gtStringManager>.Create();
			if (!ignoreAssetBundlesGameData) {
				StarAssetBundleManager.Instance.unloadAssetBundle("strings", true);
			}

			StarProjectLoadScene.UpdateLoadText("Create Serialization Manager", 2, 4);
			CreateSerializationManager();

			StarProjectLoadScene.UpdateLoadText("Load/Create Variable Table", 2, 5);
			if (!ignoreAssetBundlesGameData) {
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("lists", false));
			}
			// The variable table is created while the lists bundle is loaded.
			gtVariableTable.Create(variableTableInfo);
			if (!ignoreAssetBundlesGameData) {
				StarAssetBundleManager.Instance.unloadAssetBundle("lists", true);
			}

			StarProjectLoadScene.UpdateLoadText("Load/Create Quest Table", 2, 6);
			if (!ignoreAssetBundlesGameData) {
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("quests", false));
			}
			CreateQuestImporter();
			if (!ignoreAssetBundlesGameData) {
				StarAssetBundleManager.Instance.unloadAssetBundle("quests", true);
			}

			StarProjectLoadScene.UpdateLoadText("Create Task Manager", 2, 7);
			// The task manager needs no bundle of its own at this point.
			CreateTaskManager();

			StarProjectLoadScene.UpdateLoadText("Create Project Manager", 2, 8);
			if (!ignoreAssetBundlesGameData) {
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("projects", false));
			}
			CreateProjectManager();

			StarProjectLoadScene.UpdateLoadText("Create Additional Components", 2, 9);
			// Additional components are created after the core managers, so they can find them.
			CreateAdditionalComponents();

			StarProjectLoadScene.UpdateLoadText("Initialize Quest Data", 2, 10);
			if (gtSingleton<ChatDataManager>.Exists()) {
				gtSingleton<ChatDataManager>.PostLoad();
			}

			// Both bundles are awaited before OnLoadTimeStartup so derived managers can read their
			// data there.
			if (!ignoreAssetBundlesGameData) {
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("commandlists", false));
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("tasks", true));
			}
			OnLoadTimeStartup();
			if (!ignoreAssetBundlesGameData) {
				StarAssetBundleManager.Instance.unloadAssetBundle("commandlists", true);
			}

			Resources.UnloadUnusedAssets();
			// Moves the load screen on only after every manager exists and unused assets are
			// released, then asks for a save with false.
			StarProjectLoadScene.NextLoadStage(null);
			StarGameManager.Instance.DemandSave(false);
		}

		private void CreateSerializationManager() {
			// Each call adds a new child object under the manager, so it lives across loads with
			// the manager; it is not registered in componentList.
			GameObject serializationObject = new GameObject("StarDownloadManager");
			StarProtoBufSerialization serialization = serializationObject.AddComponent<StarProtoBufSerialization>();
			serializationObject.transform.SetParent(transform);
			serialization.Init();
		}

		private void CreateQuestImporter() {
			QuestImporter importer = null;
			// Instantiates a fresh copy of the assigned prefab; a missing prefab only logs a
			// warning and registers nothing.
			CreateComponent<QuestImporter>(questImporter, out importer);
			if (importer == null) {
				gtLogger.LogWarning("managers", "Quest Importer static component is not attached to the game manager.");
			}
			else {
				importer.transform.SetParent(transform);
				AddGtComponent(importer);
			}
		}

		private void CreateProjectManager() {
			ProjectManager manager = null;
			// Unlike the quest importer and task manager, a missing prefab here is silently
			// skipped.
			CreateComponent<ProjectManager>(projectManager, out manager);
			if (manager != null) {
				manager.transform.SetParent(transform);
				AddGtComponent(manager);
			}
		}

		private void CreateTaskManager() {
			gtTaskManager manager = null;
			// A missing prefab logs a warning and leaves the task manager unregistered.
			CreateComponent<gtTaskManager>(taskManager, out manager);
			if (manager == null) {
				gtLogger.LogWarning("managers", "Task Manager static component is not attached to the game manager.");
			}
			else {
				manager.transform.parent = transform;
				AddGtComponent(manager);
			}
		}

		/// <summary>
		/// Each non-null prefab becomes a child instance registered for scene notices but not for
		/// per-frame updates.
		/// </summary>
		public void CreateAdditionalComponents() {
			for (int i = 0; i < additionalComponents.Length; ++i) {
				if (additionalComponents[i] == null) {
					continue;
				}

				gtComponent component = null;
				CreateComponent<gtComponent>(additionalComponents[i], out component);
				if (component != null) {
					component.transform.SetParent(transform);
					AddGtComponent(component);
				}
			}
		}

		/// <summary>
		/// The copy is left as a root object; callers parent it under the manager.
		/// </summary>
		private void CreateComponent<T>(T prefab, out T result) where T : gtComponent {
			result = null;
			if (prefab == null) {
				return;
			}
			result = Instantiate<T>(prefab);
		}
		#endregion Load Methods

		#endregion Update/Load/Restart Information

		#region Component Methods
		/// <summary>
		/// Makes this the one and only game manager.
		/// </summary>
		protected bool CreateSingleton() {
			// In play mode a second manager is refused; in edit mode it takes over, and a derived
			// manager replaces a plain gtGameManager by destroying its object.
			if (managerInstance != null && managerInstance != this) {
				if (Application.isPlaying) {
					return false;
				}

				// a derived game manager replaces the base one
				if (managerInstance.GetType() == typeof(gtGameManager) && GetType() != typeof(gtGameManager)) {
					DestroyImmediate(managerInstance.gameObject);
				}
			}

			if (Application.isPlaying) {
				// Keeps the manager, and everything parented under it, alive across scene loads.
				DontDestroyOnLoad(this);
			}

			managerInstance = this;
			return true;
		}

		private void OnComponentDestroyed(gtEvent evnt) {
			// Removes the object the event carries in UserData from both lists, then drops any
			// null entries left in them.
			componentList.Remove((IGtComponent)evnt.UserData);
			updatableComponentList.Remove((IGtComponent)evnt.UserData);

			componentList.RemoveAll(component => component == null);
			updatableComponentList.RemoveAll(component => component == null);
		}

		private void AddGtComponent(IGtComponent component) {
			componentList.Add(component);
			// Hooks the destroyed event so the lists prune themselves when a component is
			// destroyed.
			component.EventHandler.AddCallback(EObjectEvent_Type.Destroyed, OnComponentDestroyed, null, true);
		}
		#endregion Component Methods
		
		#region Scene Transition Methods
		/// <summary>
		/// Leaves the current scene and loads the in-between loading level.
		/// </summary>
		/// <param name="sceneName">Scene name.</param>
		public void ExitScene(string sceneName) {
			// The current location is exited before components get their pre-change notice.
			if (currentLocation) {
				currentLocation.ExitLocation();
			}

			StarProfileManager.StartProfile("gtGameManager>PreSceneChange", "running Pre Scene Change logic");
			// Components are told about the change while the old scene is still loaded.
			instance.PreSceneChange(sceneName);
			StarProfileManager.StopProfile("gtGameManager>PreSceneChange");

			// Captured before loading the in-between level, since the loaded name changes after
			// that.
			string currentSceneName = Application.loadedLevelName;
			nextSceneName = sceneName;
			ZenmetorCrittercism.LeaveBreadcrumb("ExitScene " + currentSceneName);

			StarProfileManager.StartProfile("gtGameManager>LoadLevelUnity", "unity loadlevel call");
			// Loads the in-between level rather than the target; EnterScene loads the target
			// later.
			Application.LoadLevel("loadlevel");
			StarProfileManager.StopProfile("gtGameManager>LoadLevelUnity");

			// Reloading the same scene keeps its bundle; moving elsewhere unloads the old one.
			if (currentSceneName != nextSceneName) {
				StarAssetBundleManager.Instance.unloadAssetBundleForce(currentSceneName + "_scene", true);
			}
		}

		/// <summary>
		/// Loads the scene chosen in ExitScene.
		/// </summary>
		public IEnumerator EnterScene() {
			// Uses the scene chosen by ExitScene, so ExitScene must run first.
			ZenmetorCrittercism.SetValue(nextSceneName, "Scene");

			StarProfileManager.StartProfile("gtGameManager>LoadSceneAssetBundle", "Loading Scene Asset");
			if (!ignoreAssetBundlesScenes) {
				// Waits for the scene bundle, then one extra frame before loading the level.
				yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle(nextSceneName + "_scene", true));
			}
			yield return null;
			StarProfileManager.StopProfile("gtGameManager>LoadSceneAssetBundle");

			ZenmetorCrittercism.LeaveBreadcrumb("EnterScene " + nextSceneName);

			StarProfileManager.StartProfile("gtGameManager>LoadLevelUnity", "unity loadlevel call");
			Application.LoadLevel(nextSceneName);
			StarProfileManager.StopProfile("gtGameManager>LoadLevelUnity");

			StarProfileManager.StartProfile("gtGameManager>PostSceneChange", "Post Scene Change logic");
			// PostSceneChange sets the flag that makes the next Update and LateUpdate raise the
			// PostSceneChange event.
			instance.PostSceneChange(nextSceneName);
			StarProfileManager.StopProfile("gtGameManager>PostSceneChange");
		}

		/// <summary>
		/// Begins the scene transition.
		/// </summary>
		/// <param name="sceneName">Scene name.</param>
		protected virtual void BeginSceneTransition(string sceneName)
		{						
			// The pre-fade event is raised even when the call is then ignored below.
			EventHandler.Raise(new gtEvent(ESceneTransition_Type.PreFadeOut, sceneName));

			// ignore the call, we cant make new ones until it finishes this current change
			if (transitionType == TransitionType.FadeOut) {
				// Only an ongoing fade out blocks a new transition; calls during Loading or FadeIn
				// go ahead.
				return;
			}

			// Pending rewards are triggered before the fade starts.
			if (gtStaticComponent<gtRewardManager>.Exists()) {
				gtStaticComponent<gtRewardManager>.Instance.TriggerAllRewards();
			}
			
			// set the transition type
			transitionType = TransitionType.FadeOut;
			targetSceneToLoad = sceneName;
			
			// havent setup transition info
			if (transitionObject == null || !doFade) {
				// Without a fade, the completion handler runs at once with the state already
				// FadeOut, so ExitScene runs immediately.
				OnFadeOutComplete(null);
				return;
			}
			
			// The image is shown before tweening; the alpha arguments run from 1.0 to 0.0 here and
			// the reverse in FinishSceneTransition.
			transitionObject.image.gameObject.SetActive(true);
			
			// fade out
			gtTweener.AddTween(transitionObject, transitionInfo.transitionDuration * 1000, gtTweener.EProgressStyle.EaseInOut, true, false).TweenAlpha(1.0f, 0.0f).WithCallback(OnFadeOutComplete, null);
		}
		
		/// <summary>
		/// Runs the same tween with the caller's callback but changes neither transitionType nor
		/// the target scene; it expects transitionObject to exist.
		/// </summary>
		public void FadeOutWithCallback(gtTweenObject.TweenCallbackFunction tweenCb, object userData = null)
		{
			transitionObject.image.gameObject.SetActive(true);
			gtTweener.AddTween(transitionObject, transitionInfo.transitionDuration * 1000, gtTweener.EProgressStyle.EaseInOut, true, false).TweenAlpha(1.0f, 0.0f).WithCallback(tweenCb, userData);
		}
		
		/// <summary>
		/// Finishes the scene transition.
		/// </summary>
		protected virtual void FinishSceneTransition()
		{
			// set our transition type
			transitionType = TransitionType.FadeIn;
			
			// havent setup the transition info
			if (transitionObject == null || !doFade || !transitionObject.image.gameObject.activeSelf) {
				// The fade in is skipped when no fade object exists, fading is off, or the image
				// is already hidden, as when no fade out ran.
				OnFadeInComplete(null);
				return;
			}
			
			// bye-bye load
			if (transitionObject != null) {
				// Pairs with TurnOnLoad in OnFadeOutComplete.
				transitionObject.TurnOffLoad();
			}
			
			transitionObject.image.gameObject.SetActive(true);
			
			// fade in
			gtTweener.AddTween(transitionObject, transitionInfo.transitionDuration * 1000, gtTweener.EProgressStyle.EaseInOut, true, false).TweenAlpha(0.0f, 1.0f).WithCallback(OnFadeInComplete, null);
		}
		
		protected virtual void PreSceneChange(string sceneName) {
			// Started on the persistent manager, so the coroutine survives the level load and
			// clears fonts after it.
			StartCoroutine(ClearAllFontCharacterData());

			// Components hear the change in registration order.
			for (int i = 0; i < componentList.Count; ++i) {
				componentList[i].OnPreSceneChange(sceneName);
			}
		}
		
		protected virtual void PostSceneChange(string sceneName) {
			// Sets the flag first, so the event is queued even if a component's handler adds more
			// work.
			sceneJustChanged = true;
			for (int i = 0; i < componentList.Count; ++i) {
				
				componentList[i].OnSceneChange();
			}
		}
		
		/// <summary>
		/// Ends the scene transition.
		/// </summary>
		protected virtual void OnFadeOutComplete(gtEvent evnt)
		{
			// ExitScene runs only if the state is still FadeOut; the target is cleared so it
			// cannot be entered twice.
			if (transitionObject != null) {
				transitionObject.TurnOnLoad();
			}

			if (transitionType == TransitionType.FadeOut) {
				instance.ExitScene(targetSceneToLoad);
				targetSceneToLoad = string.Empty;
			}
			
			transitionType = TransitionType.Loading;
		}
		
		/// <summary>
		/// Raises the fade in complete event.
		/// </summary>
		protected virtual void OnFadeInComplete(gtEvent evnt)
		{						
			// Hides the fade image and ends the transition.
			if (transitionObject != null) {
				transitionObject.image.gameObject.SetActive(false);
			}
			transitionType = TransitionType.None;
			
			// Finishing a fade in on loadscene restarts the stage sequence at SetDeviceID.
			if (SceneManager.GetActiveScene().name.Equals ("loadscene")) {
				currentLoadingStage = (int) EBaseGameManagerLoad_Stage.SetDeviceID;
			}
		}

		/// <summary>
		/// Returns whether a scene transition is in progress.
		/// </summary>
		public bool inTransition() {
			return transitionType != TransitionType.None;
		}

		/// <summary>
		/// Waits a few frames, then clears the cached character data of every font used by a text in the scene.
		/// </summary>
		private IEnumerator ClearAllFontCharacterData() {
			// Waits five end-of-frame points before clearing fonts.
			int waitFrames = 5;
			while (waitFrames > 0) {
				yield return new WaitForEndOfFrame();
				waitFrames--;
			}

			List<Font> clearedFonts = new List<Font>();
			Text[] textObjects = FindObjectsOfType<Text>();
			foreach (Text textObject in textObjects) {
				// Each font is handled once; a null font is recorded but has nothing cleared.
				if (!clearedFonts.Contains(textObject.font)) {
					clearedFonts.Add(textObject.font);
					if (textObject.font != null) {
						// Discards the font's cached character data.
						textObject.font.characterInfo = null;
					}
				}
			}
		}
		#endregion Scene Transition Methods
		#endregion gtGameManager
		
		#region pellaNo
		/// <summary>
		/// Serializable class for transition.
		/// </summary>
		[Serializable]
		public class STransitionInfo {
			public gtTransitionObject	transitionObject;
			public gtTweener.EProgressStyle tweenProgressStyle   = gtTweener.EProgressStyle.EaseInOut;
			/// <summary>
			/// Multiplied by 1000 when tweens are built, so 1.0 passes 1000 to the tweener.
			/// </summary>
			public float				transitionDuration		= 1.0f;
			public bool					useFixedGameTime		= true;
		}
		#endregion pellaNo
		
		#region Enums
		/// <summary>
		/// Request type to pass
		/// </summary>
		public enum EAssetUpdaterState {
			
			kAssetUpdaterState_None,
			kAssetUpdaterState_CheckNeeded,
			kAssetUpdaterState_Checking,
			kAssetUpdaterState_CheckFailed,
			kAssetUpdaterState_CheckSucceeded,
			kAssetUpdaterState_Downloading,
			kAssetUpdaterState_Complete,
			
			/// <summary>
			/// Values count from 0, so this equals the number of real states, 7.
			/// </summary>
			kAssetUpdaterState_Count
		}
		
		/// <summary>
		/// It serves the full purpose of looking like if/else statements if you read it.
		/// -1 DISABLED can be used to platform agnostic locking. (ie: LocationData.loadStageLock == -1) if you dont care if its in editor or build
		/// 
		/// if you need to test it out on device pass in the force no web bit
		/// (ie: -gt-flags "force o web")
		/// 
		/// If we cant locate in editor we will use a file to determine which state to lock on.
		/// </summary>
		public enum EBaseGameManagerLoad_Stage {
			// Where we start up
			SetDeviceID,
			
			CheckForUpdates,
			WaitForServerResponse,
			LoadBundles,
			WaitForBundles,
			FetchWebBuild,
			WaitingForWebBuild,
			CheckGameManagerUpdate,
			
			/// <summary>
			/// Values count from 0 at SetDeviceID, so LastStage is 8 and WaitForLoadScreen, listed
			/// after it, is 9; StartLoading stores 9 and a fade in on loadscene stores 0.
			/// </summary>
			LastStage,
			
			// Where we finish up
			WaitForLoadScreen,
			/// <summary>
			/// Set explicitly to -1, outside the counted range.
			/// </summary>
			Disabled	= -1
		}
		
		/// <summary>
		/// Gfx Device Renderer.
		/// </summary>
		public enum GfxDeviceRenderer
		{
			/// <summary>
			/// Numbered explicitly because CurrentRenderer is a direct cast of the native int; a
			/// number with no entry still casts, just to an unnamed value.
			/// </summary>
			kGfxRendererOpenGL	= 0,
			kGfxRendererD3D9		= 1,
			kGfxRendererD3D11		= 2,
			kGfxRendererGCM		= 3,
			kGfxRendererNull		= 4,
			kGfxRendererHollywood	= 5,
			kGfxRendererXenon		= 6,
			kGfxRendererOpenGLES_Obsolete = 7,
			kGfxRendererOpenGLES20Mobile = 8,
			kGfxRendererMolehill_Obsolete = 9,
			kGfxRendererOpenGLES20Desktop_Obsolete = 10,
			kGfxRendererOpenGLES30 = 11,
			/// <summary>
			/// Follows 11, so it is 12.
			/// </summary>
			kGfxRendererCount
		};
		
		/// <summary>
		/// Transition type states.
		/// </summary>
		public enum TransitionType {
			FadeIn,
			FadeOut,
			Loading,
			/// <summary>
			/// None is last, so it is not the enum default 0; the transitionType field sets None
			/// explicitly.
			/// </summary>
			None,
		}
		#endregion Enums
	}
}
