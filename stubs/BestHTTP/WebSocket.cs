// Stand-in for BestHTTP's WebSocket (BestHTTP.WebSocket namespace): a real connection on
// System.Net.WebSockets.ClientWebSocket. Text messages are sent in call order; OnOpen, OnMessage, OnClosed
// and OnError run on the engine's frame loop (UnityEngine.EngineLoop.Post).
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);

    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);

    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);

    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);

    public class WebSocket
    {
        private readonly object gate = new object();
        private ClientWebSocket socket;
        private ClientWebSocket failed;
        private Task sendChain = Task.CompletedTask;
        private bool started;
        private bool closing;
        private readonly int generation = UnityEngine.EngineLoop.Generation;

        public OnWebSocketOpenDelegate OnOpen;
        public OnWebSocketMessageDelegate OnMessage;
        public OnWebSocketClosedDelegate OnClosed;
        public OnWebSocketErrorDelegate OnError;

        public WebSocket(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }

        public bool IsOpen
        {
            get
            {
                ClientWebSocket current = socket;
                return current != null && current.State == WebSocketState.Open && !closing;
            }
        }

        /// <summary>Starts connecting; a second call on the same instance does nothing (see ForceOpen).</summary>
        public void Open()
        {
            lock (gate)
            {
                if (started)
                    return;
                started = true;
            }
            Start();
        }

        /// <summary>Drops the current connection, if any, and connects again to the same address.</summary>
        public void ForceOpen()
        {
            lock (gate)
            {
                started = true;
                ClientWebSocket old = socket;
                socket = null;
                if (old != null)
                    old.Abort();
            }
            Start();
        }

        /// <summary>Queues a text message; a message sent while the connection is not open is dropped.</summary>
        public void Send(string message)
        {
            ClientWebSocket current = socket;
            if (current == null || !IsOpen)
            {
                UnityEngine.Debug.LogWarning("WebSocket is not open, message dropped: " + message);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            Enqueue(() => current.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None));
        }

        /// <summary>Starts the closing handshake; OnClosed runs once the server has answered it.</summary>
        public void Close()
        {
            ClientWebSocket current = socket;
            if (current == null || current.State != WebSocketState.Open || closing)
                return;
            closing = true;
            Enqueue(() => current.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "Bye!", CancellationToken.None));
        }

        private void Enqueue(Func<Task> step)
        {
            lock (gate)
            {
                sendChain = sendChain.ContinueWith(_ => step(), TaskScheduler.Default).Unwrap();
                sendChain.ContinueWith(t =>
                {
                    if (t.Exception != null)
                        Fail(t.Exception.GetBaseException());
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        private void Start()
        {
            ClientWebSocket current = new ClientWebSocket();
            lock (gate)
            {
                socket = current;
                closing = false;
                sendChain = Task.CompletedTask;
            }
            Task.Run(() => RunAsync(current));
        }

        private async Task RunAsync(ClientWebSocket current)
        {
            try
            {
                await current.ConnectAsync(Uri, CancellationToken.None).ConfigureAwait(false);
                Post(current, () =>
                {
                    OnWebSocketOpenDelegate handler = OnOpen;
                    if (handler != null)
                        handler(this);
                });

                byte[] buffer = new byte[16384];
                MemoryStream pending = new MemoryStream();
                while (true)
                {
                    WebSocketReceiveResult result = await current.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        ushort code = (ushort)(result.CloseStatus ?? WebSocketCloseStatus.NormalClosure);
                        string reason = result.CloseStatusDescription ?? string.Empty;
                        if (current.State == WebSocketState.CloseReceived)
                            await current.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).ConfigureAwait(false);
                        Post(current, () =>
                        {
                            OnWebSocketClosedDelegate handler = OnClosed;
                            if (handler != null)
                                handler(this, code, reason);
                        });
                        return;
                    }
                    pending.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage)
                        continue;
                    byte[] whole = pending.ToArray();
                    pending.SetLength(0);
                    // Binary messages are read and then dropped here. BestHTTP hands them to an
                    // OnBinary handler, and this stub has none.
                    if (result.MessageType != WebSocketMessageType.Text)
                        continue;
                    string text = Encoding.UTF8.GetString(whole);
                    Post(current, () =>
                    {
                        OnWebSocketMessageDelegate handler = OnMessage;
                        if (handler != null)
                            handler(this, text);
                    });
                }
            }
            catch (Exception ex)
            {
                FailOn(current, ex);
            }
        }

        private void Fail(Exception ex)
        {
            FailOn(socket, ex);
        }

        private void FailOn(ClientWebSocket current, Exception ex)
        {
            // A connection replaced by ForceOpen, or one that already failed, reports nothing more.
            lock (gate)
            {
                if (current == null || current != socket || current == failed)
                    return;
                failed = current;
            }
            current.Abort();
            Post(current, () =>
            {
                OnWebSocketErrorDelegate handler = OnError;
                if (handler != null)
                    handler(this, ex);
            });
        }

        private void Post(ClientWebSocket current, Action action)
        {
            UnityEngine.EngineLoop.Post(() =>
            {
                if (current == socket && generation == UnityEngine.EngineLoop.Generation)
                    action();
            });
        }
    }
}
