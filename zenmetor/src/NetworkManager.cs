/*
 * Sends REST calls to the game backend through a small pool of worker components and holds the
 * session state those calls share. It picks the host URL, keeps the payload security block that
 * each reply may refresh, and hashes payloads with a key suffix. Callers start RestCall as a
 * coroutine. It waits for an idle worker, moves that worker to the busy list and gives it the
 * call. From then on, the call's own NetworkDone handles the reply.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using ProtoBuf.Meta;
using AppProtos;

public class NetworkManager
{
    /// <summary>
    /// Sets the size of the worker array and the capacity of both lists, so it caps how many calls
    /// run at once. With 1, calls run strictly one after another.
    /// </summary>
    private const int NUM_WORKERS = 1;
    private PayloadSecurity _payloadSecurity;
    private string _hostname = "https://prod.game-backend.example/starBackend";
    private NetworkRestWorker[] _workers = new NetworkRestWorker[NUM_WORKERS];
    private List<NetworkRestWorker> _workersIdle = new List<NetworkRestWorker>(NUM_WORKERS);
    private List<NetworkRestWorker> _workersBusy = new List<NetworkRestWorker>(NUM_WORKERS);
    /// <summary>
    /// A fixed string that ComputeHash appends after the session key in the hashed suffix.
    /// </summary>
    private string _key = "YOUR_PAYLOAD_KEY";

    public string gameDataUrl = string.Empty;

    MySerializer _mySerializer = new MySerializer();

    public UserWebInfo userInfo = new UserWebInfo();
    
    //---------------------------------------------------------------
    private NetworkManager()
    {
        if(StarGameManager.Instance.newNetUser)
        {
            NetworkUserProxy userProxy = NetworkUserProxy.Instance;
            userProxy.ClientLoginId = string.Empty;
            userProxy.FacebookLoginId = string.Empty;
        }
        // Each worker gets its own GameObject and survives scene loads. It receives the shared
        // idle and busy lists by ref and starts out idle.
        for(int i=0; i<_workers.Length; ++i)
        {
            GameObject workerObject = new GameObject("NetWorker" + i);
            _workers[i] = workerObject.AddComponent<NetworkRestWorker>();
            _workers[i].SetLists(ref _workersIdle, ref _workersBusy);
            UnityEngine.Object.DontDestroyOnLoad(_workers[i]);
            _workersIdle.Add(_workers[i]);
        }
    }

    private static readonly NetworkManager _instance = new NetworkManager();

    public MySerializer MySerializer
    {
        get
        {
            return _mySerializer;
        }
    }

    public static NetworkManager Instance 
    { 
        get 
        { 
             return _instance; 
        } 
    }

    /// <summary>
    /// A SERVER_OVERRIDE of QA_SERVER, TEST_SERVER or PROD_SERVER picks a fixed host and takes
    /// priority over _hostname. Any other value, including the default empty string, returns
    /// _hostname as last set by the setter or SetUrl.
    /// </summary>
    public string Hostname
    {
        get
        {
            //Override url based on game properties
            if(AJavaTools.Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("QA_SERVER"))
            {
                return "https://qa.game-backend.example/starBackend";
            }
            else if(AJavaTools.Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("TEST_SERVER"))
            {
                return "https://test.game-backend.example/starBackend";
            }
            else if(AJavaTools.Properties.GetProperty("SERVER_OVERRIDE", string.Empty).Equals("PROD_SERVER"))
            {
                return "https://prod.game-backend.example/starBackend";
            }
            else
            {
                return _hostname;
            }
        }
        set
        {
            // Null or empty assignments are ignored, so the last non-empty host stays in place.
            if(!String.IsNullOrEmpty(value))
            {
                _hostname = value;
            }
        }
    }

    public void SetUrl()
    {
        string newUrl = StarServerEndpoint.GetServerConfigValue("serverPath");
        // Only the exact empty string keeps the current _hostname.
        if (newUrl != string.Empty)
            _hostname = newUrl;
    }
    
    /// <summary>
    /// Polls once per frame until a worker is idle, then takes the last idle one. The coroutine
    /// ends as soon as the call is allocated, not when the response arrives.
    /// </summary>
    public IEnumerator RestCall(NetworkRestCall restCall)
    {
        while(_workersIdle.Count == 0)
        {
            yield return null;
        }
        int workerIndex = _workersIdle.Count - 1;
        if(workerIndex < 0)
        {
            yield break;
        }
        NetworkRestWorker worker = _workersIdle[workerIndex];
        _workersIdle.RemoveAt(workerIndex);
        _workersBusy.Add(worker);
        worker.Allocate(restCall);

        yield break;
    }

    /// <summary>
    /// Stores the block only when it is non-null and returns whether it did. A reply without one
    /// keeps the previous session values for later requests.
    /// </summary>
    public bool ValidatePayloadSecurity(PayloadSecurity payloadSecurity)
    {
        if(payloadSecurity != null)
        {
            _payloadSecurity = payloadSecurity;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike ValidatePayloadSecurity, this stores any value, null included.
    /// </summary>
    public bool SetPayloadSecurity(PayloadSecurity payloadSecurity)
    {
        _payloadSecurity = payloadSecurity;
        return true;
    }

    public PayloadSecurity GetPayloadSecurity()
    {
        return _payloadSecurity;
    }

    /// <summary>
    /// The hashed bytes are the whole stream followed by the UTF-8 of sessionKey plus _key, or just
    /// _key when no security block is stored. For example, a 3-byte payload and a 5-byte suffix
    /// make an 8-byte array with the suffix at offset 3. ToArray copies the full stream whatever
    /// its position.
    /// </summary>
    public String ComputeHash(ref MemoryStream stream)
    {
        String pre = String.Empty;
        if(_payloadSecurity != null)
        {
            pre = _payloadSecurity.sessionKey + _key;
        }
        else
        {
            pre = _key;
        }
        byte[] bytesPre = Encoding.UTF8.GetBytes(pre);
        byte[] total = new byte[bytesPre.Length + stream.Length]; 
        System.Array.Copy(stream.ToArray(), 0, total, 0, stream.Length);
        System.Array.Copy(bytesPre, 0, total, stream.Length, bytesPre.Length);
        return Network.Security.MD5Hash(total);
    }

	/// <summary>
	/// Always reports Android.
	/// </summary>
	public OsEnum GetPlatform()
	{
		return OsEnum.Android;
    }
}
