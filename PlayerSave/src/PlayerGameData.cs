/*
 * Holds the main saved state of a player as one protobuf-net message with 38 tagged members:
 * strings, int, float, ulong and bool values, several lists of records and IDs, and three optional
 * nested messages. Scalar members are written only when they differ from their DefaultValue and
 * come from the field initializers when absent. List members are get-only, so loading appends into
 * the existing lists. Nested members stay null unless their tag is present, and unknown tags are
 * kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace PlayerSave
{
	[ProtoContract(Name="PlayerGameData")]
	[Serializable]
	public class PlayerGameData : IExtensible
	{
		/// <summary>
		/// The string fields start as string.Empty to match DefaultValue(""); an empty string is
		/// omitted on write and reads back as empty rather than null.
		/// </summary>
		private string _firstName = string.Empty;
		private string _lastName = string.Empty;
		/// <summary>
		/// The explicit false, 0 and 0.0f initializers equal the language defaults and each
		/// matching DefaultValue, so omitted values load unchanged.
		/// </summary>
		private bool _isBoy = false;
		private int _curLevel = 0;
		private int _highestRankAchieved = 0;
		private int _curXP = 0;
		private int _cash = 0;
		private int _prem = 0;
		private int _thirdCurrency = 0;
		private int _curEnergy = 0;
		private int _curInsp = 0;
		private int _curStyle = 0;
		private float _curFame = 0.0f;
		/// <summary>
		/// Written as a varint: values up to 127 take one byte, and values at or above 2^63 take
		/// the full ten bytes.
		/// </summary>
		private ulong _energyTime = 0;
		private int _timesMonetized = 0;
		private int _totalRevenue = 0;
		private float _gameTime = 0.0f;
		private int _todosClomplete = 0;
		private int _projectsComplete = 0;
		private int _realFriends = 0;

		/// <summary>
		/// Every list is readonly and has no setter: callers can change its contents but not
		/// replace it. protobuf-net adds decoded items into it, so loading into a used instance
		/// appends to the old entries.
		/// </summary>
		private readonly List<TweetInfo> _tweeters = new List<TweetInfo>();
		/// <summary>
		/// Written as repeated varints, each element with its own key since IsPacked is not set; a
		/// negative element would take ten bytes. Element order is kept, so an index into this list
		/// means the same slot after save and load.
		/// </summary>
		private readonly List<int> _numConsumables = new List<int>();

		private string _homeLocation = string.Empty;
		private string _tipBarText = string.Empty;
		private bool _showLevelUpDialog = false;
		private bool _showRankUpDialog = false;
		private bool _showNameEntryDialog = false;
		private bool _showMorningTab = false;
		private bool _sendPushNotifications = false;
		private readonly List<IntLongPair> _huntAndPecks = new List<IntLongPair>();
		private readonly List<string> _blockedPlayerIDs = new List<string>();
		private readonly List<AlbumSave> _savedAlbumData = new List<AlbumSave>();
		private readonly List<string> _friendZenmetorIDs = new List<string>();
        /// <summary>
        /// These three nested messages have no initializer and use DefaultValue(null): a null
        /// member is not written, and a load leaves it null unless its tag is present. Code reading
        /// weekendEvents, oneTimeSales or guildData must therefore allow for null.
        /// </summary>
        private WeekendEvents _weekendEvents;
		private OneTimeSales _oneTimeSales;
		private GuildData _guildData;
		private readonly List<GiftToSend> _giftsToSend = new List<GiftToSend>();
		private readonly List<string> _unfriends = new List<string>();
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired=false, Name="firstName", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string firstName
		{
			get { return this._firstName; }
			set { this._firstName = value; }
		}

		[ProtoMember(2, IsRequired=false, Name="lastName", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string lastName
		{
			get { return this._lastName; }
			set { this._lastName = value; }
		}

		[ProtoMember(3, IsRequired=false, Name="isBoy", DataFormat=DataFormat.Default)]
		[DefaultValue(false)]
		public bool isBoy
		{
			get { return this._isBoy; }
			set { this._isBoy = value; }
		}

		[ProtoMember(4, IsRequired=false, Name="curLevel", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int curLevel
		{
			get { return this._curLevel; }
			set { this._curLevel = value; }
		}

		[ProtoMember(5, IsRequired=false, Name="highestRankAchieved", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int highestRankAchieved
		{
			get { return this._highestRankAchieved; }
			set { this._highestRankAchieved = value; }
		}

		[ProtoMember(6, IsRequired=false, Name="curXP", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int curXP
		{
			get { return this._curXP; }
			set { this._curXP = value; }
		}

		[ProtoMember(7, IsRequired=false, Name="cash", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int cash
		{
			get { return this._cash; }
			set { this._cash = value; }
		}

		[ProtoMember(8, IsRequired=false, Name="prem", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int prem
		{
			get { return this._prem; }
			set { this._prem = value; }
		}

		[ProtoMember(9, IsRequired=false, Name="thirdCurrency", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int thirdCurrency
		{
			get { return this._thirdCurrency; }
			set { this._thirdCurrency = value; }
		}

		[ProtoMember(10, IsRequired=false, Name="curEnergy", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int curEnergy
		{
			get { return this._curEnergy; }
			set { this._curEnergy = value; }
		}

		[ProtoMember(11, IsRequired=false, Name="curInsp", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int curInsp
		{
			get { return this._curInsp; }
			set { this._curInsp = value; }
		}

		[ProtoMember(12, IsRequired=false, Name="curStyle", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int curStyle
		{
			get { return this._curStyle; }
			set { this._curStyle = value; }
		}

		/// <summary>
		/// FixedSize floats take four bytes when non-zero; 0.0f is the default and is omitted.
		/// </summary>
		[ProtoMember(13, IsRequired=false, Name="curFame", DataFormat=DataFormat.FixedSize)]
		[DefaultValue(0.0f)]
		public float curFame
		{
			get { return this._curFame; }
			set { this._curFame = value; }
		}

		[ProtoMember(14, IsRequired=false, Name="energyTime", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0.0f)]
		public ulong energyTime
		{
			get { return this._energyTime; }
			set { this._energyTime = value; }
		}

		[ProtoMember(15, IsRequired=false, Name="timesMonetized", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int timesMonetized
		{
			get { return this._timesMonetized; }
			set { this._timesMonetized = value; }
		}

		/// <summary>
		/// From tag 16 on, each field key takes two bytes on the wire instead of one.
		/// </summary>
		[ProtoMember(16, IsRequired=false, Name="totalRevenue", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int totalRevenue
		{
			get { return this._totalRevenue; }
			set { this._totalRevenue = value; }
		}

		[ProtoMember(17, IsRequired=false, Name="gameTime", DataFormat=DataFormat.FixedSize)]
		[DefaultValue(0.0f)]
		public float gameTime
		{
			get { return this._gameTime; }
			set { this._gameTime = value; }
		}

		[ProtoMember(18, IsRequired=false, Name="todosClomplete", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int todosClomplete
		{
			get { return this._todosClomplete; }
			set { this._todosClomplete = value; }
		}

		[ProtoMember(19, IsRequired=false, Name="projectsComplete", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int projectsComplete
		{
			get { return this._projectsComplete; }
			set { this._projectsComplete = value; }
		}

		[ProtoMember(20, IsRequired=false, Name="realFriends", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0)]
		public int realFriends
		{
			get { return this._realFriends; }
			set { this._realFriends = value; }
		}

		/// <summary>
		/// Each TweetInfo is written as a length-prefixed nested message under tag 21, one per
		/// element.
		/// </summary>
		[ProtoMember(21, Name="tweeters", DataFormat=DataFormat.Default)]
		public List<TweetInfo> tweeters
		{
			get { return this._tweeters; }
		}

		[ProtoMember(22, Name="numConsumables", DataFormat=DataFormat.TwosComplement)]
		public List<int> numConsumables
		{
			get { return this._numConsumables; }
		}

		[ProtoMember(23, IsRequired=false, Name="homeLocation", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string homeLocation
		{
			get { return this._homeLocation; }
			set { this._homeLocation = value; }
		}

		[ProtoMember(24, IsRequired=false, Name="tipBarText", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string tipBarText
		{
			get { return this._tipBarText; }
			set { this._tipBarText = value; }
		}

		/// <summary>
		/// These five flags are written only when true, so a save with all of them false carries
		/// none of tags 25 to 29.
		/// </summary>
		[ProtoMember(25, IsRequired=false, Name="showLevelUpDialog", DataFormat=DataFormat.Default)]
		[DefaultValue(false)]
		public bool showLevelUpDialog
		{
			get { return this._showLevelUpDialog; }
			set { this._showLevelUpDialog = value; }
		}

		[ProtoMember(26, IsRequired=false, Name="showRankUpDialog", DataFormat=DataFormat.Default)]
		[DefaultValue(false)]
		public bool showRankUpDialog
		{
			get { return this._showRankUpDialog; }
			set { this._showRankUpDialog = value; }
		}

		[ProtoMember(27, IsRequired=false, Name="showNameEntryDialog", DataFormat=DataFormat.Default)]
		[DefaultValue(false)]
		public bool showNameEntryDialog
		{
			get { return this._showNameEntryDialog; }
			set { this._showNameEntryDialog = value; }
		}

		[ProtoMember(28, IsRequired=false, Name="showMorningTab", DataFormat=DataFormat.Default)]
		[DefaultValue(false)]
		public bool showMorningTab
		{
			get { return this._showMorningTab; }
			set { this._showMorningTab = value; }
		}

		[ProtoMember(29, IsRequired=false, Name="sendPushNotifications", DataFormat=DataFormat.Default)]
		[DefaultValue(false)]
		public bool sendPushNotifications
		{
			get { return this._sendPushNotifications; }
			set { this._sendPushNotifications = value; }
		}

		/// <summary>
		/// Repeated nested IntLongPair messages; an empty list writes nothing and loads back empty,
		/// never null.
		/// </summary>
		[ProtoMember(30, Name="huntAndPecks", DataFormat=DataFormat.Default)]
		public List<IntLongPair> huntAndPecks
		{
			get { return this._huntAndPecks; }
		}

		/// <summary>
		/// String lists keep their order and any duplicates; nothing here checks for an ID that
		/// appears in more than one of blockedPlayerIDs, friendZenmetorIDs and unfriends.
		/// </summary>
		[ProtoMember(31, Name="blockedPlayerIDs", DataFormat=DataFormat.Default)]
		public List<string> blockedPlayerIDs
		{
			get { return this._blockedPlayerIDs; }
		}

		[ProtoMember(32, Name="savedAlbumData", DataFormat=DataFormat.Default)]
		public List<AlbumSave> savedAlbumData
		{
			get { return this._savedAlbumData; }
		}

		[ProtoMember(33, Name="friendZenmetorIDs", DataFormat=DataFormat.Default)]
		public List<string> friendZenmetorIDs
		{
			get { return this._friendZenmetorIDs; }
		}

		/// <summary>
		/// Setting a new instance replaces the whole nested message. On load, a present tag 34
		/// makes protobuf-net create this member or merge into the one already set.
		/// </summary>
		[ProtoMember(34, IsRequired=false, Name="weekendEvents", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public WeekendEvents weekendEvents
		{
			get { return this._weekendEvents; }
			set { this._weekendEvents = value; }
		}

		[ProtoMember(35, IsRequired=false, Name="oneTimeSales", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public OneTimeSales oneTimeSales
		{
			get { return this._oneTimeSales; }
			set { this._oneTimeSales = value; }
		}

		[ProtoMember(36, IsRequired = false, Name = "guildData", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public GuildData guildData
		{
			get { return this._guildData; }
			set { this._guildData = value; }
		}

		/// <summary>
		/// Repeated GiftToSend messages under tag 37, appended to this list on load.
		/// </summary>
		[ProtoMember(37, Name="giftsToSend", DataFormat=DataFormat.Default)]
		public List<GiftToSend> giftsToSend
		{
			get { return this._giftsToSend; }
		}

		[ProtoMember(38, Name="unfriends", DataFormat=DataFormat.Default)]
		public List<string> unfriends
		{
			get { return this._unfriends; }
		}

		/// <summary>
		/// Returns the store for fields not declared above; it is allocated only when
		/// createIfMissing is true, so a message with no unknown tags never gets one.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
