// Stand-in for BestHTTP's HTTPRequest, HTTPMethods and the request delegates (BestHTTP namespace):
// a real request on System.Net.Http.HttpClient; progress and the finished callback run on the engine's
// frame loop (UnityEngine.EngineLoop.Post). A failed request (no answer, timeout) calls back with a null response.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP
{
    /// <summary>
    /// Only GET and POST exist in this stub, while BestHTTP's HTTPMethods also names other methods
    /// such as Head, Put and Delete.
    /// </summary>
    public enum HTTPMethods
    {
        Get,
        Post
    }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);

    public class HTTPRequest
    {
        // One client per connect timeout; the overall timeout is applied per request.
        private static readonly Dictionary<TimeSpan, HttpClient> Clients = new Dictionary<TimeSpan, HttpClient>();

        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri) : this(uri, HTTPMethods.Get)
        {
        }

        public HTTPRequest(Uri uri, HTTPMethods methodType)
        {
            Uri = uri;
            MethodType = methodType;
            Timeout = TimeSpan.FromSeconds(60);
            ConnectTimeout = TimeSpan.FromSeconds(20);
        }

        public Uri Uri { get; private set; }

        public HTTPMethods MethodType { get; set; }

        /// <summary>Time allowed for the whole request, from sending to the last byte of the answer.</summary>
        public TimeSpan Timeout { get; set; }

        /// <summary>Time allowed to open the connection.</summary>
        public TimeSpan ConnectTimeout { get; set; }

        /// <summary>Read when the answer is delivered, so it may be set after Send.</summary>
        public OnRequestFinishedDelegate Callback { get; set; }

        public OnDownloadProgressDelegate OnProgress { get; set; }

        /// <summary>Adds a form field; the fields are sent url-encoded as the request body.</summary>
        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
        }

        public HTTPRequest Send()
        {
            HttpRequestMessage message = new HttpRequestMessage(MethodType == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, Uri);
            if (fields.Count > 0 || MethodType == HTTPMethods.Post)
                message.Content = new FormUrlEncodedContent(fields);
            HttpClient client = ClientFor(ConnectTimeout);
            TimeSpan timeout = Timeout;
            Task.Run(() => RunAsync(client, message, timeout));
            return this;
        }

        private static HttpClient ClientFor(TimeSpan connectTimeout)
        {
            lock (Clients)
            {
                HttpClient client;
                if (!Clients.TryGetValue(connectTimeout, out client))
                {
                    SocketsHttpHandler handler = new SocketsHttpHandler();
                    if (connectTimeout > TimeSpan.Zero)
                        handler.ConnectTimeout = connectTimeout;
                    client = new HttpClient(handler) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
                    Clients.Add(connectTimeout, client);
                }
                return client;
            }
        }

        private async Task RunAsync(HttpClient client, HttpRequestMessage message, TimeSpan timeout)
        {
            int generation = UnityEngine.EngineLoop.Generation;
            HTTPResponse response = null;
            Exception failure = null;
            try
            {
                using (CancellationTokenSource cts = timeout > TimeSpan.Zero ? new CancellationTokenSource(timeout) : new CancellationTokenSource())
                using (message)
                using (HttpResponseMessage answer = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, cts.Token).ConfigureAwait(false))
                {
                    long? length = answer.Content.Headers.ContentLength;
                    using (System.IO.Stream stream = await answer.Content.ReadAsStreamAsync(cts.Token).ConfigureAwait(false))
                    using (System.IO.MemoryStream body = new System.IO.MemoryStream())
                    {
                        byte[] buffer = new byte[81920];
                        int read;
                        while ((read = await stream.ReadAsync(buffer, 0, buffer.Length, cts.Token).ConfigureAwait(false)) > 0)
                        {
                            body.Write(buffer, 0, read);
                            int downloaded = (int)body.Length;
                            int total = length.HasValue ? (int)length.Value : downloaded;
                            UnityEngine.EngineLoop.Post(() =>
                            {
                                OnDownloadProgressDelegate progress = OnProgress;
                                if (progress != null)
                                    progress(this, downloaded, total);
                            });
                        }
                        response = new HTTPResponse((int)answer.StatusCode, body.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                failure = ex;
                response = null;
            }
            UnityEngine.EngineLoop.Post(() =>
            {
                if (generation != UnityEngine.EngineLoop.Generation)
                    return;
                // A failure is only logged here and reported as a null response. BestHTTP also
                // records it on the request, in its State and Exception, and this stub has
                // neither.
                if (failure != null)
                    UnityEngine.Debug.LogWarning("HTTP request " + Uri + " failed: " + failure.Message);
                OnRequestFinishedDelegate callback = Callback;
                if (callback != null)
                    callback(this, response);
            });
        }
    }
}
