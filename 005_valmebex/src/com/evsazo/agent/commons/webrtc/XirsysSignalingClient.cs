/*
 * Carries WebRTC signaling for one room over a websocket. connect first calls init, which gets a
 * token through a REST PUT and a host through a GET, and builds the socket URL from them. It then
 * opens the socket with a SignalingSocketListener, which hands each text frame to handleMessage.
 * handleMessage parses the JSON and routes it by the "m.o" kind: a peer list check, a peer
 * removal, or an offer, answer or candidate. Outgoing offers, answers and candidates are wrapped
 * in an envelope addressed from "/room/mySignalingID" to the peer name and sent as JSON. The
 * constructor writes both signaling names into the shared webRTCClientBase before any request uses
 * them.
 */
using com.neovisionaries.ws.client;
using com.evsazo.agent.commons.tools;
using java.util;
using org.apache.commons.lang3;
using org.slf4j;

namespace com.evsazo.agent.commons.webrtc
{
    public class XirsysSignalingClient : WebRTCSignalingClientBase
    {
        /// <summary>
        /// REST client used for the token, host and ICE server requests; every path passed to it is
        /// relative.
        /// </summary>
        protected internal RestClientBase restClientBase;
        /// <summary>
        /// Socket address set by init as host + "/v2/" + token; it stays null until a successful
        /// init.
        /// </summary>
        protected internal string url;
        internal static Logger log;
        /// <summary>
        /// Value of "v" from the token response; it becomes the last segment of the socket URL.
        /// </summary>
        protected internal string token;
        protected internal string host;
        protected internal string _id = null;

        /// <summary>
        /// StringUtils treats two nulls as equal and null against text as unequal, so a missing
        /// JSON field never matches a literal kind.
        /// </summary>
        private static bool equalsIgnoreCase(string first, string second)
        {
            return StringUtils.equalsIgnoreCase(java.lang.CharSequence.Cast(first), java.lang.CharSequence.Cast(second));
        }

        /// <summary>
        /// Expects a JSON object whose "m" map holds the kind in "o", and whose "p" payload is
        /// shaped by that kind; any parse or cast failure propagates to the listener, which logs
        /// it.
        /// </summary>
        protected internal virtual void handleMessage(string message)
        {
            try
            {
                // Pretty-printing is only for the log; an IOException here is logged and
                // processing carries on.
                log.debug("XIR_SEND_REC recv: " + JsonTools.get().toPrityJson(message));
            }
            catch (java.io.IOException e)
            {
                log.error("", e);
            }
            HashMap dataMap = (HashMap)JsonTools.get().StrToObj(message, typeof(HashMap));
            HashMap msgMap = (HashMap)dataMap.get("m");
            string type = (string)msgMap.get("o");
            string msgType = (string)msgMap.get("t");
            string from = (string)msgMap.get("f");
            // "p.users" is scanned in full for a case-insensitive match, e.g. users ["device…_7",
            // "Teacher"] with peer name "teacher" gives found = true; no match means the peer has
            // left, so the room is torn down.
            if (equalsIgnoreCase(type, "peers"))
            {
                log.debug("peers");
                HashMap peersMap = (HashMap)dataMap.get("p");
                ArrayList peersList = (ArrayList)peersMap.get("users");
                bool found = false;
                Iterator peers = peersList.iterator();
                while (peers.hasNext())
                {
                    string peer = (string)peers.next();
                    if (equalsIgnoreCase(this.webRTCClientBase.peerSignalingName, peer))
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    log.debug("teacher not here - room doesnt exist anymore, closing " + this.webRTCClientBase.roomID);
                    // The flag is set before disconnectRoom is called.
                    this.webRTCClientBase.disconnectedByPeer = true;
                    this.webRTCClientBase.disconnectRoom();
                }
                else
                {
                    this.signalingReady();
                }
            }
            else if (equalsIgnoreCase(type, "peer_removed"))
            {
                string peerRemoved = (string)dataMap.get("p");
                if (equalsIgnoreCase(this.webRTCClientBase.peerSignalingName, peerRemoved))
                {
                    this.webRTCClientBase.disconnectedByPeer = true;
                    this.webRTCClientBase.disconnectRoom();
                }
            }
            else if (equalsIgnoreCase(type, "message"))
            {
                HashMap packetMap = (HashMap)dataMap.get("p");
                HashMap msgDataMap = (HashMap)packetMap.get("msg");
                string sdpType = (string)msgDataMap.get("type");
                if (equalsIgnoreCase(sdpType, "candidate"))
                {
                    // Reads the candidate line and its media line index, the two fields
                    // createCandidateMsg writes besides the type.
                    string sdpMid = (string)msgDataMap.get("candidate");
                    java.lang.Integer sdpMLineIndex = (java.lang.Integer)msgDataMap.get("sdpMLineIndex");
                    this.onCandidate(sdpMid, sdpMLineIndex);
                }
                else if (equalsIgnoreCase(sdpType, "offer"))
                {
                    string sdp = (string)msgDataMap.get("sdp");
                    this.onRemoteOffer(sdp);
                }
                else if (equalsIgnoreCase(sdpType, "answer"))
                {
                    string sdp = (string)msgDataMap.get("sdp");
                    this.onAnswer(sdp);
                }
            }
        }

        /// <summary>
        /// On a status "s" of "error", it logs the value "v" and returns, leaving token, host and
        /// url as they were; a value of "no_namespace" also marks the room as gone and disconnects
        /// it. Otherwise it fetches the signal host for this signaling ID.
        /// </summary>
        public virtual void init()
        {
            HashMap tokenData = (HashMap)this.restClientBase.getDataFromServer("signaling/xirsys/_token/" + this.webRTCClientBase.roomID + "?k=" + this.webRTCClientBase.mySignalingID, typeof(HashMap), "PUT");
            if (equalsIgnoreCase((string)tokenData.get("s"), "error"))
            {
                string msg = (string)tokenData.get("v");
                log.error("failed getting token for  " + this.webRTCClientBase.roomID + " user: " + this.webRTCClientBase.mySignalingID + " error: " + msg);
                if (equalsIgnoreCase(msg, "no_namespace"))
                {
                    log.error("room: " + this.webRTCClientBase.roomID + " no longer exists, stopping");
                    this.webRTCClientBase.disconnectedByPeer = true;
                    this.webRTCClientBase.disconnectRoom();
                }
                return;
            }
            log.debug("tokenData status: " + tokenData.get("s"));
            this.token = (string)tokenData.get("v");
            HashMap hostData = (HashMap)this.restClientBase.getDataFromServer("signaling/xirsys/_host?type=signal&k=" + this.webRTCClientBase.mySignalingID, typeof(HashMap), "GET");
            log.debug("hostData" + hostData);
            this.host = (string)hostData.get("v");
            this.url = this.host + "/v2/" + this.token;
            // Logs only the host, so the token stays out of the log.
            log.debug("url = " + this.host + "/v2/...");
        }

        /// <summary>
        /// With room "room1", signaling ID "device…_7" and type "offer", it yields
        /// {"t":"u","m":{"f":"/room1/device…_7","o":"message","t":"teacher"},"p":{"msg":{"type":"offer","sdp":…}}}.
        /// </summary>
        private string createSDPPacket(string sdp, string type)
        {
            HashMap packetMap = this.createMsgPacket();
            HashMap sdpPacket = new HashMap();
            this.createSDPMsg(sdp, sdpPacket, type);
            packetMap.put("p", sdpPacket);
            return JsonTools.get().ObjToString(packetMap);
        }

        private string createCandidatePacket(int sdpMediaIndex, string sdpMid, string candidateStr)
        {
            HashMap packetMap = this.createMsgPacket();
            HashMap senPacket = new HashMap();
            this.createCandidateMsg(sdpMediaIndex, sdpMid, candidateStr, senPacket);
            packetMap.put("p", senPacket);
            return JsonTools.get().ObjToString(packetMap);
        }

        /// <summary>
        /// Shared envelope for all outgoing packets; "m.o" is "message", which is the kind
        /// handleMessage dispatches on, and "m.t" is the peer name as target.
        /// </summary>
        private HashMap createMsgPacket()
        {
            HashMap packetMap = new HashMap();
            packetMap.put("t", "u");
            HashMap msgMap = new HashMap();
            string from = "/" + this.webRTCClientBase.roomID + "/" + this.webRTCClientBase.mySignalingID;
            msgMap.put("f", from);
            msgMap.put("o", "message");
            msgMap.put("t", this.webRTCClientBase.peerSignalingName);
            packetMap.put("m", msgMap);
            return packetMap;
        }

        /// <summary>
        /// Writes the type, the candidate line and the index boxed as an Integer, the fields
        /// handleMessage reads back for candidates.
        /// </summary>
        private void createCandidateMsg(int sdpMediaIndex, string sdpMid, string candidateStr, HashMap p)
        {
            HashMap candidate = new HashMap();
            candidate.put("type", "candidate");
            candidate.put("candidate", candidateStr);
            candidate.put("sdpMLineIndex", java.lang.Integer.valueOf(sdpMediaIndex));
            p.put("msg", candidate);
        }

        private void createSDPMsg(string sdp, HashMap p, string type)
        {
            HashMap offer = new HashMap();
            offer.put("type", type);
            offer.put("sdp", sdp);
            p.put("msg", offer);
        }

        private void signalingReady()
        {
        }

        /// <summary>
        /// Each instance creates a fresh random ID: "device" + UUID + "_" + _id, e.g. _id "7" gives
        /// "device&lt;uuid&gt;_7". The peer name is fixed to "teacher". Both go into the shared
        /// webRTCClientBase, so every later URL and packet uses them.
        /// </summary>
        public XirsysSignalingClient(WebRTCClientBase webRTCClientBase, RestClientBase restClientBase, string _id)
        {
            this._id = _id;
            this.webRTCClientBase = webRTCClientBase;
            this.restClientBase = restClientBase;
            webRTCClientBase.mySignalingID = "device" + UUID.randomUUID().toString() + "_" + _id;
            webRTCClientBase.peerSignalingName = "teacher";
        }

        public override void connect()
        {
            // init runs on every call, before the open check, so token, host and url are fetched
            // again even when the socket is already open and no new connection is made.
            this.init();
            if (this.isWsOpen())
            {
                return;
            }
            this.ws = new WebSocketFactory().createSocket(this.url);
            // The listener is attached before connect so the connected event is not missed.
            this.ws.addListener(new SignalingSocketListener(this));
            this.ws.connect();
        }

        public override void sendOffer(string sdp)
        {
            // The base offer handling runs first; a failure while building or sending is logged
            // and swallowed, so callers see no exception.
            base.sendOffer(sdp);
            try
            {
                string wsSDPOfferPacket = this.createSDPPacket(sdp, "offer");
                this.send(wsSDPOfferPacket);
            }
            catch (System.Exception e)
            {
                log.error("", e);
            }
        }

        public override void sendAnswer(string sdp)
        {
            try
            {
                // Same as sendOffer but without the base call.
                string wsSDPOfferPacket = this.createSDPPacket(sdp, "answer");
                this.send(wsSDPOfferPacket);
            }
            catch (System.Exception e)
            {
                log.error("", e);
            }
        }

        public override void sendCandidate(int sdpMediaIndex, string sdpMid, string candidateStr)
        {
            // Unlike offers and answers, failures here are not caught and reach the caller.
            string wsSDPOfferPacket = this.createCandidatePacket(sdpMediaIndex, sdpMid, candidateStr);
            this.send(wsSDPOfferPacket);
        }

        public override HashMap getIceServers()
        {
            // Returns the server's response map unchanged; its layout is left to the caller.
            return (HashMap)this.restClientBase.getDataFromServer("signaling/xirsys/_turn/" + this.webRTCClientBase.roomID, typeof(HashMap), "PUT");
        }

        static XirsysSignalingClient()
        {
            log = LoggerFactory.getLogger(typeof(XirsysSignalingClient));
        }

        /// <summary>
        /// Its callbacks run on the websocket library's threads; each one catches everything, so no
        /// exception escapes back into the library.
        /// </summary>
        internal class SignalingSocketListener : WebSocketAdapter
        {
            internal XirsysSignalingClient client;

            internal SignalingSocketListener(XirsysSignalingClient client)
            {
                this.client = client;
            }

            public override void onTextMessage(WebSocket websocket, string message)
            {
                try
                {
                    log.debug("received msg: " + message);
                    client.handleMessage(message);
                }
                catch (System.Exception e)
                {
                    log.error("", e);
                }
            }

            public override void onDisconnected(WebSocket websocket, WebSocketFrame serverCloseFrame, WebSocketFrame clientCloseFrame, bool closedByServer)
            {
                try
                {
                    // isConnected is cleared for every disconnect. A close not started by the
                    // server is reported to the room with true.
                    base.onDisconnected(client.ws, serverCloseFrame, clientCloseFrame, closedByServer);
                    client.isConnected = false;
                    if (!closedByServer)
                    {
                        client.webRTCClientBase.onDisconnectedFromRoom(true);
                    }
                    if (serverCloseFrame != null)
                    {
                        string reasone = serverCloseFrame.getCloseReason();
                        // A server close frame whose reason equals this code also disconnects the
                        // room, whether or not the previous branch ran.
                        if (equalsIgnoreCase("0103", reasone))
                        {
                            log.debug(client.webRTCClientBase.roomID + " doesnt exist anymore, closing");
                            client.webRTCClientBase.disconnectRoom();
                        }
                    }
                    log.debug("onDisconnected: serverCloseFrame.getCloseReason" + (serverCloseFrame != null ? serverCloseFrame.getCloseReason() : null) + " clientCloseFrame " + (clientCloseFrame != null ? clientCloseFrame.getCloseReason() : null) + "  closedByServer: " + closedByServer);
                }
                catch (System.Exception e)
                {
                    log.error("", e);
                }
            }

            public override void onConnected(WebSocket websocket, Map headers)
            {
                try
                {
                    log.debug("onConnected");
                    // The flag is set before observers are notified, so they see the connected
                    // state.
                    client.isConnected = true;
                    client.onConnectedValrerelObservable.notifyObservers();
                }
                catch (System.Exception e)
                {
                    log.error("", e);
                }
            }
        }
    }
}
