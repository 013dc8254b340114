// Stand-in for the vendor's websocket-sharp fork: the client members the signing library calls,
// handing the work to System.Net.WebSockets.ClientWebSocket.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Lorbenia.Zep.WebSocketSharp.Net;

namespace Lorbenia.Zep.WebSocketSharp
{
    public class WebSocket : IDisposable
    {
        private const int New = 0, Open = 1, Closing = 2, Closed = 3;

        private readonly Uri uri;
        private readonly string[] protocols;
        private readonly object sendLock = new object();
        private ClientWebSocket socket;
        private Thread receiver;
        private int state = New;

        public WebSocket(string url, params string[] protocols)
        {
            uri = new Uri(url);
            this.protocols = protocols ?? new string[0];
            SslConfiguration = new ClientSslConfiguration();
        }

        public event EventHandler OnOpen;
        public event EventHandler<MessageEventArgs> OnMessage;
        public event EventHandler<ErrorEventArgs> OnError;
        public event EventHandler<CloseEventArgs> OnClose;

        public ClientSslConfiguration SslConfiguration { get; }

        /// <summary>
        /// True while the connection is open or closing.
        /// </summary>
        public bool IsConnected => state == Open || state == Closing;

        /// <summary>
        /// Returns once the connection is open (OnOpen raised) or has failed (OnError, OnClose).
        /// </summary>
        public void Connect()
        {
            if (IsConnected)
                return;
            socket = new ClientWebSocket();
            foreach (var protocol in protocols)
                socket.Options.AddSubProtocol(protocol);
            // Only the client certificates are passed on; EnabledSslProtocols is ignored in this
            // stub, whereas websocket-sharp uses it when it authenticates its TLS stream.
            if (uri.Scheme == "wss" && SslConfiguration.ClientCertificates != null)
                socket.Options.ClientCertificates = SslConfiguration.ClientCertificates;
            try
            {
                socket.ConnectAsync(uri, CancellationToken.None).Wait();
            }
            catch (Exception e)
            {
                state = Closed;
                error(e);
                OnClose?.Invoke(this, new CloseEventArgs((ushort)CloseStatusCode.Abnormal, e.GetBaseException().Message, false));
                return;
            }
            state = Open;
            OnOpen?.Invoke(this, EventArgs.Empty);
            receiver = new Thread(receive) { IsBackground = true };
            receiver.Start();
        }

        public void Send(string data)
        {
            if (state != Open)
            {
                error(new InvalidOperationException("The connection is not open."));
                return;
            }
            try
            {
                lock (sendLock)
                    socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(data)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }
            catch (Exception e)
            {
                error(e);
            }
        }

        public void Close()
        {
            Close(CloseStatusCode.Normal);
        }

        /// <summary>
        /// Sends the close frame; outside the event thread it also waits for the closing handshake.
        /// </summary>
        public void Close(CloseStatusCode code)
        {
            if (Interlocked.CompareExchange(ref state, Closing, Open) != Open)
                return;
            try
            {
                lock (sendLock)
                    socket.CloseOutputAsync((WebSocketCloseStatus)code, "", CancellationToken.None).Wait();
            }
            catch
            {
                socket.Abort();
            }
            // A server that keeps the connection open after the closing handshake is cut off after 1 s.
            if (Thread.CurrentThread == receiver)
                Task.Delay(1000).ContinueWith(t => abortUnlessClosed());
            else if (!receiver.Join(1000))
            {
                abortUnlessClosed();
                receiver.Join(1000);
            }
        }

        public void Dispose()
        {
            Close();
            socket?.Dispose();
        }

        private void receive()
        {
            var buffer = new byte[8192];
            var message = new MemoryStream();
            try
            {
                while (true)
                {
                    var result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        var code = result.CloseStatus ?? WebSocketCloseStatus.Empty;
                        if (Interlocked.CompareExchange(ref state, Closing, Open) == Open)
                            lock (sendLock)
                                socket.CloseOutputAsync(code, "", CancellationToken.None).Wait(1000);
                        closed((ushort)code, result.CloseStatusDescription, true);
                        return;
                    }
                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage)
                        continue;
                    var data = Encoding.UTF8.GetString(message.ToArray());
                    message.SetLength(0);
                    // Binary messages are dropped in this stub, unlike websocket-sharp, which also
                    // raises OnMessage for them, with the bytes in RawData.
                    if (result.MessageType != WebSocketMessageType.Text)
                        continue;
                    try
                    {
                        OnMessage?.Invoke(this, new MessageEventArgs(data));
                    }
                    catch (Exception e)
                    {
                        error(e);
                    }
                }
            }
            catch (Exception e)
            {
                if (state == Open)
                    error(e);
                closed((ushort)CloseStatusCode.Abnormal, e.GetBaseException().Message, false);
            }
        }

        private void abortUnlessClosed()
        {
            if (state != Closed)
                socket.Abort();
        }

        private void error(Exception e)
        {
            OnError?.Invoke(this, new ErrorEventArgs(e.GetBaseException().Message, e));
        }

        private void closed(ushort code, string reason, bool wasClean)
        {
            if (Interlocked.Exchange(ref state, Closed) != Closed)
                OnClose?.Invoke(this, new CloseEventArgs(code, reason, wasClean));
        }
    }
}
