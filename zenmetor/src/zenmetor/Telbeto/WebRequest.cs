/*
 * Wraps an HTTP Request that is sent as soon as the object is built and reports completion through
 * an optional delegate. Every constructor creates the request, sends it, then records the start
 * time in ticks. The constructors that take a delegate chain to these and assign the delegate
 * afterwards. The first assignment while no delegate is stored registers CompleteCallback with
 * TelbetoClient.Instance as a conditional callback. That callback fires once the request is done
 * or seven seconds have passed, whichever comes first, and results are then read through isDone
 * and text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HTTP;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Provides an easily-managed API for creating arbitrary HTTP requests of any method type. 
    /// Using this requires understanding basic request-response flow in HTTP, including but not
    /// limited to methods, protocols, and response codes and what they mean.
    /// </summary>
    /// <remarks>
    /// This class is not related in any way to .NET's <c>System.Net.WebRequest</c>.
    /// </remarks>
    public class WebRequest
    {
        public delegate void OnWebRequestComplete(WebRequest wr);
        /// <summary>
        /// Start time in DateTime ticks of 100 ns each, taken right after Send, so the seven-second
        /// limit counts from sending.
        /// </summary>
        long startTime;
        /// <summary>
        /// Backing field; a null value here is what makes the setter register CompleteCallback.
        /// </summary>
        private OnWebRequestComplete _onWebRequestComplete;
        private Request req;

        public WebRequest(string url)
        {
            this.req = new Request("get", url);
            this.req.Send();
            startTime = DateTime.Now.Ticks;
        }

        public WebRequest(string method, string url)
        {
            this.req = new Request(method, url);
            this.req.Send();
            startTime = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Each header is added before Send so it goes out with the request; a null dictionary
        /// throws in the foreach.
        /// </summary>
        public WebRequest(string method, string url, Dictionary<string, string> headers)
        {
            this.req = new Request(method, url);
            foreach (KeyValuePair<string, string> keyValuePair in headers)
            {
                this.req.AddHeader(keyValuePair.Key, keyValuePair.Value);
            }
            this.req.Send();
            startTime = DateTime.Now.Ticks;
        }

        /// <summary>
        /// The parameter string becomes the request body as its UTF-8 bytes.
        /// </summary>
        public WebRequest(string method, string url, string paramstring)
        {
            this.req = new Request(method, url, Encoding.UTF8.GetBytes(paramstring));
            this.req.Send();
            startTime = DateTime.Now.Ticks;
        }

        /// <summary>
        /// The delegate goes through the property after the chained constructor has already sent
        /// the request, so registration happens here.
        /// </summary>
        public WebRequest(string method, string url, string paramstring, OnWebRequestComplete deleg)
            : this(method, url, paramstring)
        {
            onWebRequestComplete = deleg;
        }

        public WebRequest(string method, string url, Dictionary<string, string> headers, OnWebRequestComplete deleg)
            : this(method, url, headers)
        {
            onWebRequestComplete = deleg;
        }

        public WebRequest(string method, string url, OnWebRequestComplete deleg)
            : this(method, url)
        {
            onWebRequestComplete = deleg;
        }

        public WebRequest(string url, OnWebRequestComplete deleg)
            : this(url)
        {
            onWebRequestComplete = deleg;
        }


        public OnWebRequestComplete onWebRequestComplete
        {
            get
            {
                return _onWebRequestComplete;
            }
            set
            {
                // Only an assignment made while the field is null registers CompleteCallback;
                // later assignments just swap the delegate.
                if (_onWebRequestComplete == null)
                {
                    _onWebRequestComplete = value;
                    TelbetoClient.Instance.AddConditionalCallback(new TelbetoClient.ConditionalCallback(CompleteCallback));
                }
                else
                {
                    _onWebRequestComplete = value;
                }
            }
        }

        /// <summary>
        /// Returns false to keep waiting and true after invoking the delegate. 10,000,000 ticks is
        /// one second, so 70,000,000 ticks is the cutoff: a request sent at tick T and still
        /// pending at T+70,000,000 is treated as finished, and the delegate runs with isDone still
        /// false.
        /// </summary>
        private bool CompleteCallback()
        {
            //Hack to kill any requests 
            if (!isDone)
            {
                //Hack to timeout any requests that haven't completed.  Unity sometimes hangs for no reason.
                if (startTime + (10000000L * 7) > DateTime.Now.Ticks)
                {
                    return false;
                }
            }

            if (_onWebRequestComplete != null)
            {
                _onWebRequestComplete.Invoke(this);
            }

            return true;
        }

        public bool isDone
        {
            get { return req.isDone; }
        }

        /// <summary>
        /// Null until the request is done and has a response, so a delegate fired by the timeout
        /// reads null here.
        /// </summary>
        public string text
        {
            get
            {
                if (this.req.isDone && this.req.response != null)
                {
                    return this.req.response.Text;
                }
                else
                {
                    return null;
                }
            }
        }

    }  // end of WebRequest class

}
