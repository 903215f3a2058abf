/*
 * Holds a player's project-related save state as a protobuf-net message: lists of guests,
 * completed projects and songs, an integer bracket weight, and two lists of saved messages. Every
 * list is a read-only property over a field that starts as an empty list, so protobuf-net fills it
 * by adding items, and a loaded object never exposes a null list. Unknown fields met while reading
 * are kept in the extension object and written back out, so they survive a load-and-save.
 */
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System;
namespace PlayerSave
{
    [Serializable, ProtoContract(Name=@"PlayerProjectData")]
    public  class PlayerProjectData : IExtensible
    {
        private readonly List<InvitedGuest> _guests = new List<InvitedGuest>();
        [ProtoMember(1, Name=@"guests", DataFormat = DataFormat.Default)]
        public List<InvitedGuest> guests
        {
            get { return _guests; }
        }
    
        /// <summary>
        /// Both completed-project lists hold the same element type, and only tags 2 and 3 tell them
        /// apart on the wire, so swapping the tags would move saved entries from one list to the
        /// other.
        /// </summary>
        private readonly List<CompletedProject> _completedProjectsWindows = new List<CompletedProject>();
        [ProtoMember(2, Name=@"completedProjectsWindows", DataFormat = DataFormat.Default)]
        public List<CompletedProject> completedProjectsWindows
        {
            get { return _completedProjectsWindows; }
        }
    
        private readonly List<CompletedProject> _completedProjectsReviews = new List<CompletedProject>();
        [ProtoMember(3, Name=@"completedProjectsReviews", DataFormat = DataFormat.Default)]
        public List<CompletedProject> completedProjectsReviews
        {
            get { return _completedProjectsReviews; }
        }
    
        private readonly List<SongInfo> _songs = new List<SongInfo>();
        [ProtoMember(4, Name=@"songs", DataFormat = DataFormat.Default)]
        public List<SongInfo> songs
        {
            get { return _songs; }
        }
    
        /// <summary>
        /// Zero is the declared default, so a weight of 0 is not written and reads back as the
        /// field's initial 0. Negative values encode as ten-byte varints.
        /// </summary>
        private int _bracketWeight;
        [DefaultValue((int)0)]
        [ProtoMember(5, IsRequired = false, Name=@"bracketWeight", DataFormat = DataFormat.TwosComplement)]
        public int bracketWeight
        {
            get { return _bracketWeight; }
            set { _bracketWeight = value; }
        }

        private readonly List<SongVoteReceivedMessage> _songVoteReceivedMessages = new List<SongVoteReceivedMessage>();
        [ProtoMember(6, Name = @"songVoteReceivedMessages", DataFormat = DataFormat.Default)]
        public List<SongVoteReceivedMessage> songVoteReceivedMessages
        {
            get { return _songVoteReceivedMessages; }
        }

        private readonly List<SongFinishedBracketChangeMessageSaveData> _songFinishedBracketChangeMessages = new List<SongFinishedBracketChangeMessageSaveData>();
        [ProtoMember(7, Name = @"songFinishedBracketChangeMessages", DataFormat = DataFormat.Default)]
        public List<SongFinishedBracketChangeMessageSaveData> songFinishedBracketChangeMessages
        {
            get { return _songFinishedBracketChangeMessages; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
