/*
 * Runs one NetworkRestCall at a time as a Unity coroutine. Allocate starts it, the call's
 * NetworkDone may ask Retry for another delayed send, and Release moves the worker from the busy
 * list back to the idle list it shares with its owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NetworkRestWorker : MonoBehaviour
{
    private NetworkRestCall _restCall;

    private List<NetworkRestWorker> _workersIdle;

    private List<NetworkRestWorker> _workersBusy;

    /// <summary>
    /// The lists are references to the caller's own lists, not copies, so SetLists must run before
    /// Release is ever called.
    /// </summary>
    public void SetLists(ref List<NetworkRestWorker> idle, ref List<NetworkRestWorker> busy)
    {
        _workersIdle = idle;
        _workersBusy = busy;
    }

    public void Allocate(NetworkRestCall restCall)
    {
        _restCall = restCall;
        StartCoroutine(WaitForRest(0.0f));
    }

    public void Retry(float delay)
    {
        StartCoroutine(WaitForRest(delay));
    }

    // Let the manager know that we are done.
    public void Release()
    {
        _restCall = null;

        _workersBusy.Remove(this);
        _workersIdle.Add(this);
    }

    /// <summary>
    /// The request is disposed on both paths; if NetworkDone or one of its delegates throws, the
    /// worker is released here instead.
    /// </summary>
    public IEnumerator WaitForRest(float delay)
    {
        if (delay > 0.0f)
        {
            yield return new WaitForSeconds(delay);
        }

        // Send the www rest.
        WWW wwwRequest = _restCall.Send();
        yield return wwwRequest;

        // Have the outstanding messager handle the www return data.
        try
        {
            _restCall.NetworkDone(this);
        }
        catch (Exception ex)
        {
            Debug.LogException(new Exception("Error with web rest call: " + wwwRequest.url + "\n exception: " + ex.Message + "\n stack:" + ex.StackTrace));
            Release();
            wwwRequest.Dispose();
            yield break;
        }

        wwwRequest.Dispose();

    }
}
