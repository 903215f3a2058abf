/*
 * Plays UI and game sound effects grouped by trigger event. Each sfxTriggerEvent value gets its
 * own sfxTriggerGroup, which owns one child AudioSource and a table from hashed string keys to
 * SoundEffect entries. Setup builds the groups, registers the clips and hooks PlaySoundEffect on
 * the shared event handler for each trigger type. Callers raise events through TriggerSFX, and the
 * handler turns the event type into a group index and its user data into a key hash. The static
 * entry points do nothing until the sfx asset bundle load started by Setup completes and Exists
 * turns true.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using pellaNo;
using pellaNo.Collections;
using pellaNo.Manager;

public class StarSFXManager : MonoBehaviour
{
	/// <summary>
	/// Holds only a clip filename. The clip is looked up each time clip is read: from the "sfx"
	/// asset bundle when it is loaded, otherwise from Resources under the SFXInBuild folder. A
	/// missing clip is logged and returned as null.
	/// </summary>
	public class SoundEffect
	{
		private string sfxFilename;

		private string sfxPath
		{
			get
			{
				return "SFXInBuild/";
			}
		}

		public string sfxFullPath
		{
			get
			{
				return sfxPath + sfxFilename;
			}
		}

		public AudioClip clip
		{
			get
			{
				AudioClip audioClip;
				if (StarAssetBundleManager.Instance.IsAssetBundleLoaded("sfx"))
				{
					audioClip = StarAssetBundleManager.Instance.LoadAssetFile<AudioClip>("sfx", sfxFilename);
				}
				else
				{
					audioClip = Resources.Load(sfxFullPath) as AudioClip;
				}
				if (audioClip == null)
				{
					gtLog.LogErrorFormat("SoundEffect", "Missing clip {0}", sfxFilename);
				}
				return audioClip;
			}
		}

		public SoundEffect(string fileName)
		{
			sfxFilename = fileName;
		}
	}

	/// <summary>
	/// Plays at most one clip at a time, because its single AudioSource is stopped before each new
	/// clip. A second trigger in the same group therefore cuts off the first, while different
	/// groups can sound together. Keys are stored as gtHelpers.Hash values, and the DEFAULT key is
	/// the fallback entry.
	/// </summary>
	public class sfxTriggerGroup
	{
		private AudioSource effectSource;

		private gtHashTable<SoundEffect> effectMap;

		/// <summary>
		/// When set, every clip from this group fades the music out for the clip's length.
		/// </summary>
		public bool dimMusic;

		/// <summary>
		/// When set, only clips picked by a non-default key fade the music, and the DEFAULT entry
		/// plays over it.
		/// </summary>
		public bool dimNonDefault;

		public sfxTriggerGroup(AudioSource src)
		{
			effectMap = new gtHashTable<SoundEffect>();
			effectSource = src;
		}

		public void Add(SoundEffect effect, string effectKey)
		{
			// A null or empty key registers the effect as the group's fallback entry.
			if (effectKey == null || effectKey.Length == 0)
			{
				effectKey = defaultKey;
			}
			int hash = gtHelpers.Hash(effectKey);
			// A duplicate key keeps the first effect and only logs an error.
			if (effectMap.ContainsKey(hash))
			{
				gtLog.LogErrorFormat("StarSFXManager", "SoundEffect key {0} [ {1} ] already exists.", effectKey, hash);
			}
			else
			{
				effectMap.Add(hash, effect);
			}
		}

		public void Add(SoundEffect effect, int effectHash)
		{
			if (effectMap.ContainsKey(effectHash))
			{
				gtLog.LogErrorFormat("StarSFXManager", "SoundEffect key {0} already exists.", effectHash);
			}
			else
			{
				effectMap.Add(effectHash, effect);
			}
		}

		public void Remove(string effectKey)
		{
			int hash = gtHelpers.Hash(effectKey);
			if (effectMap.ContainsKey(hash))
			{
				effectMap.Remove(hash);
			}
		}

		public void Play(int keyHash)
		{
			if (StarSFXManager.isMuted)
			{
				return;
			}
			// An unknown hash falls back to the DEFAULT entry. If the group has no default either,
			// nothing plays and nothing is logged.
			if (!effectMap.ContainsKey(keyHash))
			{
				keyHash = gtHelpers.Hash(defaultKey);
				if (!effectMap.ContainsKey(keyHash))
				{
					return;
				}
			}
			if (effectMap[keyHash] == null)
			{
				gtLog.StackLog("StarSFXManager", "SOUND EFFECT NOT FOUND");
				return;
			}
			AudioClip effectClip = effectMap[keyHash].clip;
			if (effectClip == null)
			{
				return;
			}
			if (effectSource.isPlaying)
			{
				effectSource.Stop();
			}
			// The check uses keyHash after fallback, so a key that fell back to DEFAULT does not
			// dim under dimNonDefault. For example, OnDailySpin with key "Reward!" dims the music
			// for the stinger's length, while the default wheel spin does not.
			if (dimMusic || (dimNonDefault && keyHash != gtHelpers.Hash(defaultKey)))
			{
				StarGameManager.Instance.GetComponent<StarMusicManager>().FadeOutTemporarily(effectClip.length);
			}
			effectSource.clip = effectClip;
			effectSource.Play();
		}

		public void Play(string effectKey = null)
		{
			// Unknown keys are replaced by DEFAULT here, so Play(int) receives either a registered
			// hash or the default hash.
			if (effectKey == null || effectKey.Length == 0 || !effectMap.ContainsKey(gtHelpers.Hash(effectKey)))
			{
				effectKey = defaultKey;
			}
			int keyHash = gtHelpers.Hash(effectKey);
			Play(keyHash);
		}

		public void Stop()
		{
			effectSource.Stop();
		}

		public bool ContainsKey(int keyHash)
		{
			return effectMap.ContainsKey(keyHash);
		}
	}

	private static readonly string defaultKey = "DEFAULT";

	private AudioSource sfxSource;

	private static StarSFXManager sfx_instance;

	private sfxTriggerGroup[] triggerGroups;

	private bool isSetup;

	private gtEventHandler sfxEventHandler = new gtEventHandler();

	public gtEventHandler evtHandler
	{
		get
		{
			return sfxEventHandler;
		}
	}

	/// <summary>
	/// Stored as 1 or 0 in gtVariableTable under "is_muted", and any value other than 1 reads as
	/// not muted. Play checks it on every call, so muting silences all groups without unregistering
	/// anything.
	/// </summary>
	public static bool isMuted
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

	/// <summary>
	/// A null key raises the event with no user data, which PlaySoundEffect turns into the DEFAULT
	/// entry. Otherwise the key is hashed and sent as the event's user data.
	/// </summary>
	public static void TriggerSFX(sfxTriggerEvent triggerType, string sfxKey = null)
	{
		if (Exists())
		{
			if (sfxKey == null)
			{
				Instance.evtHandler.RaiseEvent(triggerType);
			}
			else
			{
				Instance.evtHandler.Raise(new gtEvent(triggerType, gtHelpers.Hash(sfxKey)));
			}
		}
	}

	public static void TriggerSFX(sfxTriggerEvent triggerType, int sfxKeyHash)
	{
		if (Exists())
		{
			Instance.evtHandler.Raise(new gtEvent(triggerType, sfxKeyHash));
		}
	}

	public static void StopSFX(sfxTriggerEvent triggerType)
	{
		// The bounds check guards against a trigger value past the groups built by
		// SetupTriggerGroups.
		if (Exists() && ((int)triggerType < Instance.triggerGroups.Length && Instance.triggerGroups[(int)triggerType] != null))
		{
			Instance.triggerGroups[(int)triggerType].Stop();
		}
	}

	public static StarSFXManager Instance
	{
		get
		{
			return sfx_instance;
		}
	}

	public static bool Exists()
	{
		// isSetup becomes true only when coSetup has finished loading the sfx bundle, so
		// TriggerSFX, StopSFX and playSfx stay silent until then.
		return Instance != null && Instance.isSetup;
	}

	private void Awake()
	{
		// The first instance to wake becomes the shared instance, and any later one destroys its
		// own GameObject.
		if (!(sfx_instance != null))
		{
			sfx_instance = this;
		}
		else if (sfx_instance != this)
		{
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Setup()
	{
		// The coroutine runs alongside the registrations below, and Exists stays false until it
		// completes.
		StartCoroutine(coSetup());
		// The groups must exist before any registration, since every Register call indexes
		// triggerGroups by the trigger value.
		SetupTriggerGroups();
		RegisterSFXTrigger(sfxTriggerEvent.OnDailySpin, "Stinger_GameShow_Intro", "Intro");
		RegisterSFXTrigger(sfxTriggerEvent.OnDailySpin, "Stinger_GameShow_Reward", "Reward!");
		RegisterSFXTrigger(sfxTriggerEvent.OnDailySpin, "SFX_DailySpin_Reward_Switch", "RewardSwitch");
		RegisterSFXTrigger(sfxTriggerEvent.OnButton, "SFX_DailySpin_Button", "DailySpin");
		// Default registrations fill a group's DEFAULT slot, which is what plain TriggerSFX calls
		// without a key play.
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnDailySpin, "SFX_DailySpin_WheelSpin");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnConvoStart, "UI_Dialogue_Open");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnPhoneRing, "phone_ring");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnConvoNext, "tap_dialogue");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnConvoClose, "dismiss_dialogue");
		// Contact sounds are keyed by the contact type's enum name, so the caller must pass that
		// name as the key.
		RegisterSFXTrigger(sfxTriggerEvent.OnAddContact, "Stinger_FriendComplete", StarContactManager.ContactDefinition.ContactType.Professional.ToString());
		RegisterSFXTrigger(sfxTriggerEvent.OnAddContact, "Stinger_RomanceComplete", StarContactManager.ContactDefinition.ContactType.Romantic.ToString());
		RegisterSFXTrigger(sfxTriggerEvent.OnBuildingTransition, "tap_enter", "enter");
		RegisterSFXTrigger(sfxTriggerEvent.OnBuildingTransition, "tap_exit", "exit");
		RegisterSFXTrigger(sfxTriggerEvent.OnBuildingTransition, "UI_Door_Locked_07", "locked");
		RegisterSFXTrigger(sfxTriggerEvent.OnTaskBubble, "task_bubble_open", "open");
		RegisterSFXTrigger(sfxTriggerEvent.OnTaskBubble, "UI_Task_Bubble_Spend_01", "spend");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnTaskBubbleComplete, "UI_Task_Bubble_Complete_01");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnCurrencyCollect, "collect_doobers");
		RegisterSFXTrigger(sfxTriggerEvent.OnCurrencyCollect, "collect_diamond", "prem");
		RegisterSFXTrigger(sfxTriggerEvent.OnCurrencyCollect, "UI_Collect_Inspiration", "inspiration");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnProjectComplete, "Stinger_ProjectComplete");
		// The same clip is registered under two keys, and each registration creates its own
		// SoundEffect.
		RegisterSFXTrigger(sfxTriggerEvent.OnProjectComplete, "Stinger_Date-HangoutComplete", "date");
		RegisterSFXTrigger(sfxTriggerEvent.OnProjectComplete, "Stinger_Date-HangoutComplete", "hangout");
		RegisterSFXTrigger(sfxTriggerEvent.OnProjectComplete, "applause_small", "AMB_Performance_Small");
		RegisterSFXTrigger(sfxTriggerEvent.OnProjectComplete, "applause_large", "AMB_Performance_Large");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnButton, "UI_Confirm");
		RegisterSFXTrigger(sfxTriggerEvent.OnButton, "UI_Back", "back");
		RegisterSFXTrigger(sfxTriggerEvent.OnButton, "UI_Toggle", "toggle");
		RegisterSFXTrigger(sfxTriggerEvent.OnButton, "UI_Unfold", "unfold");
		RegisterSFXTrigger(sfxTriggerEvent.OnButton, "UI_Slide_Open", "slide_open");
		RegisterSFXTrigger(sfxTriggerEvent.OnButton, "UI_Slide_Close", "slide_close");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnLevelUp, "Stinger_LevelUp");
		RegisterSFXTrigger(sfxTriggerEvent.OnProjectCompleteFX, "UI_Project_Complete_Star", "fxStar");
		RegisterSFXTrigger(sfxTriggerEvent.OnProjectCompleteFX, "UI_Project_Complete_Heart", "fxHeart");
		RegisterSFXTrigger(sfxTriggerEvent.OnProjectCompleteFX, "UI_Project_Complete_Martini", "fxMartini");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnGenreWheel, "wheel_spin");
		RegisterSFXTrigger(sfxTriggerEvent.OnGenreWheel, "SFX_Wheel_Stop", "stop");
		RegisterSFXTrigger(sfxTriggerEvent.OnTweet, "UI_Tweeter_Appear_v1", "open");
		RegisterSFXTrigger(sfxTriggerEvent.OnTweet, "UI_Tweeter_Disappear_v1", "close");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnHuntPeck, "UI_Hunt_Peck_Generic");
		RegisterSFXTrigger(sfxTriggerEvent.OnHuntPeck, "tap_squirrel", "squirrel_object");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnGoalComplete, "UI_Objective_Complete");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnQuestComplete, "UI_Complete_Button_Appear");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnClickCollect, "UI_Tap_Collect");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnDialogPopup, "UI_Popup_Generic_01");
		RegisterSFXTrigger(sfxTriggerEvent.OnDialogPopup, "UI_Popup_Magazine", "review");
		RegisterSFXTrigger(sfxTriggerEvent.OnDialogPopup, "UI_Popup_CurrencyEnergy_Out", "nocurrency");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnInspirationFull, "UI_Inspiration_Full");
		RegisterSFXTrigger(sfxTriggerEvent.OnClickStoreUI, "UI_Store_Buy_02", "buy");
		RegisterSFXTrigger(sfxTriggerEvent.OnClickStoreUI, "UI_Store_Item", "item");
		RegisterSFXTrigger(sfxTriggerEvent.OnClickStoreUI, "UI_Store_Tab", "tab");
		RegisterSFXTrigger(sfxTriggerEvent.OnClickStoreUI, "UI_Store_Exit", "exit");
		RegisterSFXTriggerDefault(sfxTriggerEvent.OnUseConsumable, "STING_Perfume");
	}

	private IEnumerator coSetup()
	{
		yield return StartCoroutine(StarAssetBundleManager.Instance.LoadAssetBundle("sfx", true));
		isSetup = true;
	}

	public void PlaySoundEffect(object eventData)
	{
		// Only gtEvent data is handled. Its user data must be absent or an int key hash, and
		// anything else is ignored.
		if (!(eventData is gtEvent) || eventData == null)
		{
			return;
		}
		if ((eventData as gtEvent).UserData != null && !((eventData as gtEvent).UserData is int))
		{
			return;
		}
		gtEvent sfxEvent = eventData as gtEvent;
		// The event type is used directly as the index into triggerGroups, matching the order in
		// which SetupTriggerGroups built them.
		int groupIndex = Convert.ToInt32(sfxEvent.Type);
		// Missing user data becomes -1 and then the DEFAULT hash.
		int keyHash = ((sfxEvent.UserData == null) ? (-1) : ((int)sfxEvent.UserData));
		if (keyHash == -1)
		{
			keyHash = gtHelpers.Hash(defaultKey);
		}
		triggerGroups[groupIndex].Play(keyHash);
	}

	/// <summary>
	/// The file name serves as both the clip name and the lookup key. The first call for a name
	/// registers it in the OnSFXQuestEvent group under its hash, and later calls find it and play
	/// it directly.
	/// </summary>
	public void PlayEventSFX(string fileName)
	{
		int hash = gtHelpers.Hash(fileName);
		if (triggerGroups[(int)sfxTriggerEvent.OnSFXQuestEvent].ContainsKey(hash))
		{
			triggerGroups[(int)sfxTriggerEvent.OnSFXQuestEvent].Play(hash);
		}
		else
		{
			RegisterSFXTrigger(sfxTriggerEvent.OnSFXQuestEvent, fileName, hash);
			triggerGroups[(int)sfxTriggerEvent.OnSFXQuestEvent].Play(hash);
		}
	}

	public void RegisterSFXTriggerDefault(sfxTriggerEvent triggerType, string effectName)
	{
		if (triggerType == sfxTriggerEvent.Count)
		{
			gtLog.LogErrorFormat("StarSFXManager", "{0} is an invalid sound effect trigger for {1}", triggerType, effectName);
		}
		// The callback is hooked on each registration so that the event handler routes raised
		// events of this type to PlaySoundEffect.
		sfxEventHandler.AddCallback(triggerType, PlaySoundEffect, null, true);
		triggerGroups[(int)triggerType].Add(new SoundEffect(effectName), gtHelpers.Hash(defaultKey));
	}

	public void RegisterSFXTrigger(sfxTriggerEvent triggerType, string effectName, string eventKey)
	{
		if (triggerType == sfxTriggerEvent.Count)
		{
			gtLog.LogErrorFormat("StarSFXManager", "{0} is an invalid sound effect trigger for {1}", triggerType, effectName);
		}
		sfxEventHandler.AddCallback(triggerType, PlaySoundEffect, null, true);
		if (eventKey == null || eventKey.Length == 0)
		{
			eventKey = defaultKey;
		}
		triggerGroups[(int)triggerType].Add(new SoundEffect(effectName), eventKey);
	}

	/// <summary>
	/// Unlike the string overload, an already registered hash returns quietly instead of logging a
	/// duplicate error, which lets PlayEventSFX call it freely.
	/// </summary>
	public void RegisterSFXTrigger(sfxTriggerEvent triggerType, string effectName, int hashedEventKey)
	{
		if (triggerGroups[(int)triggerType].ContainsKey(hashedEventKey))
		{
			return;
		}
		if (triggerType == sfxTriggerEvent.Count)
		{
			gtLog.LogErrorFormat("StarSFXManager", "{0} is an invalid sound effect trigger for {1}", triggerType, effectName);
		}
		sfxEventHandler.AddCallback(triggerType, PlaySoundEffect, null, true);
		triggerGroups[(int)triggerType].Add(new SoundEffect(effectName), hashedEventKey);
	}

	private void SetupTriggerGroups()
	{
		// Creates one group per sfxTriggerEvent value from 0 up to Count, each with its own child
		// AudioSource.
		triggerGroups = new sfxTriggerGroup[(int)sfxTriggerEvent.Count];
		for (int i = 0; i < triggerGroups.Length; i++)
		{
			// Names the child object after the enum member, for example SFX_Source_OnButton, or
			// after the bare number when no member has that value.
			string groupName = ((!Enum.IsDefined(typeof(sfxTriggerEvent), i)) ? i.ToString() : ((sfxTriggerEvent)i).ToString());
			GameObject sourceObject = new GameObject("SFX_Source_" + groupName);
			sourceObject.transform.position = base.transform.position;
			sourceObject.transform.parent = base.transform;
			AudioSource audioSource = sourceObject.AddComponent<AudioSource>();
			audioSource.clip = null;
			audioSource.volume = 1f;
			audioSource.pitch = 1f;
			audioSource.loop = false;
			triggerGroups[i] = new sfxTriggerGroup(audioSource);
		}
		// These groups dim the music for every clip they play.
		triggerGroups[(int)sfxTriggerEvent.OnProjectComplete].dimMusic = true;
		triggerGroups[(int)sfxTriggerEvent.OnAddContact].dimMusic = true;
		triggerGroups[(int)sfxTriggerEvent.OnLevelUp].dimMusic = true;
		triggerGroups[(int)sfxTriggerEvent.OnUseConsumable].dimMusic = true;
		triggerGroups[(int)sfxTriggerEvent.OnSFXQuestEvent].dimMusic = true;
		// The daily spin dims only for non-default keys, so the wheel-spin default plays over the
		// music while its stingers fade it.
		triggerGroups[(int)sfxTriggerEvent.OnDailySpin].dimMusic = false;
		triggerGroups[(int)sfxTriggerEvent.OnDailySpin].dimNonDefault = true;
		triggerGroups[(int)sfxTriggerEvent.OnConvoOpen].dimNonDefault = true;
	}

	public static void playSfx(QuestEventData eventData)
	{
		// The first event parameter is taken as the effect file name and key.
		string eventKey = eventData.eventParams[0];
		if (Exists())
		{
			Instance.PlayEventSFX(eventKey);
		}
	}
}
