using com.evsazo.agent.commons.tools;
using java.lang;
using java.util;
using org.slf4j;

namespace com.evsazo.agent.commons.webrtc
{
	/// <summary>
	/// One WebRTC room as the agent sees it: the room and signalling identities, its state flags,
	/// and the signalling client that carries offers, answers and candidates. The platform subclass
	/// owns the peer connection (remote description, ICE candidates, data channel).
	/// </summary>
	public abstract class WebRTCClientBase : Object
	{
		internal static Logger log = LoggerFactory.getLogger(typeof(WebRTCClientBase));

		public string roomID;

		/// <summary>
		/// This device's name on the signalling server.
		/// </summary>
		public string mySignalingID;

		/// <summary>
		/// The other side's name on the signalling server ("teacher").
		/// </summary>
		public string peerSignalingName;

		public bool disconnectedByPeer;

		/// <summary>
		/// The room that was active when this one was put on hold, if any.
		/// </summary>
		public string currentOtherActiveRoom;

		public string requestUrl;

		/// <summary>
		/// True while the room waits for the active room to end.
		/// </summary>
		public Boolean pending = Boolean.FALSE;

		public bool stopped;

		/// <summary>
		/// Set by the platform subclass while the peer connection is up.
		/// </summary>
		public bool connected;

		protected internal WebRTCManagerBase webRTCManagerBase;

		protected internal IWebRTCView webRTCView;

		protected internal WebRTCSignalingClientBase webRTCSignalingClientBase;

		public WebRTCClientBase(WebRTCManagerBase webRTCManagerBase, string roomID, IWebRTCView webRTCView)
		{
			this.webRTCManagerBase = webRTCManagerBase;
			this.roomID = roomID;
			this.webRTCView = webRTCView;
		}

		/// <summary>
		/// Adds a remote ICE candidate ({candidate, sdpMLineIndex}) to the peer connection.
		/// </summary>
		public abstract void addIceCandidate(HashMap candidateMap);

		/// <summary>
		/// Applies the remote SDP: an answer to our offer when isAnswer, else the peer's offer
		/// (which the subclass answers through the signalling client).
		/// </summary>
		public abstract void setRemoteSDP(string sdp, Boolean isAnswer);

		/// <summary>
		/// Sends a message to the other side over the room's data channel.
		/// </summary>
		public abstract void sendMessageToRoom(object message);

		/// <summary>
		/// Joins the room: creates the signalling client through the manager and connects it.
		/// </summary>
		public virtual void join(string roomID, string serverUrl, Boolean pending)
		{
			this.roomID = roomID;
			this.pending = pending ?? Boolean.FALSE;
			stopped = false;
			webRTCSignalingClientBase = webRTCManagerBase.createWebRTCSignalingClient(this, roomID, serverUrl);
			webRTCSignalingClientBase.connect();
		}

		/// <summary>
		/// Stops the room and its signalling; when notifyPeer the other side is told first.
		/// </summary>
		public virtual void close(bool notifyPeer)
		{
			if (notifyPeer && isConnected())
			{
				try
				{
					HashMap msg = new HashMap();
					msg.put("type", "disconnected");
					sendMessageToRoom(JsonTools.get().ObjToString(msg));
				}
				catch (System.Exception ex)
				{
					log.error("", ex);
				}
			}
			stopped = true;
			connected = false;
			WebRTCSignalingClientBase signalingClient = webRTCSignalingClientBase;
			if (signalingClient != null)
			{
				signalingClient.disconnect();
			}
		}

		/// <summary>
		/// Leaves the room through the manager, which closes it and forgets it.
		/// </summary>
		public virtual void disconnectRoom()
		{
			webRTCManagerBase.disconnectFromRoom(roomID, this);
		}

		public virtual bool isConnected()
		{
			return connected && !stopped;
		}

		/// <summary>
		/// The signalling socket dropped without the server closing it. A room the peer left is
		/// closed; a live room asks the manager to join it again when reconnect is set; a stopped
		/// room stays down.
		/// </summary>
		public virtual void onDisconnectedFromRoom(bool reconnect)
		{
			connected = false;
			if (stopped || webRTCManagerBase == null)
			{
				return;
			}
			if (disconnectedByPeer)
			{
				disconnectRoom();
				return;
			}
			if (reconnect)
			{
				webRTCManagerBase.attemptReconnect(roomID);
			}
		}

		/// <summary>
		/// Tells the teacher of this room that the device moved to another teacher's room.
		/// </summary>
		public virtual void sendConnectedToOtherTeacher()
		{
			HashMap msg = new HashMap();
			msg.put("type", "connected_to_other_teacher");
			sendMessageToRoom(JsonTools.get().ObjToString(msg));
		}

		/// <summary>
		/// A NextRTC envelope {from,to,signal,content}: "offer"/"answer" carry SDP, "candidate" an
		/// ICE candidate; other signals are logged.
		/// </summary>
		public virtual void handleMessageFromSignalingServer(string message)
		{
			HashMap map = (HashMap)JsonTools.get().StrToObj(message, ikvm.@internal.ClassLiteral<HashMap>.Value);
			if (map == null)
			{
				return;
			}
			string signal = (string)map.get("signal");
			object content = map.get("content");
			if (String.instancehelper_equalsIgnoreCase("offer", signal ?? ""))
			{
				setRemoteSDP((string)content, Boolean.valueOf(false));
			}
			else if (String.instancehelper_equalsIgnoreCase("answer", signal ?? ""))
			{
				setRemoteSDP((string)content, Boolean.valueOf(true));
			}
			else if (String.instancehelper_equalsIgnoreCase("candidate", signal ?? "") && content != null)
			{
				HashMap candidate = content as HashMap ?? (HashMap)JsonTools.get().StrToObj(content.ToString(), ikvm.@internal.ClassLiteral<HashMap>.Value);
				addIceCandidate(candidate);
			}
			else
			{
				log.debug("signal not handled: " + signal);
			}
		}
	}
}
