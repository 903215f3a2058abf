/*
 * A lazily created single instance that holds the player's login identifiers, the current payload
 * security and the guild ID. Most identifiers live in PlayerPrefs under fixed keys, and an unset
 * key always reads back as an empty string. ClientLoginId prefers the userId in the assigned
 * payload security. ProcessLoginRespone and AssignPayloadSecurity are where server replies update
 * this state.
 */
using AppProtos;

using UnityEngine;

public class NetworkUserProxy
{
    private static NetworkUserProxy instance;
    private MySerializer _mySerializer;
    private PayloadSecurity _payloadSecurity;
	  private object _incomingMonitor = new object();
    private string _thirdPartyKey = string.Empty;
    public string FacebookToken = string.Empty;
    /// <summary>
    /// Stored in lower case or null; UserWebInfo writes it when a guild is joined or left.
    /// </summary>
    public string GuildId;

    // Properties
    public static NetworkUserProxy Instance
    {
        // Created on first access; no locking guards this creation.
        get
        {
            if (instance == null)
            {
                instance = new NetworkUserProxy();
            }
            return instance;
        }
    }

    // Properties
    public MySerializer MySerializer
    {
        get { return _mySerializer; }
    }

    public string ThirdPartyKey
    {
        get { return _thirdPartyKey; }
    }

    public PayloadSecurity PayloadSecurity
    {
        get { return _payloadSecurity; }
    }

    public string ClientLoginId
    {
        get
        {
            string value = string.Empty;
            // An assigned payload security with a userId takes precedence over the stored
            // "playerId" value.
            if (_payloadSecurity != null && !string.IsNullOrEmpty(_payloadSecurity.userId))
            {
                return _payloadSecurity.userId;
            }
            value = PlayerPrefs.GetString("playerId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }

            return value;
        }
        set
        {
            // The setter only writes PlayerPrefs, so while payload security holds a userId, the
            // getter still returns that userId.
            PlayerPrefs.SetString("playerId",  value);
        }
    }

    public string FacebookLoginId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("fbId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }
            return value;
        }
        set
        {
            PlayerPrefs.SetString("fbId", value);
        }
    }
    
	public string ZenmetorId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("zenmetorId");
            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }
            return value;
        }
        set
        {
            PlayerPrefs.SetString("zenmetorId", value);
            // The value is read back through the getter before being copied to "gluid", so both
            // keys hold what PlayerPrefs returns.
            pellaNo.gtVariableTable.SetString("gluid", Instance.ZenmetorId);
        }
    }

    public string GameCenterLoginId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("gcId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }
            return value;
        }
        set
        {
            PlayerPrefs.SetString("gcId", value);
        }
    }

    public string GooglePlayLoginId
    {
        get
        {
            string value = string.Empty;
            value = PlayerPrefs.GetString("gpId");

            if (string.IsNullOrEmpty(value))
            {
                value = string.Empty;
            }
            return value;
        }
        set
        {
            PlayerPrefs.SetString("gpId", value);
        }
    }

    //
    // FUNCTIONS
    //

    public void ProcessLoginRespone(User p_User)
    {
        if (p_User != null)
        {
            // The server's user object replaces the whole local profile. Its guild name is
            // lower-cased to match the form used when joining, and an empty name clears the guild.
            NetworkManager.Instance.userInfo.m_User = p_User;
            Instance.ZenmetorId = p_User.zenmetorId;
            Instance.GuildId = !string.IsNullOrEmpty(p_User.guildName) ? p_User.guildName.ToLowerInvariant() : null;
        }
    }

    public void AssignPayloadSecurity(PayloadSecurity p_PayloadSecurity)
    {
        if (p_PayloadSecurity != null)
        {
            // Security without a userId is ignored. The lock keeps the security object and the
            // stored login ID changing together.
            if (!string.IsNullOrEmpty(p_PayloadSecurity.userId))
            {
                lock (_incomingMonitor)
                {
                    _payloadSecurity = p_PayloadSecurity;
                    Instance.ClientLoginId = p_PayloadSecurity.userId;
                }
            }
        }
    }
}
