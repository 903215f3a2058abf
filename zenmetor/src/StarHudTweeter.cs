/*
 * Shows queued tweet-style notifications on the HUD and applies their effects when they are
 * dismissed. TweeterInfo builds a tweet from string lists keyed by a list file name and an index.
 * It picks body and hashtag text by performance and fame change, and converts to and from the save
 * format. Tweets live in the player's list. Update shows the first one whose delay has passed, and
 * OnCloseButtonClicked applies fame, variables, quest events and rewards. After the slide-out
 * tween, CloseTweeterFinished removes the tweet from the list so the next one can show.
 * activeTweet keeps it to one tweet on screen at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using pellaNo;
using pellaNo.Manager;
using pellaNo.Objects;
using pellaNo.UI;


public class StarHudTweeter : MonoBehaviour
{
	protected static StarHudTweeter s_HTinstance = null;
	public static StarHudTweeter Instance {
		get {
			if (s_HTinstance == null)
				gtLogger.LogWarning("objects","Singleton never created: StarHudTweeter");
			return s_HTinstance;
		}
	}

	public GameObject tweeter;
	public GameObject container;
	public UnityEngine.UI.Image displayPicture;

	public UnityEngine.UI.Text characterName;
	public UnityEngine.UI.Text handle;
	public UnityEngine.UI.Text bodyText;
	public UnityEngine.UI.Text hashTags;
	public UnityEngine.UI.Text fans;
	public bool m_IsTweetOpen = false;

	private int              m_TweetIndex;
	private TweeterInfo      activeTweet;
	private StarBottomRightHud m_BottomHud = null;

	/// <summary>
	/// A later instance on another GameObject destroys itself; the first one registered stays.
	/// </summary>
	public void Awake() {
		if(s_HTinstance != null) {
			if(s_HTinstance.gameObject != this.gameObject)
				GameObject.DestroyImmediate(this.gameObject);
			return;
		}

		s_HTinstance = this;
	}

	[System.Serializable]
	public class TweeterInfo {
		/// <summary>
		/// p_TweetList is "file" or "file:index". Without an index, one is picked at random below
		/// the size of the file's name list. Text variant: performance -1 (the default) uses the
		/// plain lists and 1 uses the 5star lists. Any other value picks the loss lists for fame at
		/// or below 0 and the gain lists above 0. E.g. ("x:2", fame 3, performance 0) reads
		/// x:body_gain and x:hashtags_gain at index 2.
		/// </summary>
		public TweeterInfo(uint p_Duration, float p_Fame, string p_TweetList, float p_Performance = -1)
		{
			string[] data = p_TweetList.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			tweetListFile = data[0];
			fame = p_Fame;
			if (data.Length > 1)
				tweetListIndex = int.Parse(data[1]);
			else
				tweetListIndex = UnityEngine.Random.Range(0, gtVariableTable.ListManager.GetListSize(tweetListFile + ":name"));

			if(p_Performance == -1) {
				body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body"), tweetListIndex));
				hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags"), tweetListIndex));
			}
			else if (p_Performance == 1) {
				body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body_5star"), tweetListIndex));
				hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags_5star"), tweetListIndex));
			}
			else if (fame <= 0) {
				body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body_loss"), tweetListIndex));
				hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags_loss"), tweetListIndex));
			}
			else if(fame > 0){
				body = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":body_gain"), tweetListIndex));
				hashtags = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":hashtags_gain"), tweetListIndex));
			}
			duration = p_Duration;
			// Update treats the tweet as due once the time from GetCurrentTimeSeconds has moved
			// duration past this start.
			startTime = gtHelpers.GetCurrentTimeSeconds();
		}
	
		/// <summary>
		/// Rebuilds a tweet from saved data, keeping the already resolved body and hashtags instead
		/// of rereading the lists; ToProtoForm writes the same fields back.
		/// </summary>
		public TweeterInfo(PlayerSave.TweetInfo ti)
		{
			startTime = ti.startTime;
			duration = ti.duration;
			fame = ti.fame;
			tweetListIndex = ti.tweetListIndex;
			tweetListFile = ti.tweetListFile;
			body = ti.body;
			hashtags = ti.hashtags;
			additionalEvents = ti.additionalEvents;
		}
	
		public ulong startTime = 0;
		public uint  duration = 0;
		public float fame = 0;
		public int   tweetListIndex;
		public string tweetListFile = string.Empty;
		public string body          = string.Empty;
		public string hashtags      { get; set; }
		public string additionalEvents = string.Empty;

		/// <summary>
		/// Each ';'-separated entry is "type:param:param...". E.g. "a:1:2;b" sends event a with
		/// params 1 and 2, then event b with none, to the quest event handler. Events from the list
		/// go first, then those in additionalEvents.
		/// </summary>
		public void TweetActivateEvents()
		{
			string evt = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":events"), tweetListIndex));
			
			string[] events = evt.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			
			for (int i=0;i<events.Length;i++)
			{
				string[] eventData = events[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
				
				pellaNo.Manager.QuestEventData realEvent = new pellaNo.Manager.QuestEventData();
				realEvent.eventType = eventData[0];
				List<string> eventParams = new List<string>();
				for (int j=1;j<eventData.Length;j++)
				{
					eventParams.Add(eventData[j]);
				}
				realEvent.eventParams = eventParams;
				StarQuestEventHandler.QuestEvent(realEvent);
			}
			events = additionalEvents.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

			for(int i=0;i<events.Length;i++)
			{
				string[] eventData = events[i].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
				
				pellaNo.Manager.QuestEventData realEvent = new pellaNo.Manager.QuestEventData();
				realEvent.eventType = eventData[0];
				List<string> eventParams = new List<string>();
				for (int j=1;j<eventData.Length;j++)
				{
					eventParams.Add(eventData[j]);
				}
				realEvent.eventParams = eventParams;
				StarQuestEventHandler.QuestEvent(realEvent);
			}
		}
	
		/// <summary>
		/// Entries are "name=value" with an integer value, and the entry NO_VARS is skipped; e.g.
		/// "x=1;y=2" sets x to 1 and y to 2.
		/// </summary>
		public void TweetSetVars()
		{
			string v = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":vars"), tweetListIndex));
			
			string[] variables = v.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			
			for (int i=0;i<variables.Length;i++)
			{
				if(variables[i].Equals("NO_VARS"))
					continue;
				string variable = variables[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries)[0];
				string value = variables[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries)[1];
				pellaNo.gtVariableTable.SetValue(variable, Int32.Parse(value));

			}	
		}
	
		/// <summary>
		/// Entries are "reward=amount", read without FillInString, and NO_REWARD entries are
		/// skipped. Each reward is spawned at position and logged as coming from this tweet's
		/// file:index.
		/// </summary>
		public void TweetGiveRewards(Vector3 position)
		{
			string re = gtVariableTable.ListManager.GetItemAtIndex(gtHelpers.Hash(tweetListFile + ":rewards"), tweetListIndex);
			
			string[] rewards = re.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for(int i=0; i < rewards.Length; ++i)
			{
				if(rewards[i].Equals("NO_REWARD")) {
					continue;
				}

				string reward = rewards[i].Split(new char[] {'='}, StringSplitOptions.RemoveEmptyEntries)[0];
				string amount = rewards[i].Split(new char[] {'='}, StringSplitOptions.RemoveEmptyEntries)[1];
				gtStaticComponent<gtRewardManager>.Instance.GenerateReward(position, reward, int.Parse(amount));
				StarAnalyticsEvents.SourceEvent(reward, "tweet", tweetListFile + ":" + tweetListIndex, int.Parse(amount));
			}
		}

		public PlayerSave.TweetInfo ToProtoForm()
		{
			PlayerSave.TweetInfo ti = new PlayerSave.TweetInfo();

			ti.startTime = startTime;
			ti.duration = duration;
			ti.fame = fame;
			ti.tweetListIndex = tweetListIndex;
			ti.tweetListFile = tweetListFile;
			ti.body = body;
			ti.hashtags = hashtags;
			ti.additionalEvents = additionalEvents;

			return ti;
		}
	}

	/// <summary>
	/// Setting activeTweet stops Update from showing another tweet until CloseTweeterFinished
	/// clears it. Portrait, name and handle come from the lists; body and hashtags were resolved
	/// when the tweet was created.
	/// </summary>
	void ShowTweeter(TweeterInfo tweet)
	{
		activeTweet = tweet;
		// 2x devices load portraits from the _2x sprite folder.
		string res = gtHelpers.GetIs2xDevice() ? "_2x/" : "/";
		displayPicture.sprite = (Sprite) Resources.Load("Images/TweeterPortraitsInBuild/sprites" + res + pellaNo.gtVariableTable.ListManager.GetItemAtIndex(activeTweet.tweetListFile + ":image_name", activeTweet.tweetListIndex), typeof(Sprite));
		characterName.text = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(activeTweet.tweetListFile + ":name", activeTweet.tweetListIndex));
		handle.text = gtVariableTable.FillInString(gtVariableTable.ListManager.GetItemAtIndex(activeTweet.tweetListFile + ":handle", activeTweet.tweetListIndex));
		bodyText.text = activeTweet.body;
		hashTags.text = activeTweet.hashtags;
	
		// Previews the fan change from adding the tweet's raw fame: fans at current fame plus
		// tweet fame, minus current fans. E.g. -5 shows "-5 fans" in red, 12 shows "+12 fans" in
		// green, and 0 shows nothing.
		int fansChanged = StarUtilities.GetNumFans(StarPlayerInfo.Instance.m_CurFame + activeTweet.fame) - StarPlayerInfo.Instance.m_CurFans;
		if (fansChanged == 0) {
			fans.text = string.Empty;
		} else if (fansChanged < 0) {
			fans.text = fansChanged.ToString() + " fans";
			fans.color = new Color(0.7058824f, 0, 0);
		} else {
			fans.text = "+" + fansChanged.ToString() + " fans";
			fans.color = new Color(0, 0.7058824f, 0);
		}
	
		// Panel height follows the body text: its preferred height plus 200.
		tweeter.GetComponent<RectTransform>().sizeDelta = new Vector2(tweeter.GetComponent<RectTransform>().sizeDelta.x, bodyText.preferredHeight + 200.0f);

		// Slides the container in to y -55; HideTweeter slides it back out to -550.
		gtTweener.AddTween((gtImage)container.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseOut).TweenYRect(-55.0f);

		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTweet, "open");
		m_IsTweetOpen = true;
	}
	
	/// <summary>
	/// Runs when the hide tween ends. Clearing activeTweet lets Update show the next due tweet, and
	/// the shown tweet is removed by the index saved when it appeared.
	/// </summary>
	public void CloseTweeterFinished(gtEvent e)
	{
		Resources.UnloadUnusedAssets();
		activeTweet = null;
		StarPlayerInfo.Instance.RemoveTweet(m_TweetIndex);
	}
	
	public void HideTweeter()
	{
		gtTweener.AddTween((gtImage)container.GetComponent<gtImage>(), 500, gtTweener.EProgressStyle.EaseOut).TweenYRect(-550.0f).WithCallback(CloseTweeterFinished);
		StarSFXManager.TriggerSFX(sfxTriggerEvent.OnTweet, "close");
	}

	/// <summary>
	/// Duration 0 makes the tweet due on the next Update; newFans is stored as the tweet's fame.
	/// </summary>
	public void QueueTweeter(string tweetlist, float newFans)
	{
		TweeterInfo newTweet = new TweeterInfo(0, newFans, tweetlist);
		StarPlayerInfo.Instance.QueueTweeter(newTweet);
	}
	
	/// <summary>
	/// Does nothing unless a tweet is showing. m_IsTweetOpen is cleared before the hide tween, so
	/// repeated clicks apply nothing twice. Fame goes first, then variables, quest events, and
	/// rewards at this object's position.
	/// </summary>
	public void OnCloseButtonClicked()
	{
		if (!m_IsTweetOpen || null == activeTweet)
			return;
		StarPlayerInfo.Instance.AddFame(StarUtilities.FameAddAmount(StarPlayerInfo.Instance.m_CurFame, activeTweet.fame));
		m_IsTweetOpen = false;
		activeTweet.TweetSetVars();
		activeTweet.TweetActivateEvents();
		activeTweet.TweetGiveRewards(this.transform.position);

		HideTweeter();
	}

	private void Start()
	{
		GameObject bottomHudObj = GameObject.Find("BottomHudObject");
		if (bottomHudObj && null == m_BottomHud) {
			m_BottomHud  = (StarBottomRightHud)bottomHudObj.GetComponent("StarBottomRightHud");
		}
	}
	
	/// <summary>
	/// Once one due tweet is shown, activeTweet is set and the rest of the loop shows nothing, so
	/// only the first due entry appears. m_TweetIndex records its position for removal.
	/// </summary>
	void Update()
	{
		
		for (int i=0;i<StarPlayerInfo.Instance.m_Tweeters.Count;i++)
		{										
			if (null == activeTweet && false == StarPhoneChatWindow.Instance.m_InPhoneCall
				&& gtHelpers.GetCurrentTimeSeconds() - StarPlayerInfo.Instance.m_Tweeters[i].startTime >= StarPlayerInfo.Instance.m_Tweeters[i].duration)
			{
				List<StarHudTweeter.TweeterInfo> tweeters = new List<StarHudTweeter.TweeterInfo>(StarPlayerInfo.Instance.m_Tweeters);
				ShowTweeter(tweeters[i]);
				m_TweetIndex = i;
			}
		}
	}

	/// <summary>
	/// Same as Update but without the due-time check: shows the first queued tweet at once.
	/// </summary>
	public void DebugGetLatestTweet()
	{
		for(int i=0;i<StarPlayerInfo.Instance.m_Tweeters.Count;i++)
		{
			if(null == activeTweet && false == StarPhoneChatWindow.Instance.m_InPhoneCall)
			{
				List<StarHudTweeter.TweeterInfo> tweeters = new List<StarHudTweeter.TweeterInfo>(StarPlayerInfo.Instance.m_Tweeters);
				ShowTweeter(tweeters[i]);
				m_TweetIndex = i;
			}
		}
	}
	/// <summary>
	/// Quest event handler. With two params, the first names the tweet list with '#' in place of
	/// ':', because quest event params are themselves split on ':'; e.g. "file#3" becomes "file:3".
	/// The second is fame, parsed with the invariant culture. With one param, it is used as is,
	/// with fame 0.
	/// </summary>
	public static void showTweeter(QuestEventData eventData)
	{
		if(eventData.eventParams.Count > 1)
			Instance.QueueTweeter(eventData.eventParams[0].Replace("#", ":"), float.Parse(eventData.eventParams[1], System.Globalization.CultureInfo.InvariantCulture));
		else
			Instance.QueueTweeter(eventData.eventParams[0], 0);
	}
}
