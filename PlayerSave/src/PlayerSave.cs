#pragma warning disable CS1591, CS0612, CS3021
namespace PlayerSave
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveCategory")]
    public class ActiveCategory : global::ProtoBuf.IExtensible
    {
        private int _maxActiveTasks;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maxActiveTasks", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxActiveTasks
        {
            get { return _maxActiveTasks; }
            set { _maxActiveTasks = value; }
        }
        private int _activeCategoryId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activeCategoryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activeCategoryId
        {
            get { return _activeCategoryId; }
            set { _activeCategoryId = value; }
        }
        private int _activeProjectId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activeProjectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activeProjectId
        {
            get { return _activeProjectId;}
            set { _activeProjectId = value; }
        }
        private int _activeCategoryType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"activeCategoryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activeCategoryType
        {
            get { return _activeCategoryType;}
            set { _activeCategoryType = value; }
        }
        private readonly global::System.Collections.Generic.List<PlayerSave.IntTaskSaveDataPair> _taskSaveData = new global::System.Collections.Generic.List<PlayerSave.IntTaskSaveDataPair>();
        [global::ProtoBuf.ProtoMember(5, Name=@"taskSaveData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerSave.IntTaskSaveDataPair> taskSaveData
        {
            get { return _taskSaveData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveGoal")]
    public class ActiveGoal : global::ProtoBuf.IExtensible
    {
        private QuestGoalData _evergreenGoal;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"evergreenGoal", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public QuestGoalData evergreenGoal
        {
            get { return _evergreenGoal; }
            set { _evergreenGoal = value; }
        }
        private int _currentStatus;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int currentStatus
        {
            get { return _currentStatus; }
            set { _currentStatus = value; }
        }
        private int _progressCount;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progressCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int progressCount
        {
            get { return _progressCount;}
            set { _progressCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveQuest")]
    public class ActiveQuest : global::ProtoBuf.IExtensible
    {
        private QuestData _evergreenQuest;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"evergreenQuest", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public QuestData evergreenQuest
        {
            get { return _evergreenQuest; }
            set { _evergreenQuest = value; }
        }
        private int _idHash;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"idHash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int idHash
        {
            get { return _idHash; }
            set { _idHash = value; }
        }
        private uint _startTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint startTime
        {
            get { return _startTime;}
            set { _startTime = value; }
        }
        private readonly global::System.Collections.Generic.List<PlayerSave.ActiveGoal> _activeGoals = new global::System.Collections.Generic.List<PlayerSave.ActiveGoal>();
        [global::ProtoBuf.ProtoMember(4, Name=@"activeGoals", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerSave.ActiveGoal> activeGoals
        {
            get { return _activeGoals; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlbumBackground")]
    public class AlbumBackground : global::ProtoBuf.IExtensible
    {
        private string _backgroundName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"backgroundName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string backgroundName
        {
            get { return _backgroundName; }
            set { _backgroundName = value; }
        }
        private float _anchoredPositionX;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"anchoredPositionX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionX
        {
            get { return _anchoredPositionX; }
            set { _anchoredPositionX = value; }
        }
        private float _anchoredPositionY;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"anchoredPositionY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionY
        {
            get { return _anchoredPositionY;}
            set { _anchoredPositionY = value; }
        }
        private float _sizeDeltaX;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sizeDeltaX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        private float _sizeDeltaY;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sizeDeltaY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlbumCharacter")]
    public class AlbumCharacter : global::ProtoBuf.IExtensible
    {
        private float _anchoredPositionX;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"anchoredPositionX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionX
        {
            get { return _anchoredPositionX; }
            set { _anchoredPositionX = value; }
        }
        private float _anchoredPositionY;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"anchoredPositionY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionY
        {
            get { return _anchoredPositionY;}
            set { _anchoredPositionY = value; }
        }
        private float _sizeDeltaX;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sizeDeltaX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        private float _sizeDeltaY;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sizeDeltaY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }
        private float _rotationZ;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rotationZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float rotationZ
        {
            get { return _rotationZ;}
            set { _rotationZ = value; }
        }
        private string _prefabCharacterName = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"prefabCharacterName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string prefabCharacterName
        {
            get { return _prefabCharacterName; }
            set { _prefabCharacterName = value; }
        }
        private ListCustomizations _characterCustomizations;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"characterCustomizations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ListCustomizations characterCustomizations
        {
            get { return _characterCustomizations; }
            set { _characterCustomizations = value; }
        }
        private float _scaleX;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"scaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }
        private int _orderInLayer;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"orderInLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int orderInLayer
        {
            get { return _orderInLayer; }
            set { _orderInLayer = value; }
        }
        private string _poseName = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"poseName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string poseName
        {
            get { return _poseName;}
            set { _poseName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlbumSave")]
    public class AlbumSave : global::ProtoBuf.IExtensible
    {
        private PlayerSave.AlbumBackground _backgroundData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"backgroundData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerSave.AlbumBackground backgroundData
        {
            get { return _backgroundData; }
            set { _backgroundData = value; }
        }
        private readonly global::System.Collections.Generic.List<PlayerSave.AlbumText> _textDataList = new global::System.Collections.Generic.List<PlayerSave.AlbumText>();
        [global::ProtoBuf.ProtoMember(2, Name=@"textDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerSave.AlbumText> textDataList
        {
            get { return _textDataList; }
        }

        private readonly global::System.Collections.Generic.List<PlayerSave.AlbumSticker> _stickerDataList = new global::System.Collections.Generic.List<PlayerSave.AlbumSticker>();
        [global::ProtoBuf.ProtoMember(3, Name=@"stickerDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerSave.AlbumSticker> stickerDataList
        {
            get { return _stickerDataList; }
        }

        private readonly global::System.Collections.Generic.List<PlayerSave.AlbumCharacter> _characterDataList = new global::System.Collections.Generic.List<PlayerSave.AlbumCharacter>();
        [global::ProtoBuf.ProtoMember(4, Name=@"characterDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerSave.AlbumCharacter> characterDataList
        {
            get { return _characterDataList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlbumSticker")]
    public class AlbumSticker : global::ProtoBuf.IExtensible
    {
        private string _bundleName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bundleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bundleName
        {
            get { return _bundleName; }
            set { _bundleName = value; }
        }
        private string _stickerName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stickerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string stickerName
        {
            get { return _stickerName;}
            set { _stickerName = value; }
        }
        private int _orderInLayer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderInLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int orderInLayer
        {
            get { return _orderInLayer; }
            set { _orderInLayer = value; }
        }
        private float _anchoredPositionX;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"anchoredPositionX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionX
        {
            get { return _anchoredPositionX; }
            set { _anchoredPositionX = value; }
        }
        private float _anchoredPositionY;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"anchoredPositionY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionY
        {
            get { return _anchoredPositionY;}
            set { _anchoredPositionY = value; }
        }
        private float _sizeDeltaX;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sizeDeltaX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        private float _sizeDeltaY;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sizeDeltaY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }
        private float _rotationZ;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rotationZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float rotationZ
        {
            get { return _rotationZ;}
            set { _rotationZ = value; }
        }
        private float _scaleX;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"scaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlbumText")]
    public class AlbumText : global::ProtoBuf.IExtensible
    {
        private string _textString = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"textString", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string textString
        {
            get { return _textString; }
            set { _textString = value; }
        }
        private string _fontName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fontName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string fontName
        {
            get { return _fontName;}
            set { _fontName = value; }
        }
        private int _orderInLayer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderInLayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int orderInLayer
        {
            get { return _orderInLayer; }
            set { _orderInLayer = value; }
        }
        private float _anchoredPositionX;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"anchoredPositionX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionX
        {
            get { return _anchoredPositionX; }
            set { _anchoredPositionX = value; }
        }
        private float _anchoredPositionY;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"anchoredPositionY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float anchoredPositionY
        {
            get { return _anchoredPositionY;}
            set { _anchoredPositionY = value; }
        }
        private float _rotationZ;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rotationZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float rotationZ
        {
            get { return _rotationZ;}
            set { _rotationZ = value; }
        }
        private float _fontColorR;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fontColorR", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float fontColorR
        {
            get { return _fontColorR; }
            set { _fontColorR = value; }
        }
        private float _fontColorG;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"fontColorG", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float fontColorG
        {
            get { return _fontColorG; }
            set { _fontColorG = value; }
        }
        private float _fontColorB;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fontColorB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float fontColorB
        {
            get { return _fontColorB; }
            set { _fontColorB = value; }
        }
        private float _fontColorA;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fontColorA", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float fontColorA
        {
            get { return _fontColorA;}
            set { _fontColorA = value; }
        }
        private float _sizeDeltaX;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sizeDeltaX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaX
        {
            get { return _sizeDeltaX; }
            set { _sizeDeltaX = value; }
        }
        private float _sizeDeltaY;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"sizeDeltaY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float sizeDeltaY
        {
            get { return _sizeDeltaY; }
            set { _sizeDeltaY = value; }
        }
        private float _scaleX;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"scaleX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float scaleX
        {
            get { return _scaleX; }
            set { _scaleX = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CompletedProject")]
    public class CompletedProject : global::ProtoBuf.IExtensible
    {
        private string _projectDefName = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"projectDefName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string projectDefName
        {
            get { return _projectDefName; }
            set { _projectDefName = value; }
        }
        private string _projectTweetInstant = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"projectTweetInstant", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string projectTweetInstant
        {
            get { return _projectTweetInstant;}
            set { _projectTweetInstant = value; }
        }
        private string _projectTweetDelay = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"projectTweetDelay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string projectTweetDelay
        {
            get { return _projectTweetDelay;}
            set { _projectTweetDelay = value; }
        }
        private int _projectUniqueID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"projectUniqueID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int projectUniqueID
        {
            get { return _projectUniqueID; }
            set { _projectUniqueID = value; }
        }
        private float _projectRating;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"projectRating", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float projectRating
        {
            get { return _projectRating; }
            set { _projectRating = value; }
        }
        private int _projectSongID;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"projectSongID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int projectSongID
        {
            get { return _projectSongID;}
            set { _projectSongID = value; }
        }
        private float _projectSongWeight;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"projectSongWeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float projectSongWeight
        {
            get { return _projectSongWeight; }
            set { _projectSongWeight = value; }
        }
        private long _reviewTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"reviewTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long reviewTime
        {
            get { return _reviewTime;}
            set { _reviewTime = value; }
        }
        private readonly global::System.Collections.Generic.List<string> _projectGuests = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(9, Name=@"projectGuests", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> projectGuests
        {
            get { return _projectGuests; }
        }

        private int _usedConsumable;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"usedConsumable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int usedConsumable
        {
            get { return _usedConsumable; }
            set { _usedConsumable = value; }
        }
        private float _relationshipBonus;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"relationshipBonus", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float relationshipBonus
        {
            get { return _relationshipBonus; }
            set { _relationshipBonus = value; }
        }
        private int _energyUsed;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"energyUsed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int energyUsed
        {
            get { return _energyUsed; }
            set { _energyUsed = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContactDefinition")]
    public class ContactDefinition : global::ProtoBuf.IExtensible
    {
        private int _npcIndex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npcIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int npcIndex
        {
            get { return _npcIndex; }
            set { _npcIndex = value; }
        }
        private bool _isRomantic;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isRomantic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isRomantic
        {
            get { return _isRomantic; }
            set { _isRomantic = value; }
        }
        private int _relationshipValue;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"relationshipValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int relationshipValue
        {
            get { return _relationshipValue; }
            set { _relationshipValue = value; }
        }
        private bool _broken;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"broken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool broken
        {
            get { return _broken; }
            set { _broken = value; }
        }
        private uint _lastInvite;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastInvite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint lastInvite
        {
            get { return _lastInvite; }
            set { _lastInvite = value; }
        }
        private uint _availableTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"availableTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint availableTime
        {
            get { return _availableTime;}
            set { _availableTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021
