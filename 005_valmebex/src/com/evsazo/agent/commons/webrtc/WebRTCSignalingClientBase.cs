/*
 * Base class for a WebSocket signaling client that passes WebRTC negotiation between a signaling
 * server and a WebRTCClientBase. Incoming ICE candidates, answers and remote offers are handed to
 * webRTCClientBase. Outgoing messages go through send, which writes straight to the socket only
 * when connected and nothing is queued; otherwise it appends them to sendQueue. A notification on
 * onConnectedValrerelObservable runs handleOnConnected, which starts a thread that drains
 * sendQueue and a pinger that sends "ping" every five seconds until closing is set. This class
 * never opens ws or sets isConnected to true, so connect and the abstract members are left to
 * subclasses.
 */
using com.neovisionaries.ws.client;
using com.evsazo.agent.commons.tools;
using ikvm.runtime;
using java.io;
using java.lang;
using java.util;
using org.slf4j;
using System.Runtime.CompilerServices;

namespace com.evsazo.agent.commons.webrtc
{
    public abstract class WebRTCSignalingClientBase : Object
    {
        /// <summary>
        /// Read by send while holding the sendQueue lock to choose between sending at once and
        /// queuing; in this class it is only ever set to false.
        /// </summary>
        protected internal bool isConnected;

        /// <summary>
        /// Set by disconnect and never reset here; the pinger checks it on every pass and exits
        /// once it is true.
        /// </summary>
        protected internal bool closing;

        public WebSocket ws;
        public ValrerelObservable onConnectedValrerelObservable;
        private Observer onConnected;
        static internal Logger log;
        protected internal WebRTCClientBase webRTCClientBase;
        /// <summary>
        /// FIFO of pending messages, also used as the lock shared by send and the queue thread so
        /// queued messages go out in the order they were added.
        /// </summary>
        internal Queue sendQueue;
        private Thread queueThread;
        private Thread pingerThread;

        static WebRTCSignalingClientBase()
        {
            log = LoggerFactory.getLogger(Util.getClassFromTypeHandle(typeof(WebRTCSignalingClientBase).TypeHandle));
        }

        public WebRTCSignalingClientBase()
        {
            isConnected = false;
            closing = false;
            onConnectedValrerelObservable = new ValrerelObservable();
            onConnected = new WebRTCSignalingClientBase.OnConnectedObserver(this);
            sendQueue = new LinkedList();
            // Registering here means a notification on onConnectedValrerelObservable starts the
            // background threads.
            onConnectedValrerelObservable.addObserver(onConnected);
        }

        public virtual void sendOffer(string toJson)
        {
        }

        public virtual void disconnect()
        {
            // Set before the open check so the pinger stops even when the socket is already closed
            // or null.
            closing = true;
            if (isWsOpen())
            {
                isConnected = false;
                this.ws.disconnect();
                // Clearing ws makes isWsOpen return false afterwards, which stops the pinger from
                // sending.
                this.ws = null;
            }
        }

        public virtual void connect()
        {
        }

        protected internal virtual void onCandidate(string candidate, Integer sdpMLineIndex)
        {
            // Keys "candidate" and "sdpMLineIndex" are the names the map is built with for
            // addIceCandidate.
            HashMap candidateMap = new HashMap();
            candidateMap.put("candidate", candidate);
            candidateMap.put("sdpMLineIndex", sdpMLineIndex);
            webRTCClientBase.addIceCandidate(candidateMap);
        }

        protected internal virtual void onAnswer(string sdp)
        {
            // Answers pass true and remote offers pass false as the second argument; that flag is
            // the only difference between the two handlers.
            webRTCClientBase.setRemoteSDP(sdp, Boolean.valueOf(true));
        }

        protected internal virtual void onRemoteOffer(string sdp)
        {
            webRTCClientBase.setRemoteSDP(sdp, Boolean.valueOf(false));
        }

        public virtual void send(string message)
        {
            try
            {
                // A formatting failure is only logged, so the message is still queued or sent
                // below.
                log.debug(("XIR_SEND_REC sending: " + JsonTools.get().toPrityJson(message)));
            }
            catch (IOException ex)
            {
                log.error("", ex);
            }
            // While not connected, or while older messages still wait, messages go to sendQueue
            // and the queue thread sends them in order.
            lock (sendQueue)
            {
                // The non-empty check keeps order: when connected with two messages still queued,
                // a third is appended behind them instead of overtaking them.
                if (!isConnected || !sendQueue.isEmpty())
                {
                    log.debug($"not connected: will put in send queue {webRTCClientBase.roomID}");
                    sendQueue.add(message);
                }
                else
                {
                    sendText(message);
                    log.debug($"after sendtext roomid {webRTCClientBase.roomID}");
                }
            }
        }

        public virtual void send(string mySignalingID, string peerSignalingName, string signal, string content, object o)
        {
        }

        /// <summary>
        /// Synchronized so that concurrent connect notifications start at most one queue thread and
        /// one pinger; the pinger is started only while its field is null, the queue thread also
        /// once the previous one has finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void handleOnConnected()
        {
            // A new queue thread is started only when none exists or the previous one has finished
            // draining and exited.
            if (this.queueThread == null || !this.queueThread.isAlive())
            {
                this.startQueueThread();
            }
            if (this.pingerThread == null)
            {
                this.startPingerThread();
            }
        }

        private void startQueueThread()
        {
            this.queueThread = new Thread(new WebRTCSignalingClientBase.SendQueueThreadRunnable(this));
            this.queueThread.start();
        }

        private void startPingerThread()
        {
            this.pingerThread = new Thread(new WebRTCSignalingClientBase.PingerThreadRunnable(this));
            // The thread name is the room ID plus "_pinger", for example "42_pinger".
            this.pingerThread.setName(webRTCClientBase.roomID + "_pinger");
            this.pingerThread.start();
        }

        protected internal virtual bool isWsOpen()
        {
            // Checks for null first, so this is false both before a socket is assigned and after
            // disconnect.
            return this.ws != null && this.ws.isOpen();
        }

        protected internal virtual void sendText(string message)
        {
            this.ws.sendText(message);
        }

        public abstract HashMap getIceServers();

        public abstract void sendCandidate(int i, string str1, string str2);

        public abstract void sendAnswer(string str);

        internal class OnConnectedObserver : Object, Observer
        {
            internal WebRTCSignalingClientBase client;

            internal OnConnectedObserver(WebRTCSignalingClientBase client)
            {
                this.client = client;
            }

            /// <summary>
            /// Exceptions are logged and swallowed so a failure here does not propagate to the
            /// observable that sent the notification.
            /// </summary>
            public virtual void update(Observable o, object arg)
            {
                try
                {
                    client.handleOnConnected();
                }
                catch (System.Exception ex)
                {
                    WebRTCSignalingClientBase.log.error("", ex);
                }
            }
        }

        internal class SendQueueThreadRunnable : Object, Runnable
        {
            internal WebRTCSignalingClientBase client;

            internal SendQueueThreadRunnable(WebRTCSignalingClientBase client)
            {
                this.client = client;
            }

            public virtual void run()
            {
                try
                {
                    // Holding the lock for the whole drain blocks concurrent send calls until the
                    // queue is empty, so a new message cannot slip in between queued ones.
                    lock (client.sendQueue)
                    {
                        // poll returns null on an empty queue, which ends the loop and the thread;
                        // a later connect notification then starts a fresh one.
                        string message = (string)client.sendQueue.poll();
                        while (message != null)
                        {
                            // If sendText throws, the loop stops, the exception is logged, and the
                            // messages not yet polled stay in the queue.
                            client.sendText(message);
                            message = (string)client.sendQueue.poll();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    WebRTCSignalingClientBase.log.error("", ex);
                }
            }
        }

        internal class PingerThreadRunnable : Object, Runnable
        {
            internal WebRTCSignalingClientBase client;

            internal PingerThreadRunnable(WebRTCSignalingClientBase client)
            {
                this.client = client;
            }

            public virtual void run()
            {
                while (true)
                {
                    try
                    {
                        if (client.closing)
                        {
                            // Clearing the field before returning lets a later handleOnConnected
                            // call start a new pinger.
                            client.pingerThread = null;
                            return;
                        }
                        // While the socket is not open, the loop just sleeps and checks again
                        // without sending.
                        if (client.isWsOpen())
                        {
                            WebRTCSignalingClientBase.log.debug(String.format("sending ping roomID: %s webRTCClientBase.stopped: %s", new object[] { client.webRTCClientBase.roomID, Boolean.valueOf(client.webRTCClientBase.stopped) }));
                            client.sendText("ping");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        WebRTCSignalingClientBase.log.error("", ex);
                    }
                    try
                    {
                        // Waits 5000 ms between pings; an interrupt is ignored and the loop goes
                        // on, so only closing ends this thread.
                        Thread.sleep(5000L);
                    }
                    catch (InterruptedException)
                    {
                    }
                }
            }
        }
    }
}
