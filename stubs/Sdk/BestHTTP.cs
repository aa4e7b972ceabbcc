// Stand-in for the BestHTTP plugin: a small real client over System.Net.Http whose callbacks run on the game thread.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    /// <summary>
    /// Only Get and Post exist here; BestHTTP's own enum also has Head, Put, Delete, Patch and
    /// further verbs.
    /// </summary>
    public enum HTTPMethods
    {
        Get,
        Post
    }

    public delegate void OnRequestFinishedDelegate(HTTPRequest request, HTTPResponse response);

    public class HTTPResponse
    {
        public int StatusCode { get; }
        public string DataAsText { get; }

        public HTTPResponse(int statusCode, string dataAsText)
        {
            StatusCode = statusCode;
            DataAsText = dataAsText;
        }
    }

    public class HTTPRequest
    {
        /// <summary>
        /// All requests share one client with a fixed ten-second timeout, while BestHTTP lets each
        /// request set its own Timeout.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private readonly Uri uri;
        private readonly HTTPMethods method;
        private readonly OnRequestFinishedDelegate callback;

        public byte[] RawData;

        public HTTPRequest(Uri uri, HTTPMethods method, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            this.method = method;
            this.callback = callback;
        }

        public void SetHeader(string name, string value)
        {
            headers[name] = value;
        }

        public void Send()
        {
            HttpRequestPump pump = HttpRequestPump.Get();
            HttpRequestMessage message = new HttpRequestMessage(method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, uri);
            if (RawData != null)
            {
                message.Content = new ByteArrayContent(RawData);
            }
            foreach (KeyValuePair<string, string> header in headers)
            {
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                {
                    message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            _ = Run(message, pump);
        }

        private async Task Run(HttpRequestMessage message, HttpRequestPump pump)
        {
            HTTPResponse response = null;
            string error = null;
            try
            {
                HttpResponseMessage result = await client.SendAsync(message);
                response = new HTTPResponse((int)result.StatusCode, await result.Content.ReadAsStringAsync());
            }
            catch (Exception e)
            {
                // On failure the callback gets a null response and the error text is only logged;
                // the request State and Exception properties that BestHTTP offers don't exist
                // here.
                error = e.Message;
            }
            HttpRequestPump.Finished.Enqueue((pump, () =>
            {
                if (error != null)
                {
                    Debug.LogWarning("[BestHTTP] " + uri + " failed: " + error);
                }
                callback?.Invoke(this, response);
            }));
        }
    }

    internal class HttpRequestPump : MonoBehaviour
    {
        internal static readonly ConcurrentQueue<(HttpRequestPump, Action)> Finished = new ConcurrentQueue<(HttpRequestPump, Action)>();
        private static HttpRequestPump current;

        internal static HttpRequestPump Get()
        {
            if (current == null)
            {
                GameObject go = new GameObject("[BestHTTP]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                current = go.AddComponent<HttpRequestPump>();
            }
            return current;
        }

        private void Update()
        {
            while (Finished.TryDequeue(out (HttpRequestPump pump, Action call) item))
            {
                if (item.pump == this)
                {
                    item.call();
                }
            }
        }
    }
}
