/*
 * A plain HTTP request for WebRequest: Send starts it in the background, isDone turns true once
 * it has ended, and response holds what came back (null if no answer came).
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace HTTP
{
    public class Request
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        private readonly string method;
        private readonly string url;
        private readonly byte[] bytes;
        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private volatile bool done;

        public Request(string method, string url) : this(method, url, null)
        {
        }

        public Request(string method, string url, byte[] bytes)
        {
            this.method = method.ToUpperInvariant();
            this.url = url;
            this.bytes = bytes;
        }

        public Response response { get; private set; }

        public bool isDone
        {
            get { return done; }
        }

        public void AddHeader(string name, string value)
        {
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public void Send()
        {
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url);
            if (bytes != null)
            {
                message.Content = new ByteArrayContent(bytes);
            }
            foreach (KeyValuePair<string, string> header in headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                {
                    message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage answer = await client.SendAsync(message))
                    {
                        response = new Response((int)answer.StatusCode, await answer.Content.ReadAsStringAsync());
                    }
                }
                catch (Exception)
                {
                    response = null;
                }
                finally
                {
                    done = true;
                }
            });
        }
    }

    public class Response
    {
        public Response(int status, string text)
        {
            this.status = status;
            Text = text;
        }

        public int status { get; private set; }

        public string Text { get; private set; }
    }
}
