// Request and response contracts of the player calls that Telbeto declares and the other files do not hold.
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class SearchForPlayersRequest : AbstractTelbetoMessage
    {
        public SearchForPlayersRequest(PlayerCredentialType playerCredentialType, List<string> identifiers, int maxPlayersToReturn)
        {
            this.playerCredentialType = playerCredentialType;
            this.identifiers = identifiers;
            this.maxPlayersToReturn = maxPlayersToReturn;
        }

        public PlayerCredentialType playerCredentialType { get; set; }
        public List<string> identifiers { get; set; }
        public int maxPlayersToReturn { get; set; }
    }

    public class SearchForPlayersResponse : AbstractTelbetoResponseMessage
    {
        public List<PlayerInfo> players { get; set; }
    }

    public class SendPlayerPushNotificationRequest : AbstractTelbetoMessage
    {
        public SendPlayerPushNotificationRequest(List<string> playerIds, string message, string localizedViewButtonKey, string localizedMessageKey, string[] localizedMessageKeyArgs, string launchImage, int displayNumber, string soundFileName, List<string> tags, Dictionary<string,string> customData, List<DateTime> scheduledTime)
        {
            this.playerIds = playerIds;
            this.message = message;
            this.localizedViewButtonKey = localizedViewButtonKey;
            this.localizedMessageKey = localizedMessageKey;
            this.localizedMessageKeyArgs = localizedMessageKeyArgs;
            this.launchImage = launchImage;
            this.displayNumber = displayNumber;
            this.soundFileName = soundFileName;
            this.tags = tags;
            this.customData = customData;
            this.scheduledTime = scheduledTime;
        }

        public SendPlayerPushNotificationRequest(List<string> playerIds, string message, List<string> tags, Dictionary<string,string> customData, List<DateTime> scheduledTime)
        {
            this.playerIds = playerIds;
            this.message = message;
            this.tags = tags;
            this.customData = customData;
            this.scheduledTime = scheduledTime;
        }

        public List<string> playerIds { get; set; }
        public string message { get; set; }
        public string localizedViewButtonKey { get; set; }
        public string localizedMessageKey { get; set; }
        public string[] localizedMessageKeyArgs { get; set; }
        public string launchImage { get; set; }
        public int displayNumber { get; set; }
        public string soundFileName { get; set; }
        public List<string> tags { get; set; }
        public Dictionary<string,string> customData { get; set; }
        public List<DateTime> scheduledTime { get; set; }
    }

    public class SendPlayerPushNotificationResponse : AbstractTelbetoResponseMessage
    {
    }

    public class SetAttributesRequest : AbstractTelbetoMessage
    {
        public SetAttributesRequest(string playerId, List<PlayerAttribute> attributes)
        {
            this.playerId = playerId;
            this.attributes = attributes;
        }

        public string playerId { get; set; }
        public List<PlayerAttribute> attributes { get; set; }
    }

    public class SetAttributesResponse : AbstractTelbetoResponseMessage
    {
        public PlayerInfo playerInfo { get; set; }
    }

    public class SetAttributesForPlayersRequest : AbstractTelbetoMessage
    {
        public SetAttributesForPlayersRequest(List<PlayerAndAttributes> playerAndAttributes)
        {
            this.playerAndAttributes = playerAndAttributes;
        }

        public List<PlayerAndAttributes> playerAndAttributes { get; set; }
    }

    public class SetAttributesForPlayersResponse : AbstractTelbetoResponseMessage
    {
    }

    public class SetCurrenciesRequest : AbstractTelbetoMessage
    {
        public SetCurrenciesRequest(List<Currency> currencies)
        {
            this.currencies = currencies;
        }

        public List<Currency> currencies { get; set; }
    }

    public class SetCurrenciesResponse : AbstractTelbetoResponseMessage
    {
        public PlayerInfo playerInfo { get; set; }
        public List<Currency> currencies { get; set; }
    }

    public class ValidateInAppPurchaseRequest : AbstractTelbetoMessage
    {
        public ValidateInAppPurchaseRequest(string receipt)
        {
            this.receipt = receipt;
        }

        public string receipt { get; set; }
    }

    public class ValidateInAppPurchaseResponse : AbstractTelbetoResponseMessage
    {
        public bool valid { get; set; }
        public PlayerInfo playerInfo { get; set; }
        public string productId { get; set; }
    }

    public class UpdateEmailPasswordResponse : AbstractTelbetoResponseMessage
    {
    }
}
