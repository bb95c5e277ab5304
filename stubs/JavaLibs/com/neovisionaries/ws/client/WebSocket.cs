// Stand-in for the nv-websocket-client library (com.neovisionaries.ws.client.WebSocket) over WebSocket4Net: a client socket that raises the Java listener callbacks.
namespace com.neovisionaries.ws.client
{
    public class WebSocket
    {
        private readonly string uri;
        private readonly int connectionTimeout;
        private readonly System.Collections.Generic.List<WebSocketListener> listeners = new System.Collections.Generic.List<WebSocketListener>();
        private WebSocket4Net.WebSocket socket;
        private bool closingByClient;

        internal WebSocket(string uri, int connectionTimeout)
        {
            this.uri = uri;
            this.connectionTimeout = connectionTimeout;
        }

        public virtual WebSocket addListener(WebSocketListener listener)
        {
            lock (listeners) listeners.Add(listener);
            return this;
        }

        public virtual WebSocket removeListener(WebSocketListener listener)
        {
            lock (listeners) listeners.Remove(listener);
            return this;
        }

        private WebSocketListener[] Listeners()
        {
            lock (listeners) return listeners.ToArray();
        }

        private static readonly global::org.slf4j.Logger log = global::org.slf4j.LoggerFactory.getLogger("com.neovisionaries.ws.client.WebSocket");

        /// <summary>Calls each listener; an exception from one is logged (as the library's handleCallbackError does) and the rest still run.</summary>
        private void Fire(System.Action<WebSocketListener> callback)
        {
            foreach (var l in Listeners())
            {
                try { callback(l); }
                catch (System.Exception ex) { log.error("listener callback failed", ex); }
            }
        }

        public virtual string getURI() => uri;

        public virtual bool isOpen() => socket != null && socket.State == WebSocket4Net.WebSocketState.Open;

        /// <summary>Opens the connection and waits for the handshake, as the Java call does; throws WebSocketException when it fails.</summary>
        public virtual WebSocket connect()
        {
            if (socket != null) throw new WebSocketException("The current state of the WebSocket is not CREATED.");
            var s = new WebSocket4Net.WebSocket(uri);
            socket = s;
            var opened = new System.Threading.ManualResetEventSlim(false);
            System.Exception failure = null;
            bool open = false;
            s.Opened += (o, e) => { open = true; opened.Set(); };
            s.Error += (o, e) =>
            {
                if (!open) { failure = e.Exception; opened.Set(); return; }
                Fire(l => l.onError(this, new WebSocketException(e.Exception?.Message, e.Exception)));
            };
            s.Closed += (o, e) =>
            {
                if (!open) { opened.Set(); return; }
                var ce = e as WebSocket4Net.ClosedEventArgs;
                var serverFrame = ce == null || closingByClient ? null : new WebSocketFrame(ce.Code, ce.Reason);
                var clientFrame = closingByClient ? new WebSocketFrame(1000, null) : null;
                Fire(l => l.onDisconnected(this, serverFrame, clientFrame, !closingByClient));
            };
            // Only text messages reach listeners here. Binary data is never subscribed, whereas
            // the library also reports binary messages through onBinaryMessage.
            s.MessageReceived += (o, e) =>
            {
                Fire(l => l.onTextMessage(this, e.Message));
            };
            s.Open();
            // A timeout of zero or less waits 60000 ms in this stub, whereas in the library zero
            // means no connect timeout at all.
            int wait = connectionTimeout > 0 ? connectionTimeout : 60000;
            if (!opened.Wait(wait) || !open)
            {
                var ex = new WebSocketException("Failed to connect to '" + uri + "'" + (failure == null ? "" : ": " + failure.Message), failure);
                try { s.Close(); } catch (System.Exception) { }
                Fire(l => l.onConnectError(this, ex));
                throw ex;
            }
            // Here onConnected gets null headers, whereas the library passes the handshake
            // response headers. This stub never raises onStateChanged or the frame-level
            // callbacks.
            Fire(l => l.onConnected(this, null));
            return this;
        }

        public virtual WebSocket disconnect()
        {
            var s = socket;
            if (s != null && (s.State == WebSocket4Net.WebSocketState.Open || s.State == WebSocket4Net.WebSocketState.Connecting))
            {
                closingByClient = true;
                s.Close();
            }
            return this;
        }

        public virtual WebSocket sendText(string message)
        {
            var s = socket;
            if (s != null && s.State == WebSocket4Net.WebSocketState.Open) s.Send(message);
            return this;
        }
    }
}
