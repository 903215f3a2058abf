// Request and response contracts of the group calls that Telbeto declares and the other files do not hold.
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class CheckGroupNameRequest : AbstractTelbetoMessage
    {
        public CheckGroupNameRequest(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class CheckGroupNameResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public bool isAvailable { get; set; }
    }

    public class CreateGroupRequest : AbstractTelbetoMessage
    {
        public enum OwnerAbandonBehaviour { DELETE_GROUP, PROMOTE_ELDEST, FORBID }

        public CreateGroupRequest(string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, OwnerAbandonBehaviour ownerAbandonBehaviour, bool uniqueInvitesOnly, bool uniqueJoinRequestsOnly)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributes = attributes;
            this.isGroupOpen = isGroupOpen;
            this.ownerAbandonBehaviour = ownerAbandonBehaviour;
            this.uniqueInvitesOnly = uniqueInvitesOnly;
            this.uniqueJoinRequestsOnly = uniqueJoinRequestsOnly;
        }

        public CreateGroupRequest(string groupName, string groupType, List<GroupAttribute> attributes, bool isGroupOpen, OwnerAbandonBehaviour ownerAbandonBehaviour)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributes = attributes;
            this.isGroupOpen = isGroupOpen;
            this.ownerAbandonBehaviour = ownerAbandonBehaviour;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<GroupAttribute> attributes { get; set; }
        public bool isGroupOpen { get; set; }
        public OwnerAbandonBehaviour? ownerAbandonBehaviour { get; set; }
        public bool uniqueInvitesOnly { get; set; }
        public bool uniqueJoinRequestsOnly { get; set; }
    }

    public class CreateGroupResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public string groupId { get; set; }
    }

    public class DeleteAllGroupAttributesRequest : AbstractTelbetoMessage
    {
        public DeleteAllGroupAttributesRequest(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteAllGroupAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteAllGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public DeleteAllGroupMemberAttributesRequest(string groupName, string groupType, List<string> playerIds)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.playerIds = playerIds;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> playerIds { get; set; }
    }

    public class DeleteAllGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteAllMyGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public DeleteAllMyGroupMemberAttributesRequest(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteAllMyGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteGroupRequest : AbstractTelbetoMessage
    {
        public DeleteGroupRequest(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteGroupResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteGroupAttributesRequest : AbstractTelbetoMessage
    {
        public DeleteGroupAttributesRequest(string groupName, string groupType, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class DeleteGroupAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public DeleteGroupMemberAttributesRequest(string groupName, string groupType, List<string> playerIds, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.playerIds = playerIds;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> playerIds { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class DeleteGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteGroupMemberAttributesForAllMembersRequest : AbstractTelbetoMessage
    {
        public DeleteGroupMemberAttributesForAllMembersRequest(string groupName, string groupType, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class DeleteGroupMemberAttributesForAllMembersResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class DeleteJoinGroupInviteRequest : AbstractTelbetoMessage
    {
        public DeleteJoinGroupInviteRequest(string invitiationId)
        {
            this.invitiationId = invitiationId;
        }

        public string invitiationId { get; set; }
    }

    public class DeleteJoinGroupInviteResponse : AbstractTelbetoResponseMessage
    {
        public string invitiationId { get; set; }
    }

    public class DeleteJoinGroupRequestRequest : AbstractTelbetoMessage
    {
        public DeleteJoinGroupRequestRequest(string requestId)
        {
            this.requestId = requestId;
        }

        public string requestId { get; set; }
    }

    public class DeleteJoinGroupRequestResponse : AbstractTelbetoResponseMessage
    {
        public string requestId { get; set; }
    }

    public class DeleteMyGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public DeleteMyGroupMemberAttributesRequest(string groupName, string groupType, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class DeleteMyGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class GetAllGroupAttributesRequest : AbstractTelbetoMessage
    {
        public GetAllGroupAttributesRequest(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class GetAllGroupAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<GroupAttribute> attributes { get; set; }
    }

    public class GetAllGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public GetAllGroupMemberAttributesRequest(string groupName, string groupType, List<string> playerIds, int pageIndex, int memberSize)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.playerIds = playerIds;
            this.pageIndex = pageIndex;
            this.memberSize = memberSize;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> playerIds { get; set; }
        public int pageIndex { get; set; }
        public int memberSize { get; set; }
    }

    public class GetAllGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<PlayerAndAttributes> members { get; set; }
    }

    public class GetAllMyGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public GetAllMyGroupMemberAttributesRequest(string groupName, string groupType, int pageIndex, int attributeSize)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.pageIndex = pageIndex;
            this.attributeSize = attributeSize;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public int pageIndex { get; set; }
        public int attributeSize { get; set; }
    }

    public class GetAllMyGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<PlayerAttribute> attributes { get; set; }
    }

    public class GetGroupAttributesRequest : AbstractTelbetoMessage
    {
        public GetGroupAttributesRequest(string groupName, string groupType, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class GetGroupAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<GroupAttribute> attributes { get; set; }
    }

    public class GetGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public GetGroupMemberAttributesRequest(string groupName, string groupType, List<string> playerIds, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.playerIds = playerIds;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> playerIds { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class GetGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<PlayerAndAttributes> members { get; set; }
    }

    public class GetGroupMemberAttributesForPlayersRequest : AbstractTelbetoMessage
    {
        public GetGroupMemberAttributesForPlayersRequest(string groupName, string groupType, List<string> playerIds, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.playerIds = playerIds;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> playerIds { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class GetGroupMemberAttributesForPlayersResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<PlayerAndAttributes> members { get; set; }
    }

    public class GetGroupStatusRequest : AbstractTelbetoMessage
    {
        public GetGroupStatusRequest(string groupName, string groupType)
        {
            this.groupName = groupName;
            this.groupType = groupType;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
    }

    public class GetGroupStatusResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public bool isGroupOpen { get; set; }
    }

    public class GetGroupsAttributesRequest : AbstractTelbetoMessage
    {
        public GetGroupsAttributesRequest(List<GroupDescriptor> groups)
        {
            this.groups = groups;
        }

        public List<GroupDescriptor> groups { get; set; }
    }

    public class GetGroupsAttributesResponse : AbstractTelbetoResponseMessage
    {
        public List<GroupAttributes> groupsAndAttributes { get; set; }
    }

    public class GetGroupsAttributesByIdRequest : AbstractTelbetoMessage
    {
        public GetGroupsAttributesByIdRequest(List<string> groupIds, List<string> attributeNames)
        {
            this.groupIds = groupIds;
            this.attributeNames = attributeNames;
        }

        public List<string> groupIds { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class GetGroupsAttributesByIdResponse : AbstractTelbetoResponseMessage
    {
        public List<GroupAttributes> groupsAndAttributes { get; set; }
    }

    public class GetGroupsMetaDataRequest : AbstractTelbetoMessage
    {
        public GetGroupsMetaDataRequest(List<GroupDescriptor> groups)
        {
            this.groups = groups;
        }

        public List<GroupDescriptor> groups { get; set; }
    }

    public class GetGroupsMetaDataResponse : AbstractTelbetoResponseMessage
    {
        public List<GroupMetaData> groups { get; set; }
    }

    public class GetMyGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public GetMyGroupMemberAttributesRequest(string groupName, string groupType, List<string> attributeNames)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeNames = attributeNames;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> attributeNames { get; set; }
    }

    public class GetMyGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<PlayerAttribute> attributes { get; set; }
    }

    public class GetMyGroupMembersRequest : AbstractTelbetoMessage
    {
        public GetMyGroupMembersRequest(string groupName, string groupType, int pageIndex, int memberSize)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.pageIndex = pageIndex;
            this.memberSize = memberSize;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public int pageIndex { get; set; }
        public int memberSize { get; set; }
    }

    public class GetMyGroupMembersResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<MyGroupMember> members { get; set; }
    }

    public class GetMyGroupsRequest : AbstractTelbetoMessage
    {
        public GetMyGroupsRequest(string groupType)
        {
            this.groupType = groupType;
        }

        public string groupType { get; set; }
    }

    public class GetMyGroupsResponse : AbstractTelbetoResponseMessage
    {
        public List<GroupSummary> groups { get; set; }
    }

    public class GetMyGroupsMetaDataRequest : AbstractTelbetoMessage
    {
        public GetMyGroupsMetaDataRequest(int pageIndex, int pageSize)
        {
            this.pageIndex = pageIndex;
            this.pageSize = pageSize;
        }

        public int pageIndex { get; set; }
        public int pageSize { get; set; }
    }

    public class GetMyGroupsMetaDataResponse : AbstractTelbetoResponseMessage
    {
        public List<GroupMetaData> groups { get; set; }
    }

    public class GetMyReceivedGroupInvitesRequest : AbstractTelbetoMessage
    {
        public GetMyReceivedGroupInvitesRequest(string groupType)
        {
            this.groupType = groupType;
        }

        public string groupType { get; set; }
    }

    public class GetMyReceivedGroupInvitesResponse : AbstractTelbetoResponseMessage
    {
        public List<ReceivedGroupInvite> invites { get; set; }
    }

    public class GetMySentGroupInvitesRequest : AbstractTelbetoMessage
    {
        public GetMySentGroupInvitesRequest(string groupType)
        {
            this.groupType = groupType;
        }

        public string groupType { get; set; }
    }

    public class GetMySentGroupInvitesResponse : AbstractTelbetoResponseMessage
    {
        public List<SentGroupInvite> invites { get; set; }
    }

    public class GetPaginatedGroupMemberAttributesRequest : AbstractTelbetoMessage
    {
        public GetPaginatedGroupMemberAttributesRequest(string groupName, string groupType, List<string> attributeNames, int pageNumber, int pageSize)
        {
            this.groupName = groupName;
            this.groupType = groupType;
            this.attributeNames = attributeNames;
            this.pageNumber = pageNumber;
            this.pageSize = pageSize;
        }

        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<string> attributeNames { get; set; }
        public int pageNumber { get; set; }
        public int pageSize { get; set; }
    }

    public class GetPaginatedGroupMemberAttributesResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public List<PlayerAndAttributes> members { get; set; }
    }

    public class GetPlayersGroupsMetaDataRequest : AbstractTelbetoMessage
    {
        public GetPlayersGroupsMetaDataRequest(List<string> playerIds)
        {
            this.playerIds = playerIds;
        }

        public List<string> playerIds { get; set; }
    }

    public class GetPlayersGroupsMetaDataResponse : AbstractTelbetoResponseMessage
    {
        public List<PlayerGroupMetaData> players { get; set; }
    }

    public class GetRandomGroupsRequest : AbstractTelbetoMessage
    {
        public GetRandomGroupsRequest(string groupType, int groupSizeMin, int groupSizeMax, int maxGroupsReturned)
        {
            this.groupType = groupType;
            this.groupSizeMin = groupSizeMin;
            this.groupSizeMax = groupSizeMax;
            this.maxGroupsReturned = maxGroupsReturned;
        }

        public string groupType { get; set; }
        public int groupSizeMin { get; set; }
        public int groupSizeMax { get; set; }
        public int maxGroupsReturned { get; set; }
    }

    public class GetRandomGroupsResponse : AbstractTelbetoResponseMessage
    {
        public List<GroupSummary> groups { get; set; }
    }

    public class GetReceivedJoinGroupRequestsRequest : AbstractTelbetoMessage
    {
        public GetReceivedJoinGroupRequestsRequest(string groupType)
        {
            this.groupType = groupType;
        }

        public string groupType { get; set; }
    }

    public class GetReceivedJoinGroupRequestsResponse : AbstractTelbetoResponseMessage
    {
        public List<ReceivedJoinGroupRequest> requests { get; set; }
    }

    public class GetSentJoinGroupRequestsRequest : AbstractTelbetoMessage
    {
        public GetSentJoinGroupRequestsRequest(string groupType)
        {
            this.groupType = groupType;
        }

        public string groupType { get; set; }
    }

    public class GetSentJoinGroupRequestsResponse : AbstractTelbetoResponseMessage
    {
        public List<SentJoinGroupRequest> requests { get; set; }
    }

    public class ChangeGroupOwnerResponse : AbstractTelbetoResponseMessage
    {
        public string groupName { get; set; }
        public string groupType { get; set; }
        public PlayerInfo ownerPlayerInfo { get; set; }
    }
}
