/*
 * Base for one REST request: subclasses build the WWW in Send and handle its completion in
 * NetworkDone.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class NetworkRestCall
{
    protected Dictionary<string, string> _httpHeader = new Dictionary<string, string>(2);
    
    protected WWW _wwwRequest;

    protected int _retries;

    public abstract void NetworkDone(NetworkRestWorker worker);

    public abstract WWW Send();
}
