using System.Collections.Generic;

namespace zenmetor.Telbeto
{
	///<summary>Represents a SetGroupAttributesForGroups request.</summary>
	public class SetGroupAttributesForGroupsRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the SetGroupAttributesForGroups class.</summary>
		public SetGroupAttributesForGroupsRequest(List<GroupAttributes> groupsAndAttributes) {
			this.groupsAndAttributes = groupsAndAttributes;
			this.passthrough = null;
		}
		///<summary>Constructor for the SetGroupAttributesForGroups class.</summary>
		public SetGroupAttributesForGroupsRequest(List<GroupAttributes> groupsAndAttributes, string passthrough) {
			this.groupsAndAttributes = groupsAndAttributes;
			this.passthrough = passthrough;
		}
		///<summary>List of group names and their attributes.</summary>
		public List<GroupAttributes> groupsAndAttributes { get; set; }
        public override string ToString() {
			string groupAttributesString = string.Empty;
			if (groupsAndAttributes != null) {
			 foreach (GroupAttributes temp in groupsAndAttributes) {
			  groupAttributesString += temp + "\n";
			 }
			}
return "SetGroupAttributesForGroupsRequest: \n"  + 
       "  groupsAndAttributes:\n" + groupAttributesString + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a SetGroupAttributesForGroups response.</summary>
	public class SetGroupAttributesForGroupsResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the SetGroupAttributesForGroups class.</summary>
		public SetGroupAttributesForGroupsResponse() {
		}
		///<summary>List of group names and their attributes.</summary>
		public List<GroupAttributes> groupsAndAttributes { get; set; }
        public override string ToString() {
			string groupAttributesString = string.Empty;
			if (groupsAndAttributes != null) {
			 foreach (GroupAttributes temp in groupsAndAttributes) {
			  groupAttributesString += temp + "\n";
			 }
			}
return "SetGroupAttributesForGroupsResponse: \n"  + 
       "  groupsAndAttributes:\n" + groupAttributesString + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a SetGroupAttributes request.</summary>
	public class SetGroupAttributesRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the SetGroupAttributes class.  passthrough is initialized to null.</summary>
		public SetGroupAttributesRequest(string groupName, string groupType, List<GroupAttribute> attributes) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.attributes = attributes;
			this.passthrough = null;
		}
		///<summary>Constructor for the SetGroupAttributes class.</summary>
		public SetGroupAttributesRequest(string groupName, string groupType, List<GroupAttribute> attributes, string passthrough) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.attributes = attributes;
			this.passthrough = passthrough;
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
		///<summary>List of name/value pairs of the attributes you want to be set on this group.</summary>
		public List<GroupAttribute> attributes { get; set; }
        public override string ToString() {
			string attributesString = string.Empty;
			if (attributes != null) {
			 foreach (GroupAttribute temp in attributes) {
			  attributesString += temp + "\n";
			 }
			}
return "SetGroupAttributesRequest: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + "\n" + 
       "  attributes: \n" + attributesString + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a SetGroupAttributes response.</summary>
	public class SetGroupAttributesResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the SetGroupAttributes class.</summary>
		public SetGroupAttributesResponse() {
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
        public override string ToString() {
return "SetGroupAttributesResponse: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a SetGroupMemberAttributes request.</summary>
	public class SetGroupMemberAttributesRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the SetGroupMemberAttributes class.  passthrough is initialized to null.</summary>
		public SetGroupMemberAttributesRequest(string groupName, string groupType, List<string> playerIds, List<PlayerAttribute> attributes) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.playerIds = playerIds;
			this.attributes = attributes;
			this.passthrough = null;
		}
		///<summary>Constructor for the SetGroupMemberAttributes class.</summary>
		public SetGroupMemberAttributesRequest(string groupName, string groupType, List<string> playerIds, List<PlayerAttribute> attributes, string passthrough) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.playerIds = playerIds;
			this.attributes = attributes;
			this.passthrough = passthrough;
		}
		///<summary>Default constructor for the SetGroupMemberAttributes class.</summary>
		public SetGroupMemberAttributesRequest() {
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
		///<summary>List of playerIds with group member attribute to be set.</summary>
		public List<string> playerIds { get; set; }
		///<summary>List of name/value pairs that represent the player's attributes in the group.</summary>
		public List<PlayerAttribute> attributes { get; set; }
        public override string ToString() {
			string playerIdsString = string.Empty;
			string attributesString = string.Empty;
 			if (playerIds != null) {
 			 foreach (string temp in playerIds) {
 			  playerIdsString += temp + " ";
 			 }
			}
			if (attributes != null) {
			 foreach (PlayerAttribute temp in attributes) {
			  attributesString += temp + "\n";
			 }
			}
return "SetGroupMemberAttributesRequest: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + "\n" + 
       "  playerIds: " + playerIdsString + "\n" + 
       "  attributes: \n" + attributesString + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a SetGroupMemberAttributes response.</summary>
	public class SetGroupMemberAttributesResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the SetGroupMemberAttributes class.</summary>
		public SetGroupMemberAttributesResponse() {
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
		///<summary>List of players in the group, and assigned attributes.</summary>
		public List<PlayerInfo> members { get; set; }
        public override string ToString() {
			string membersString = string.Empty;
			if (members != null) {
			 foreach (PlayerInfo temp in members) {
			  membersString += temp + "\n";
			 }
			}
return "SetGroupMemberAttributesResponse: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + "\n" + 
       "  members: \n" + membersString + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a SetGroupStatus request.</summary>
	public class SetGroupStatusRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the SetGroupStatus class.  passthrough is initialized to null.</summary>
		public SetGroupStatusRequest(string groupName, string groupType, bool isGroupOpen) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.isGroupOpen = isGroupOpen;
			this.passthrough = null;
		}
		///<summary>Constructor for the SetGroupStatus class.</summary>
		public SetGroupStatusRequest(string groupName, string groupType, bool isGroupOpen, string passthrough) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.isGroupOpen = isGroupOpen;
			this.passthrough = passthrough;
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
		///<summary>Group status to set open status characteristic of the group.</summary>
		public bool isGroupOpen { get; set; }
        public override string ToString() {
return "SetGroupStatusRequest: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + "\n" + 
       "  isGroupOpen: " + isGroupOpen + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a SetGroupStatus response.</summary>
	public class SetGroupStatusResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the SetGroupStatus class.</summary>
		public SetGroupStatusResponse() {
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
        public override string ToString() {
return "SetGroupStatusResponse: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a SetMyGroupMemberAttributes request.</summary>
	public class SetMyGroupMemberAttributesRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the SetMyGroupMemberAttributes class.  passthrough is initialized to null.</summary>
		public SetMyGroupMemberAttributesRequest(string groupName, string groupType, List<PlayerAttribute> attributes) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.attributes = attributes;
			this.passthrough = null;
		}
		///<summary>Constructor for the SetMyGroupMemberAttributes class.</summary>
		public SetMyGroupMemberAttributesRequest(string groupName, string groupType, List<PlayerAttribute> attributes, string passthrough) {
			this.groupName = groupName;
			this.groupType = groupType;
			this.attributes = attributes;
			this.passthrough = passthrough;
		}
		///<summary>Default constructor for the SetMyGroupMemberAttributes class.</summary>
		public SetMyGroupMemberAttributesRequest() {
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
		///<summary>List of name/value pairs that represent the player's attributes in the group.</summary>
		public List<PlayerAttribute> attributes { get; set; }
        public override string ToString() {
			string attributesString = string.Empty;
			if (attributes != null) {
			 foreach (PlayerAttribute temp in attributes) {
			  attributesString += temp + "\n";
			 }
			}
return "SetMyGroupMemberAttributesRequest: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + "\n" + 
       "  attributes: \n" + attributesString + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a SetMyGroupMemberAttributes response.</summary>
	public class SetMyGroupMemberAttributesResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the SetMyGroupMemberAttributes class.</summary>
		public SetMyGroupMemberAttributesResponse() {
		}
		///<summary>Group name in the context of a games subsystem.</summary>
		public string groupName { get; set; }
		///<summary>Groups types define the group name space.</summary>
		public string groupType { get; set; }
		///<summary>Player's info in the group and assigned attributes.</summary>
		public PlayerInfo memberInfo { get; set; }
        public override string ToString() {
return "SetMyGroupMemberAttributesResponse: \n"  + 
       "  groupName: " + groupName + "\n" + 
       "  groupType: " + groupType + 
       "  memberInfo: \n" + memberInfo + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a SubscribeToGroupNotifications request.</summary>
	public class SubscribeToGroupNotificationsRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the SubscribeToGroupNotifications class.  passthrough is initialized to null.</summary>
		public SubscribeToGroupNotificationsRequest(List<GroupDescriptor> groups) {
			this.groups = groups;
			this.passthrough = null;
		}
		///<summary>Constructor for the SubscribeToGroupNotifications class.</summary>
		public SubscribeToGroupNotificationsRequest(List<GroupDescriptor> groups, string passthrough) {
			this.groups = groups;
			this.passthrough = passthrough;
		}
		///<summary>List of groups to subscibe to.</summary>
		public List<GroupDescriptor> groups { get; set; }
        public override string ToString() {
			string groupsString = string.Empty;
			if (groups != null) {
			 foreach (GroupDescriptor temp in groups) {
			  groupsString += temp + "\n";
			 }
			}
return "SubscribeToGroupNotificationsRequest: \n"  + 
       "  groups: \n" + groupsString + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a SubscribeToGroupNotifications response.</summary>
	public class SubscribeToGroupNotificationsResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the SubscribeToGroupNotifications class.</summary>
		public SubscribeToGroupNotificationsResponse() {
		}
		///<summary>List of groups subscribed to success status/error message pairs.</summary>
		public List<GroupDescriptorWithStatus> groupsWithStatus { get; set; }
        public override string ToString() {
			string groupsString = string.Empty;
			if (groupsWithStatus != null) {
			 foreach (GroupDescriptorWithStatus temp in groupsWithStatus) {
			  groupsString += temp + "\n";
			 }
			}
return "SubscribeToGroupNotificationsResponse: \n"  + 
       "  groupsWithStatus:\n " + groupsString + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a UnsubscribeFromGroupNotifications request.</summary>
	public class UnsubscribeFromGroupNotificationsRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the UnsubscribeFromGroupNotifications class.  passthrough is initialized to null.</summary>
		public UnsubscribeFromGroupNotificationsRequest(List<GroupDescriptor> groups) {
			this.groups = groups;
			this.passthrough = null;
		}
		///<summary>Constructor for the UnsubscribeFromGroupNotifications class.</summary>
		public UnsubscribeFromGroupNotificationsRequest(List<GroupDescriptor> groups, string passthrough) {
			this.groups = groups;
			this.passthrough = passthrough;
		}
		///<summary>List of groups to unsubscibe from.</summary>
		public List<GroupDescriptor> groups { get; set; }
        public override string ToString() {
			string groupsString = string.Empty;
			if (groups != null) {
			 foreach (GroupDescriptor temp in groups) {
			  groupsString += temp + "\n";
			 }
			}
return "UnsubscribeFromGroupNotificationsRequest: \n"  + 
       "  groups: " + groupsString + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a UnsubscribeFromGroupNotifications response.</summary>
	public class UnsubscribeFromGroupNotificationsResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the UnsubscribeFromGroupNotifications class.</summary>
		public UnsubscribeFromGroupNotificationsResponse() {
		}
		///<summary>List of groups unsubscribed from with status/error message pairs.</summary>
		public List<GroupDescriptorWithStatus> groupsWithStatus { get; set; }
        public override string ToString() {
			string groupsString = string.Empty;
			if (groupsWithStatus != null) {
			 foreach (GroupDescriptorWithStatus temp in groupsWithStatus) {
			  groupsString += temp + "\n";
			 }
			}
return "UnsubscribeFromGroupNotificationsResponse: \n"  + 
       "  groupsWithStatus:\n" + groupsString + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a AddGuildMembers request.</summary>
	public class AddGuildMembersRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the AddGuildMembers class.  passthrough is initialized to null.</summary>
		public AddGuildMembersRequest(string guildId, List<string> playerIds) {
			this.guildId = guildId;
			this.playerIds = playerIds;
			this.passthrough = null;
		}
		///<summary>Constructor for the AddGuildMembers class.</summary>
		public AddGuildMembersRequest(string guildId, List<string> playerIds, string passthrough) {
			this.guildId = guildId;
			this.playerIds = playerIds;
			this.passthrough = passthrough;
		}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildId { get; set; }
		///<summary>List of player IDs to add to the guild</summary>
		public List<string> playerIds { get; set; }
        public override string ToString() {
return "AddGuildMembersRequest: \n"  + 
       "  guildId: " + guildId + "\n" + 
       "  playerIds: " + (playerIds != null ? string.Join(" ", playerIds.ToArray()) : string.Empty) + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a AddGuildMembers response.</summary>
	public class AddGuildMembersResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the AddGuildMembers class.</summary>
		public AddGuildMembersResponse() {
		}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildId { get; set; }
        public override string ToString() {
return "AddGuildMembersResponse: \n"  + 
       "  guildId: " + guildId + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a ChangeGuildName request.</summary>
	public class ChangeGuildNameRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the ChangeGuildName class.  passthrough is initialized to null.</summary>
		public ChangeGuildNameRequest(string ownerPlayerId, string currentGuildName, string newGuildName) {
			this.ownerPlayerId = ownerPlayerId;
			this.currentGuildName = currentGuildName;
			this.newGuildName = newGuildName;
			this.passthrough = null;
		}
		///<summary>Constructor for the ChangeGuildName class.</summary>
		public ChangeGuildNameRequest(string ownerPlayerId, string currentGuildName, string newGuildName, string passthrough) {
			this.ownerPlayerId = ownerPlayerId;
			this.currentGuildName = currentGuildName;
			this.newGuildName = newGuildName;
			this.passthrough = passthrough;
		}
		///<summary>Game ID of guild's owner</summary>
		public string ownerPlayerId { get; set; }
		///<summary>Current name of the guild.</summary>
		public string currentGuildName { get; set; }
		///<summary>New name of the guild.</summary>
		public string newGuildName { get; set; }
        public override string ToString() {
return "ChangeGuildNameRequest: \n"  + 
       "  ownerPlayerId: " + ownerPlayerId + "\n" + 
       "  currentGuildName: " + currentGuildName + "\n" + 
       "  newGuildName: " + newGuildName + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a ChangeGuildName response.</summary>
	public class ChangeGuildNameResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the ChangeGuildName class.</summary>
		public ChangeGuildNameResponse() {
		}
		///<summary>Game ID of the guild's owner.</summary>
		public string ownerPlayerId { get; set; }
		///<summary>Old name of the guild.</summary>
		public string oldGuildName { get; set; }
		///<summary>New name of the guild.</summary>
		public string guildName { get; set; }
        public override string ToString() {
return "ChangeGuildNameResponse: \n"  + 
       "  ownerPlayerId: " + ownerPlayerId + "\n" + 
       "  oldGuildName: " + oldGuildName + "\n" + 
       "  guildName: " + guildName + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a ChangeGuildOwner request.</summary>
	public class ChangeGuildOwnerRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the ChangeGuildOwner class.  passthrough is initialized to null.</summary>
		public ChangeGuildOwnerRequest(string guildId, string currentOwnerPlayerId, string newOwnerPlayerId) {
			this.guildId = guildId;
			this.currentOwnerPlayerId = currentOwnerPlayerId;
			this.newOwnerPlayerId = newOwnerPlayerId;
			this.passthrough = null;
		}
		///<summary>Constructor for the ChangeGuildOwner class.</summary>
		public ChangeGuildOwnerRequest(string guildId, string currentOwnerPlayerId, string newOwnerPlayerId, string passthrough) {
			this.guildId = guildId;
			this.currentOwnerPlayerId = currentOwnerPlayerId;
			this.newOwnerPlayerId = newOwnerPlayerId;
			this.passthrough = passthrough;
		}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildId { get; set; }
		///<summary>Current guild owner's player ID.</summary>
		public string currentOwnerPlayerId { get; set; }
		///<summary>New guild owner's player ID.</summary>
		public string newOwnerPlayerId { get; set; }
        public override string ToString() {
return "ChangeGuildOwnerRequest: \n"  + 
       "  guildId: " + guildId + "\n" + 
       "  currentOwnerPlayerId: " + currentOwnerPlayerId + "\n" + 
       "  newOwnerPlayerId: " + newOwnerPlayerId + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a ChangeGuildOwner response.</summary>
	public class ChangeGuildOwnerResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the ChangeGuildOwner class.</summary>
		public ChangeGuildOwnerResponse() {
		}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildId { get; set; }
		///<summary>Current guild owner info.</summary>
		public PlayerInfo currentOwnerPlayerInfo { get; set; }
		///<summary>New guild owner info.</summary>
		public PlayerInfo newOwnerPlayerInfo { get; set; }
        public override string ToString() {
return "ChangeGuildOwnerResponse: \n"  + 
       "  guildId: " + guildId + "\n" + 
       "  currentOwnerPlayerInfo: " + currentOwnerPlayerInfo + "\n" + 
       "  newOwnerPlayerInfo: \n" + newOwnerPlayerInfo + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a CreateGuild request.</summary>
	public class CreateGuildRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the CreateGuild class.  passthrough is initialized to null.</summary>
		public CreateGuildRequest(string guildName, string ownerPlayerId, List<GuildAttribute> attributes, bool isGuildOpen, OwnerAbandonBehaviour ownerAbandonBehaviour) {
			this.guildName = guildName;
			this.ownerPlayerId = ownerPlayerId;
			this.attributes = attributes;
			this.isGuildOpen = isGuildOpen;
			this.ownerAbandonBehaviour = ownerAbandonBehaviour;
			this.passthrough = null;
		}
		///<summary>Constructor for the CreateGuild class.</summary>
		public CreateGuildRequest(string guildName, string ownerPlayerId, List<GuildAttribute> attributes, bool isGuildOpen, OwnerAbandonBehaviour ownerAbandonBehaviour, string passthrough) {
			this.guildName = guildName;
			this.ownerPlayerId = ownerPlayerId;
			this.attributes = attributes;
			this.isGuildOpen = isGuildOpen;
			this.ownerAbandonBehaviour = ownerAbandonBehaviour;
			this.passthrough = passthrough;
		}
		///<summary>Guild name.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildName { get; set; }
		///<summary>Game ID of guild's owner.</summary>
		public string ownerPlayerId { get; set; }
		///<summary>Attributes to assign the guild.  Equivalent to "attributes" in other Telbeto Group messages.</summary>
		public List<GuildAttribute> attributes { get; set; }
		///<summary>Abandon behaviour for the guild.</summary>
		public enum OwnerAbandonBehaviour{DELETE_GUILD, PROMOTE_ELDEST, FORBID}

		/// <summary>
		/// <p>ownerAbandonBehaviour behaviors:</p>
		/// <ul><li>
		/// DELETE_GUILD  - Delete the entire guild if the owner abandons
		/// </li><li>
		/// PROMOTE_ELDEST  - Promote the eldest member if the owner abandons
		/// </li><li>
		/// FORBID  - Disallow abandonment of the guild by the owner.  The only way to abandon the guild will be for the owner to delete the guild.
		/// </li></ul>
		/// </summary>
		public OwnerAbandonBehaviour? ownerAbandonBehaviour { get; set; }
		///<summary>Whether the guild should be publicly visible when performing search & whether it should be joinable directly without an invite.</summary>
		public bool isGuildOpen { get; set; }
        public override string ToString() {
			string attributesString = string.Empty;
			if (attributes != null) {
			 foreach (GuildAttribute temp in attributes) {
			  attributesString += temp + "\n";
			 }
			}
return "CreateGuildRequest: \n"  + 
       "  guildName: " + guildName + "\n" + 
       "  ownerPlayerId: " + ownerPlayerId + "\n" + 
       "  attributes: \n" + attributesString + "\n" + 
       "  ownerAbandonBehaviour: " + ownerAbandonBehaviour + "\n" + 
       "  isGuildOpen: " + isGuildOpen + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a CreateGuild response.</summary>
	public class CreateGuildResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the CreateGuild class.</summary>
		public CreateGuildResponse() {
		}
		///<summary>Name of the Guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildName { get; set; }
		///<summary>Game ID of guild's owner.</summary>
		public string ownerPlayerId { get; set; }
		///<summary>Unique Id of the guild.</summary>
		public string guildId { get; set; }
        public override string ToString() {
return "CreateGuildResponse: \n"  + 
       "  guildName: " + guildName + "\n" + 
       "  ownerPlayerId: " + ownerPlayerId + "\n" + 
       "  guildId: " + guildId + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a DeleteGuilds request.</summary>
	public class DeleteGuildsRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the DeleteGuilds class.  passthrough is initialized to null.</summary>
		public DeleteGuildsRequest(string ownerPlayerId, List<string> guildIds) {
			this.ownerPlayerId = ownerPlayerId;
			this.guildIds = guildIds;
			this.passthrough = null;
		}
		///<summary>Constructor for the DeleteGuilds class.</summary>
		public DeleteGuildsRequest(string ownerPlayerId, List<string> guildIds, string passthrough) {
			this.ownerPlayerId = ownerPlayerId;
			this.guildIds = guildIds;
			this.passthrough = passthrough;
		}
		///<summary>Game ID of guild owner.</summary>
		public string ownerPlayerId { get; set; }
		///<summary>Ids of guild's to delete.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public List<string> guildIds { get; set; }
        public override string ToString() {
return "DeleteGuildsRequest: \n"  + 
       "  ownerPlayerId: " + ownerPlayerId + "\n" + 
       "  guildIds: " + (guildIds != null ? string.Join(" ", guildIds.ToArray()) : string.Empty) + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a DeleteGuilds response.</summary>
	public class DeleteGuildsResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the DeleteGuilds class.</summary>
		public DeleteGuildsResponse() {
		}
		///<summary>Game ID of guild owner.</summary>
		public string ownerPlayerId { get; set; }
        public override string ToString() {
return "DeleteGuildsResponse: \n"  + 
       "  ownerPlayerId: " + ownerPlayerId + "\n" + 
       "  passthrough: " + passthrough + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a GetGuildMembers request.</summary>
	public class GetGuildMembersRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the GetGuildMembers class.  passthrough is initialized to null.</summary>
		public GetGuildMembersRequest(string guildId, object lastGuildMemberKey) {
			this.guildId = guildId;
			this.lastGuildMemberKey = lastGuildMemberKey;
			this.passthrough = null;
		}
		///<summary>Constructor for the GetGuildMembers class.</summary>
		public GetGuildMembersRequest(string guildId, object lastGuildMemberKey, string passthrough) {
			this.guildId = guildId;
			this.lastGuildMemberKey = lastGuildMemberKey;
			this.passthrough = passthrough;
		}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildId { get; set; }
		///<summary>Key from a previously-returned GetGuildMembers call.</summary>
		public object lastGuildMemberKey { get; set; }
        public override string ToString() {
return "GetGuildMembersRequest: \n"  + 
       "  guildId: " + guildId + "\n" + 
       "  lastGuildMemberKey: " + lastGuildMemberKey + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a GetGuildMembers response.</summary>
	public class GetGuildMembersResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the GetGuildMembers class.</summary>
		public GetGuildMembersResponse() {
		}
		///<summary>Summary of the guild.</summary>
		public GuildSummary guild { get; set; }
		///<summary>List of guild members and their attributes.</summary>
		public List<PlayerInfo> guildMembers { get; set; }
		///<summary>Key for use in next GetGuildMembers call.</summary>
		public object lastGuildMemberKey { get; set; }
        public override string ToString() {
			string playerInfosString= string.Empty;
			if (guildMembers != null) {
			 foreach (PlayerInfo temp in guildMembers) {
			  playerInfosString += "\n playerInfo:  " + temp;
			 }
			}
return "GetGuildMembersResponse: \n"  + 
       "  guild: " + guild + "\n" + 
       "  guildMembers: " + playerInfosString + "\n" + 
       "  lastGuildMemberKey: " + lastGuildMemberKey + "\n" + 
       "  passthrough: " + passthrough + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a GetGuildsSummary request.</summary>
	public class GetGuildsSummaryRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the GetGuildsSummary class.  passthrough is initialized to null.</summary>
		public GetGuildsSummaryRequest(List<string> guildIds) {
			this.guildIds = guildIds;
			this.passthrough = null;
		}
		///<summary>Constructor for the GetGuildsSummary class.</summary>
		public GetGuildsSummaryRequest(List<string> guildIds, string passthrough) {
			this.guildIds = guildIds;
			this.passthrough = passthrough;
		}
		///<summary>Ids of guilds to get summaries.</summary>
		public List<string> guildIds { get; set; }
        public override string ToString() {
return "GetGuildsSummaryRequest: \n"  + 
       "  guildIds: " + (guildIds != null ? string.Join(" ", guildIds.ToArray()) : string.Empty) + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a GetGuildsSummary response.</summary>
	public class GetGuildsSummaryResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the GetGuildsSummary class.</summary>
		public GetGuildsSummaryResponse() {
		}
		///<summary>List of retrieved guild summaries.</summary>
		public List<GuildSummary> guilds { get; set; }
        public override string ToString() {
			string namesString = string.Empty;
			if (guilds != null) {
			 foreach (GuildSummary temp in guilds) {
			  namesString += "\n guild: " + temp.ToString();
			 }
			}
return "GetGuildsSummaryResponse: \n"  + 
       "  guilds: " + namesString + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Used to specify the name-value pair for guild attributes.</summary>
	public class GuildAttribute {
		///<summary>Constructor for the GuildAttribute class.</summary>
		public GuildAttribute(string name, object value) {
			this.name = name;
			this.value = value;
		}
	///<summary>Default constructor for GuildAttribute</summary>
	public GuildAttribute() {
	}
		///<summary>Name to set the guild's attribute value</summary>
		public string name { get; set; }
		///<summary>Value to set the guild's attribute</summary>
		public object value { get; set; }
        public override string ToString() {
return "    name: " + name + "\n" + 
       "    value: " + value;
        }
	}

	///<summary>Represents an individual row in the GetGuildsSummary response.</summary>
	public class GuildSummary {
		///<summary>Constructor for the GuildSummary class.</summary>
		public GuildSummary(string id, string name, string gameId, PlayerInfo ownerPlayerInfo, bool isOpen, int size, float random) {
			this.id = id;
			this.name = name;
			this.gameId = gameId;
			this.ownerPlayerInfo = ownerPlayerInfo;
			this.isOpen = isOpen;
			this.size = size;
			this.random = random;
		}
	///<summary>Default constructor for GuildSummary response entry.</summary>
	public GuildSummary() {
	}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string id { get; set; }
		///<summary>Guild Name.</summary>
		public string name { get; set; }
		///<summary>The game Id of the guild creator.</summary>
		public string gameId { get; set; }
		///<summary>Information for the guild owner.</summary>
		public PlayerInfo ownerPlayerInfo { get; set; }
		///<summary>Whether the guild is open or visible.</summary>
		public bool isOpen { get; set; }
		///<summary>Number of players in the guild.</summary>
		public int size { get; set; }
		///<summary>A random number for randomized guild browsing.</summary>
		public float random { get; set; }
        public override bool Equals(object obj) {
 if (obj is GuildSummary) {
  GuildSummary objAsGuildSummary = (GuildSummary)obj;
  return objAsGuildSummary.name == name;
 }
 return false;
}
		public override int GetHashCode() {
			return 0;
		}
        public override string ToString() {
return "    id: " + id + "\n" + 
       "    name: \n" + name + "\n" + 
       "    gameId: " + gameId + "\n" + 
       "    ownerPlayerInfo: " + ownerPlayerInfo + "\n" + 
       "    isOpen: " + isOpen + "\n" + 
       "    size: " + size + "\n" + 
       "    random: " + random;
        }
	}

	///<summary>Represents a LeaveGuild request.</summary>
	public class LeaveGuildRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the LeaveGuild class.  passthrough is initialized to null.</summary>
		public LeaveGuildRequest(string guildId, List<string> playerIds) {
			this.guildId = guildId;
			this.playerIds = playerIds;
			this.passthrough = null;
		}
		///<summary>Constructor for the LeaveGuild class.</summary>
		public LeaveGuildRequest(string guildId, List<string> playerIds, string passthrough) {
			this.guildId = guildId;
			this.playerIds = playerIds;
			this.passthrough = passthrough;
		}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildId { get; set; }
		///<summary>List of player IDs to remove from the guild.</summary>
		public List<string> playerIds { get; set; }
        public override string ToString() {
return "LeaveGuildRequest: \n"  + 
       "  guildId: " + guildId + "\n" + 
       "  playerIds: " + (playerIds != null ? string.Join(" ", playerIds.ToArray()) : string.Empty) + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a LeaveGuild response.</summary>
	public class LeaveGuildResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the LeaveGuild class.</summary>
		public LeaveGuildResponse() {
		}
		///<summary>Id for guild.  Equivalent to "groupName" in other Telbeto Group messages.</summary>
		public string guildId { get; set; }
        public override string ToString() {
return "LeaveGuildResponse: \n"  + 
       "  guildId: " + guildId + "\n" + 
       "  " + StatusToString();
        }
	}

	///<summary>Represents a ApplyDeltaToLeaderboardEntry request.</summary>
	public class ApplyDeltaToLeaderboardEntryRequest : AbstractTelbetoMessage {
		///<summary>Constructor for the ApplyDeltaToLeaderboardEntry class.  passthrough is initialized to null.</summary>
		public ApplyDeltaToLeaderboardEntryRequest(string leaderboardName, string ownerId, long delta) {
			this.leaderboardName = leaderboardName;
			this.ownerId = ownerId;
			this.delta = delta;
			this.passthrough = null;
		}
		///<summary>Constructor for the ApplyDeltaToLeaderboardEntry class.</summary>
		public ApplyDeltaToLeaderboardEntryRequest(string leaderboardName, string ownerId, long delta, string passthrough) {
			this.leaderboardName = leaderboardName;
			this.ownerId = ownerId;
			this.delta = delta;
			this.passthrough = passthrough;
		}
		///<summary>
		/// The name of the leaderboard.
		///</summary>
		public string leaderboardName { get; set; }
		///<summary>
		/// The owner id of the leaderboard the entry is for.
		///</summary>
		public string ownerId { get; set; }
		///<summary>
		/// The amount to change the entry by can be negative.
		///</summary>
		public long delta { get; set; }
        public override string ToString() {
return "ApplyDeltaToLeaderboardEntryRequest: \n"  + 
       "  leaderboardName: " + leaderboardName + "\n" + 
       "  ownerId: " + ownerId + "\n" + 
       "  delta: " + delta + "\n" + 
       "  passthrough: " + passthrough;
        }
	}

	///<summary>Represents a ApplyDeltaToLeaderboardEntry response.</summary>
	public class ApplyDeltaToLeaderboardEntryResponse : AbstractTelbetoResponseMessage {
		///<summary>Constructor for the ApplyDeltaToLeaderboardEntry class.</summary>
		public ApplyDeltaToLeaderboardEntryResponse() {
		}
		///<summary>
		/// The name of the leaderboard.
		///</summary>
		public string leaderboardName { get; set; }
        public override string ToString() {
return "ApplyDeltaToLeaderboardEntryResponse: \n"  + 
       "  leaderboardName: " + leaderboardName + "\n" + 
       "  " + StatusToString();
        }
	}

}
