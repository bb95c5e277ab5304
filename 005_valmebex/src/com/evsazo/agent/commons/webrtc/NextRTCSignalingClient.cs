/*
 * Keeps a WebSocket link between a WebRTC client and its signaling server. Incoming text frames go
 * to the client base, and the listener's callbacks track whether the socket is connected. Outgoing
 * messages are serialised to JSON and either written at once or queued while the socket is
 * disconnected. When the socket connects, the observable notifies an observer, which starts a
 * thread to drain the queue in order. send and that thread lock the same queue, so queued messages
 * always go out before new ones.
 */
using IKVM.Runtime;

using com.neovisionaries.ws.client;
using com.evsazo.agent.commons.tools;

using org.apache.commons.lang3;
using org.slf4j;

using java.util;

namespace com.evsazo.agent.commons.webrtc {


    public class NextRTCSignalingClient : java.lang.Object {

        private WebSocket ws;

        private WebRTCClientBase webRTCClientBase;

        private string url;

        private Observer onConnected;

        public ValrerelObservable onConnectedValrerelObservable = new ValrerelObservable();

        /// <summary>
        /// Set true by the listener's onConnected and false on disconnect; while it is false, send
        /// queues instead of writing.
        /// </summary>
        internal bool isConnected = false;

        internal bool isDisconnectedAfterHandshake = false;

        /// <summary>
        /// Holds messages until a connection exists, and also serves as the lock shared by send and
        /// SendQueueFlusher.
        /// </summary>
        internal Queue sendQueue = new LinkedList();

        internal static Logger log = LoggerFactory.getLogger(ikvm.@internal.ClassLiteral<NextRTCSignalingClient>.Value);

        public NextRTCSignalingClient(WebRTCClientBase webRTCClientBase, string url)
        {
            this.onConnected = new OnConnectedObserver(this);
            this.webRTCClientBase = webRTCClientBase;
            this.url = url;
            // Registering the observer here links every socket onConnected callback to
            // handleOnConnected, which flushes the queue.
            this.onConnectedValrerelObservable.addObserver(this.onConnected);
        }

        public virtual void disconnectAfterHandshake()
        {
            this.isDisconnectedAfterHandshake = true;
            this.disconnect();
        }

        public virtual void connect()
        {
            // A socket that is still open is kept, so repeated calls do nothing; otherwise a new
            // socket with a new listener replaces the old one.
            if (this.ws != null && this.ws.isOpen())
            {
                return;
            }
            this.ws = new WebSocketFactory().createSocket(this.url);
            // The listener is attached before connecting so the onConnected callback that sets
            // isConnected is not missed.
            this.ws.addListener(new SignalingSocketListener(this));
            this.ws.connect();
        }

        public virtual void disconnect()
        {
            if (this.ws != null && this.ws.isOpen())
            {
                // isConnected is cleared before ws is nulled, so later send calls queue their
                // messages instead of writing to a socket that is gone.
                this.isConnected = false;
                this.ws.disconnect();
                this.ws = null;
            }
        }

        public virtual void send(string message)
        {
            lock (this.sendQueue)
            {
                // Messages also queue while a backlog exists, even when connected, so a direct
                // write cannot overtake the flush. With two messages queued, for example, a third
                // goes in behind them.
                if (!this.isConnected || !this.sendQueue.isEmpty())
                {
                    log.debug("not connected: will put in send queue " + this.webRTCClientBase.roomID);
                    this.sendQueue.add(message);
                    return;
                }
                this.ws.sendText(message);
            }
            log.debug("after sendtext roomid " + this.webRTCClientBase.roomID);
        }

        public virtual void send(string from, string to, string signal, string content, object custom)
        {
            HashMap hashMap = new HashMap();
            hashMap.put("from", from);
            hashMap.put("to", to);
            hashMap.put("signal", signal);
            hashMap.put("content", content);
            hashMap.put("custom", custom);
            // The map becomes a single JSON string, so the queue only ever holds finished text.
            string message = JsonTools.get().ObjToString(hashMap);
            log.debug("sending : " + message);
            this.send(message);
        }

        private void handleMessage(string message)
        {
            this.webRTCClientBase.handleMessageFromSignalingServer(message);
        }

        private void handleOnConnected()
        {
            // The flush runs on its own thread, so the socket callback that triggered it returns
            // without waiting for the queue to drain.
            new java.lang.Thread(new SendQueueFlusher(this)).start();
        }

        internal class OnConnectedObserver : java.lang.Object, Observer
        {
            internal NextRTCSignalingClient client;

            internal OnConnectedObserver(NextRTCSignalingClient client)
            {
                this.client = client;
            }

            public virtual void update(Observable o, object arg)
            {
                // Exceptions that map to java.lang.Exception are logged and swallowed so they do
                // not escape the notifying socket callback; any others are rethrown.
                try
                {
                    this.client.handleOnConnected();
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }
                    NextRTCSignalingClient.log.error("", ex2);
                }
            }
        }

        internal class SignalingSocketListener : WebSocketAdapter
        {
            internal NextRTCSignalingClient client;

            internal SignalingSocketListener(NextRTCSignalingClient client)
            {
                this.client = client;
            }

            public override void onTextMessage(WebSocket websocket, string message)
            {
                NextRTCSignalingClient.log.debug("received msg: " + message);
                this.client.handleMessage(message);
            }

            public override void onDisconnected(WebSocket websocket, WebSocketFrame serverCloseFrame, WebSocketFrame clientCloseFrame, bool closedByServer)
            {
                try
                {
                    base.onDisconnected(this.client.ws, serverCloseFrame, clientCloseFrame, closedByServer);
                    this.client.isConnected = false;
                    // A close that the server did not start is reported to the client base with
                    // true.
                    if (!closedByServer)
                    {
                        this.client.webRTCClientBase.onDisconnectedFromRoom(true);
                    }
                    if (serverCloseFrame != null)
                    {
                        string closeReason = serverCloseFrame.getCloseReason();
                        // When the server's close reason matches "0103", ignoring case, the room
                        // is treated as gone and closed through the client base.
                        if (StringUtils.equalsIgnoreCase(java.lang.CharSequence.Cast(closeReason), java.lang.CharSequence.Cast("0103")))
                        {
                            NextRTCSignalingClient.log.debug(this.client.webRTCClientBase.roomID +
                                                             " doesnt exist anymore, closing");
                            this.client.webRTCClientBase.disconnectRoom();
                        }
                    }
                    NextRTCSignalingClient.log.debug("onDisconnected: serverCloseFrame.getCloseReason" +
                                                     serverCloseFrame.getCloseReason() + " clientCloseFrame " +
                                                     clientCloseFrame.getCloseReason() + "  closedByServer: " +
                                                     (closedByServer ? "true" : "false"));
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }
                    NextRTCSignalingClient.log.error("", ex2);
                }
            }

            public override void onConnected(WebSocket websocket, Map headers)
            {
                try
                {
                    NextRTCSignalingClient.log.debug("onConnected");
                    // isConnected is set before observers are notified, so once the flusher
                    // empties the queue, send writes directly.
                    this.client.isConnected = true;
                    this.client.onConnectedValrerelObservable.notifyObservers();
                }
                catch (System.Exception ex)
                {
                    java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }
                    NextRTCSignalingClient.log.error("", ex2);
                }
            }
        }

        internal class SendQueueFlusher : java.lang.Object, java.lang.Runnable
        {
            internal NextRTCSignalingClient client;

            internal SendQueueFlusher(NextRTCSignalingClient client)
            {
                this.client = client;
            }

            public virtual void run()
            {
                try
                {
                    // The queue lock is held for the whole drain, so a concurrent send waits and
                    // then finds an empty queue, which keeps the order; poll returns null when the
                    // queue is empty.
                    lock (this.client.sendQueue)
                    {
                        string message = (string) this.client.sendQueue.poll();
                        while (message != null)
                        {
                            this.client.ws.sendText(message);
                            message = (string) this.client.sendQueue.poll();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // A write failure stops the drain and is logged, and the messages still queued
                    // wait for the next onConnected flush.
                    java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }
                    NextRTCSignalingClient.log.error("", ex2);
                }
            }
        }
    }
}
