/*
 * Coordinates WebRTC room sessions for an agent. Incoming push messages prefixed with "webrtc:"
 * are parsed by the nested observer and handed to a thread pool, where a runnable decides whether
 * to join, queue, force or leave a room. Joins go through persistRoom and the synchronized
 * _joinRoom, which closes other clients, builds a client through the subclass factory, stores it
 * in connectionRooms keyed by room ID and starts signaling. At most one client is held in
 * pendingRoom while another room is active, and disconnectFromRoom promotes it once that room
 * ends. init must run first, because joins and the REST checks read managerBase.
 */
using System.Runtime.CompilerServices;
using com.evsazo.agent.commons.tools;

using ikvm.@internal;

using org.apache.commons.lang3;
using org.slf4j;

using java.lang;

using java.util;
using java.util.concurrent;

namespace com.evsazo.agent.commons.webrtc
{
	/// <summary>
	/// Subclasses supply client creation, room persistence and delivery to the web side; this base
	/// keeps the shared room map and the join and leave rules.
	/// </summary>
	public abstract class WebRTCManagerBase : java.lang.Object
	{
		public abstract WebRTCSignalingClientBase createWebRTCSignalingClient(WebRTCClientBase wrtccb, string roomID, string serverUrl);

		/// <summary>
		/// Set by init. Joins read its config for the signaling base URL and the device ID, and
		/// incoming messages run on its thread executor.
		/// </summary>
		public ManagerBase managerBase;

		public RestClientBase restClientBase;

		public HashMap loggedUserInfo;

		/// <summary>
		/// Bumped on each setLoggedUserInfo call so readers can tell that the stored info changed.
		/// </summary>
		public int loggedUserInfoVer;

		/// <summary>
		/// Sent back as teacher_info when the web side asks for teacher details.
		/// </summary>
		public Map teacherInfo;

		internal static Logger log;

		/// <summary>
		/// Maps room ID to client. The map is concurrent, so iteration tolerates puts and removes
		/// made by join runnables on other threads.
		/// </summary>
		[IKVM.Attributes.Signature("Ljava/util/concurrent/ConcurrentHashMap<Ljava/lang/String;Lcom/evsazo/agent/commons/webrtc/WebRTCClientBase;>;")]
		public ConcurrentHashMap connectionRooms;

		/// <summary>
		/// Holds the one room joined in pending mode while another is active; its
		/// currentOtherActiveRoom names the room it waits on. A new pending join replaces it, and a
		/// plain join command clears it.
		/// </summary>
		private WebRTCClientBase pendingRoom;

		/// <summary>
		/// Registered with managerBase's observable in init.
		/// </summary>
		private Observer onGCMMessageObservable;

		protected internal abstract void persistRoom(string roomID, string url);

		[IKVM.Attributes.Throws(new string[] { "java.lang.InterruptedException" })]
		public abstract WebRTCClientBase createWebRTCClient(string roomID, IWebRTCView webRTCView);

		protected internal abstract void removePersistentRoom(string roomID);

		[IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		protected internal abstract void sendMessageToWeb(string jsonStr, Boolean forceSend, Map intent);

		public abstract string getCurrentPersistentRoom();

		/// <summary>
		/// Persistence is removed first. The caller's client and the mapped client are then closed,
		/// each in its own try, so a failing close still lets the entry be removed. If pendingRoom
		/// is this very room it is dropped; if instead it was waiting on this room, it is now
		/// persisted and joined normally.
		/// </summary>
		public virtual void disconnectFromRoom(string roomID, WebRTCClientBase webRTCClientBaseCaller)
		{
			WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### disconnectingFromRoom: ").append(roomID).toString());
			this.removePersistentRoom(roomID);
			try
			{
				if (webRTCClientBaseCaller != null)
				{
					webRTCClientBaseCaller.close(true);
				}
			}
			catch (System.Exception ex)
			{
				WebRTCManagerBase.log.error("", ex);
			}
			// The mapped client may be a different object from webRTCClientBaseCaller, so both are
			// closed.
			WebRTCClientBase webRTCClientBase = (WebRTCClientBase)this.connectionRooms.get(roomID);
			if (webRTCClientBase != null)
			{
				try
				{
					webRTCClientBase.close(true);
				}
				catch (System.Exception ex2)
				{
					WebRTCManagerBase.log.error("", ex2);
				}
				this.connectionRooms.remove(roomID);
			}
			// This runs before the next check, so a pending room that is itself being left is
			// never promoted.
			if (this.pendingRoom != null && StringUtils.equalsIgnoreCase(CharSequence.Cast(this.pendingRoom.roomID), CharSequence.Cast(roomID)))
			{
				this.pendingRoom = null;
			}
			// Example: room B was queued while A was active, so pendingRoom.currentOtherActiveRoom
			// is A; leaving A joins B as a normal room.
			if (this.pendingRoom != null && StringUtils.equalsIgnoreCase(CharSequence.Cast(this.pendingRoom.currentOtherActiveRoom), CharSequence.Cast(roomID)))
			{
				WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### will now connect the pending room:  ").append(this.pendingRoom.roomID).toString());
				try
				{
					this.persistAndJoinRoom(this.pendingRoom.roomID, this.pendingRoom.requestUrl);
				}
				catch (System.Exception ex3)
				{
					WebRTCManagerBase.log.error("", ex3);
				}
				this.pendingRoom = null;
			}
		}

		/// <summary>
		/// Synchronized on this instance like _joinRoom. It rejoins as a non-pending room with an
		/// empty URL and no view.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void attemptReconnect(string roomID)
		{
			try
			{
				this.joinRoom(roomID, "", null, Boolean.valueOf(false), "");
			}
			catch (System.Exception ex)
			{
				WebRTCManagerBase.log.error("", ex);
			}
		}

		/// <summary>
		/// Active means a current room exists, is not stopped and has connected set.
		/// </summary>
		private bool isCurrentRoomActive()
		{
			// Relies on getCurrentRoom, so pending or stopped clients are never considered here.
			WebRTCClientBase webRTCClientBase = this.getCurrentRoom();
			if (webRTCClientBase == null)
			{
				WebRTCManagerBase.log.debug("currentRoom is null");
				return false;
			}
			WebRTCManagerBase.log.debug(new StringBuilder().append("currentRoom is ").append(webRTCClientBase.roomID).toString());
			if (webRTCClientBase.stopped)
			{
				WebRTCManagerBase.log.debug("currentRoom is stopped");
				return false;
			}
			if (!webRTCClientBase.connected)
			{
				WebRTCManagerBase.log.debug("!!!!!currentRoom is not connected!!!! - check this");
				return false;
			}
			WebRTCManagerBase.log.debug("currentRoom is active");
			return true;
		}

		public virtual void joinRoom(string roomID, string url, IWebRTCView webRTCView, Boolean pending, string currentOtherActiveRoom)
		{
			WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### joinRoom: ").append(roomID).append(" pending: ").append(pending).append(" currentOtherActiveRoom: ").append(currentOtherActiveRoom).toString());
			this._joinRoom(roomID, pending, currentOtherActiveRoom, webRTCView, url);
		}

		/// <summary>
		/// Returns the first client in map iteration order that is neither stopped nor pending.
		/// ConcurrentHashMap order is unspecified, so when several clients qualify, which one wins
		/// is not fixed. Null or empty-ID entries are skipped and logged, and null is returned when
		/// nothing qualifies.
		/// </summary>
		public virtual WebRTCClientBase getCurrentRoom()
		{
			Iterator iterator = this.connectionRooms.entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry)iterator.next();
				try
				{
					WebRTCClientBase webRTCClientBase = (WebRTCClientBase)entry.getValue();
					if (webRTCClientBase == null)
					{
						WebRTCManagerBase.log.error("###WEBRTC###:  null entry");
						continue;
					}
					if (StringUtils.isEmpty(CharSequence.Cast(webRTCClientBase.roomID)))
					{
						WebRTCManagerBase.log.error("###WEBRTC###:  null roomID");
						continue;
					}
					WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### getCurrentRoom: ").append(webRTCClientBase.roomID).append(" stopped: ").append(webRTCClientBase.stopped).append(" pending: ")
						.append(webRTCClientBase.pending)
						.toString());
					if (!webRTCClientBase.stopped && !webRTCClientBase.pending.booleanValue())
					{
						WebRTCManagerBase.log.debug(new StringBuilder().append("found current room: ").append(webRTCClientBase.roomID).toString());
						return webRTCClientBase;
					}
				}
				catch (System.Exception ex)
				{
					WebRTCManagerBase.log.error("", ex);
				}
			}
			return null;
		}

		/// <summary>
		/// Synchronized on this instance, so concurrent runnables join one at a time. A pending
		/// join closes only an older client with the same ID and does not persist. A normal join
		/// closes every client in the map, without removing them, and then persists the new room.
		/// Any exception is logged, not thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		private void _joinRoom(string roomID, Boolean pending, string currentOtherActiveRoom, IWebRTCView webRTCView, string _url)
		{
			try
			{
				if (pending.booleanValue())
				{
					WebRTCClientBase existingRoom = (WebRTCClientBase)this.connectionRooms.get(roomID);
					if (existingRoom != null)
					{
						try
						{
							existingRoom.close(true);
						}
						catch (System.Exception ex)
						{
							WebRTCManagerBase.log.error("", ex);
						}
					}
				}
				else
				{
					Iterator iterator = this.connectionRooms.entrySet().iterator();
					while (iterator.hasNext())
					{
						Map.Entry entry = (Map.Entry)iterator.next();
						try
						{
							WebRTCClientBase room = (WebRTCClientBase)entry.getValue();
							if (room != null)
							{
								room.close(true);
							}
						}
						catch (System.Exception ex2)
						{
							WebRTCManagerBase.log.error("", ex2);
						}
					}
					this.persistRoom(roomID, _url);
				}
				// If the factory returns a stopped client, nothing is stored and pendingRoom is
				// unchanged.
				WebRTCClientBase webRTCClientBase = this.createWebRTCClient(roomID, webRTCView);
				if (webRTCClientBase.stopped)
				{
					WebRTCManagerBase.log.debug(new StringBuilder().append("roomID: ").append(roomID).append(" stopped, will not join").toString());
					return;
				}
				webRTCClientBase.requestUrl = _url;
				webRTCClientBase.currentOtherActiveRoom = currentOtherActiveRoom;
				// Replaces any older client stored under the same ID.
				this.connectionRooms.put(roomID, webRTCClientBase);
				string wsBase = this.managerBase.configManagerCommon.getWsBase(_url);
				// Example: a ws base of X yields X + "/device/signaling" as the signaling
				// endpoint.
				string serverUrl = wsBase + "/device/signaling";
				WebRTCManagerBase.log.debug(new StringBuilder().append("joining room: ").append(roomID).toString());
				webRTCClientBase.join(roomID, serverUrl, pending);
				if (pending.booleanValue())
				{
					// Set only after join returns, so a throwing join leaves the previous
					// pendingRoom in place.
					this.pendingRoom = webRTCClientBase;
				}
			}
			catch (System.Exception ex3)
			{
				WebRTCManagerBase.log.error("", ex3);
			}
		}

		/// <summary>
		/// persistRoom runs here and again inside _joinRoom, because this call is non-pending.
		/// </summary>
		[IKVM.Attributes.Throws(new string[] { "java.io.IOException", "com.neovisionaries.ws.client.WebSocketException" })]
		public virtual void persistAndJoinRoom(string roomID, string url)
		{
			this.persistRoom(roomID, url);
			this.joinRoom(roomID, url, null, Boolean.valueOf(false), "");
		}

		/// <summary>
		/// Throws when the room is not in connectionRooms, unlike most methods here, which only
		/// log.
		/// </summary>
		[IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		public virtual void sendMessageToRoom(string roomID, object message)
		{
			WebRTCClientBase webRTCClientBase = (WebRTCClientBase)this.connectionRooms.get(roomID);
			if (webRTCClientBase == null)
			{
				WebRTCManagerBase.log.error(new StringBuilder().append("room ").append(roomID).append(" doesnt exist").toString());
				string errorMessage = new StringBuilder().append("room ").append(roomID).append(" doesnt exist").toString();
				throw new Exception(errorMessage);
			}
			webRTCClientBase.sendMessageToRoom(message);
		}

		/// <summary>
		/// Intercepts messages meant for the manager. A loggeduserinfo object updates the stored
		/// user info. A getTeacherDetails command is answered to the web side with the same
		/// callWithResponseID plus teacherInfo. Returns false on every path, so the caller still
		/// broadcasts the message.
		/// </summary>
		[IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		private bool preSendMessageToAllRooms(string messageJson)
		{
			// A non-JSON string throws here, and the exception reaches the caller of
			// sendMessageToAllRooms.
			HashMap hashMap = (HashMap)JsonTools.get().StrToObj(messageJson, ClassLiteral<HashMap>.Value);
			if (hashMap.containsKey("@class"))
			{
				string className = (string)hashMap.get("@class");
				if (StringUtils.equalsIgnoreCase(CharSequence.Cast(className), CharSequence.Cast("loggeduserinfo")))
				{
					this.setLoggedUserInfo(hashMap);
				}
			}
			else if (hashMap.containsKey("command"))
			{
				object command = hashMap.get("command");
				if (StringUtils.equalsIgnoreCase(CharSequence.Cast(command), CharSequence.Cast("getTeacherDetails")))
				{
					string value = (string)hashMap.get("callWithResponseID");
					HashMap reply = new HashMap();
					reply.put("callWithResponseID", value);
					reply.put("teacher_info", this.teacherInfo);
					string jsonStr = JsonTools.get().ObjToString(reply);
					this.sendMessageToWeb(jsonStr, Boolean.valueOf(false), null);
				}
			}
			return false;
		}

		/// <summary>
		/// The counter stops at 2147483637, so it never wraps negative. From 2147483636, one call
		/// yields 2147483637, and further calls leave it there.
		/// </summary>
		public virtual void setLoggedUserInfo(HashMap msg)
		{
			this.loggedUserInfo = msg;
			if (this.loggedUserInfoVer < 2147483637)
			{
				this.loggedUserInfoVer++;
			}
		}

		public WebRTCManagerBase()
		{
			this.loggedUserInfoVer = 0;
			this.onGCMMessageObservable = new WebRTCManagerBase.GcmMessageObserver(this);
			this.connectionRooms = new ConcurrentHashMap();
		}

		/// <summary>
		/// Returns false when no client is stored under this key; otherwise it returns that
		/// client's isConnected.
		/// </summary>
		public virtual bool isConnectedToRoom(string currTeacherId)
		{
			if (!this.connectionRooms.containsKey(currTeacherId))
			{
				return false;
			}
			WebRTCClientBase webRTCClientBase = (WebRTCClientBase)this.connectionRooms.get(currTeacherId);
			return webRTCClientBase.isConnected();
		}

		public virtual void handleJoinRemoteRoom(Map messageMap)
		{
		}

		/// <summary>
		/// Asks the server over REST whether the device is still connected in the given
		/// conversation. The REST base comes from the ws base by replacing every "ws" with "http",
		/// so a wss scheme becomes https. Any failure, including a missing data or connected field,
		/// is logged and yields false.
		/// </summary>
		public virtual bool checkIfStillConnectedByRoom(string room_id, string url)
		{
			string restUrl = "";
			try
			{
				string wsBase = this.managerBase.configManagerCommon.getWsBase(url);
				restUrl = StringUtils.replace(wsBase, "ws", "http");
				restUrl = restUrl + "/rest/device/webrtc/nextrtcisconnected";
				HashMap hashMap = new HashMap();
				hashMap.put("deviceID", this.managerBase.configManagerCommon.getID());
				hashMap.put("teacherconversationid", room_id);
				string source = JsonTools.get().ObjToString(hashMap);
				string response = this.managerBase.getRestClientBase().SendStringToServer(source, restUrl);
				response = SecurityTools.sanitizeJSON(response);
				HashMap responseMap = (HashMap)JsonTools.get().StrToObj(response, ClassLiteral<HashMap>.Value);
				HashMap data = (HashMap)responseMap.get("data");
				return ((Boolean)data.get("connected")).booleanValue();
			}
			catch (System.Exception ex)
			{
				WebRTCManagerBase.log.error("", ex);
			}
			return false;
		}

		/// <summary>
		/// Uses the same URL derivation and payload as checkIfStillConnectedByRoom but posts to the
		/// already-connected endpoint. The response is ignored, and errors are only logged.
		/// </summary>
		public virtual void handleSendAlreadyConnectedToOtherByRoom(string room_id, string url)
		{
			string restUrl = "";
			try
			{
				string wsBase = this.managerBase.configManagerCommon.getWsBase(url);
				restUrl = StringUtils.replace(wsBase, "ws", "http");
				restUrl = restUrl + "/rest/device/webrtc/nextrtcalreadyconnected";
				HashMap hashMap = new HashMap();
				hashMap.put("deviceID", this.managerBase.configManagerCommon.getID());
				hashMap.put("teacherconversationid", room_id);
				string source = JsonTools.get().ObjToString(hashMap);
				this.managerBase.getRestClientBase().SendStringToServer(source, restUrl);
			}
			catch (System.Exception ex)
			{
				WebRTCManagerBase.log.error("", ex);
			}
		}

		/// <summary>
		/// Must run before any join, since _joinRoom and the REST calls read managerBase. With a
		/// null managerBase, no observer is registered.
		/// </summary>
		public virtual void init(ManagerBase managerBase, RestClientBase restClientBase)
		{
			this.managerBase = managerBase;
			this.restClientBase = restClientBase;
			if (managerBase != null)
			{
				managerBase.onGCMMessageObservable.addObserver(this.onGCMMessageObservable);
			}
		}

		[IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		public virtual void sendObjToRoom(string roomID, object obj)
		{
			string message = JsonTools.get().ObjToString(obj);
			this.sendMessageToRoom(roomID, message);
		}

		/// <summary>
		/// Each room is sent to in its own try, so one failing room does not stop the rest. Keys
		/// starting with "video" are skipped.
		/// </summary>
		[IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
		public virtual void sendMessageToAllRooms(string messageJson)
		{
			bool handled = this.preSendMessageToAllRooms(messageJson);
			if (handled)
			{
				return;
			}
			Iterator iterator = this.connectionRooms.entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry)iterator.next();
				try
				{
					if (((string)entry.getKey()).StartsWith("video", System.StringComparison.Ordinal))
					{
						continue;
					}
					this.sendMessageToRoom((string)entry.getKey(), messageJson);
				}
				catch (System.Exception ex)
				{
					WebRTCManagerBase.log.error("", ex);
				}
			}
		}

		/// <summary>
		/// Debug dump only, using the same skip rules as getCurrentRoom; it changes no state.
		/// </summary>
		public virtual void printRooms()
		{
			try
			{
				Iterator iterator = this.connectionRooms.entrySet().iterator();
				while (iterator.hasNext())
				{
					Map.Entry entry = (Map.Entry)iterator.next();
					try
					{
						WebRTCClientBase webRTCClientBase = (WebRTCClientBase)entry.getValue();
						if (webRTCClientBase == null)
						{
							WebRTCManagerBase.log.error("###WEBRTC### printRooms:  null entry");
							continue;
						}
						if (StringUtils.isEmpty(CharSequence.Cast(webRTCClientBase.roomID)))
						{
							WebRTCManagerBase.log.error("###WEBRTC### printRooms:  null roomID");
							continue;
						}
						WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### printRooms: ").append(webRTCClientBase.roomID).append(" stopped: ").append(webRTCClientBase.stopped).append(" pending: ")
							.append(webRTCClientBase.pending)
							.toString());
					}
					catch (System.Exception ex)
					{
						WebRTCManagerBase.log.error("", ex);
					}
				}
			}
			catch (System.Exception ex2)
			{
				WebRTCManagerBase.log.error("", ex2);
			}
		}

		static WebRTCManagerBase()
		{
			WebRTCManagerBase.log = LoggerFactory.getLogger(ClassLiteral<WebRTCManagerBase>.Value);
		}

		/// <summary>
		/// Runs one parsed push message on the executor and applies the join policy against the
		/// currently active room.
		/// </summary>
		public class WebRtcMsgRunnable : java.lang.Object, Runnable
		{
			internal Map messageMap;

			internal WebRTCManagerBase manager;

			public WebRtcMsgRunnable(WebRTCManagerBase manager, Map _messageMap)
			{
				this.manager = manager;
				this.messageMap = _messageMap;
			}

			/// <summary>
			/// A join_remote_room command goes to handleJoinRemoteRoom. Otherwise, unless the
			/// command is leave, an active current room decides between forcing and queueing.
			/// Forcing tells the current room through sendConnectedToOtherTeacher and falls through
			/// to a normal join; queueing joins as pending and returns. Then join persists and
			/// joins, leave disconnects, and other commands do nothing.
			/// </summary>
			public virtual void run()
			{
				try
				{
					string commandType = (string)this.messageMap.get("command_type");
					if (StringUtils.equalsIgnoreCase(CharSequence.Cast(commandType), CharSequence.Cast("join_remote_room")))
					{
						this.manager.handleJoinRemoteRoom(this.messageMap);
						return;
					}
					string url = (string)this.messageMap.get("url");
					string roomID = (string)this.messageMap.get("room_id");
					string force = (string)this.messageMap.get("force");
					bool forceJoin = false;
					// Only the literal "true", in any case, sets forceJoin; a missing force field
					// leaves it false.
					if (StringUtils.equalsIgnoreCase(CharSequence.Cast(force), CharSequence.Cast("true")))
					{
						forceJoin = true;
					}
					try
					{
						WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### starting connect process: url: ").append(url).append(", command_type: ").append(commandType).append(" , room_id: ").append(roomID).append(" , force: ")
							.append(force)
							.toString());
						// Fetched before isCurrentRoomActive, which looks up the current room
						// again on its own.
						WebRTCClientBase currentRoom = this.manager.getCurrentRoom();
						if (!StringUtils.equalsIgnoreCase(CharSequence.Cast(commandType), CharSequence.Cast("leave")) && this.manager.isCurrentRoomActive())
						{
							WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### foundCurrentRoom is active: ").append(currentRoom.roomID).toString());
							bool newIsTeacher = false;
							if (StringUtils.endsWith(CharSequence.Cast(roomID), CharSequence.Cast("GEO_USER_EVSAZO_TEACHER")))
							{
								newIsTeacher = true;
							}
							bool currentIsTeacher = false;
							if (StringUtils.endsWith(CharSequence.Cast(currentRoom.roomID), CharSequence.Cast("GEO_USER_EVSAZO_TEACHER")))
							{
								currentIsTeacher = true;
							}
							// Example: the current room ID lacks the teacher suffix and the new
							// one has it, so forceJoin becomes true even with force absent. A
							// teacher room never yields to a non-teacher room unless force is set.
							if (!currentIsTeacher && newIsTeacher)
							{
								WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### forcing join because new type is teacher and current is not: ").append(currentRoom.roomID).toString());
								forceJoin = true;
							}
							if (forceJoin)
							{
								WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### forcing join old: ").append(currentRoom.roomID).append(" new : ").append(roomID).toString());
								currentRoom.sendConnectedToOtherTeacher();
							}
							else
							{
								WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### putting new room in pending mode . old:").append(currentRoom.roomID).append(" new: ").append(roomID).toString());
								// The current room's ID becomes currentOtherActiveRoom, so
								// disconnectFromRoom can join this room once the current one
								// leaves.
								this.manager.joinRoom(roomID, url, null, Boolean.valueOf(true), currentRoom.roomID);
								return;
							}
						}
						else
						{
							string currentRoomID = "NONE";
							if (currentRoom != null)
							{
								currentRoomID = currentRoom.roomID;
							}
							WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### foundCurrentRoom is NOT!! active: ").append(currentRoomID).toString());
						}
					}
					catch (System.Exception ex)
					{
						// An error in the policy check is logged, and the command still proceeds
						// to the join or leave below.
						WebRTCManagerBase.log.error("", ex);
					}
					// A null command_type makes this throw, and the outer catch logs it.
					if (commandType.Equals("join", System.StringComparison.OrdinalIgnoreCase))
					{
						WebRTCManagerBase.log.debug(new StringBuilder().append("###WEBRTC### persistAndJoinRoom: ").append(roomID).toString());
						// A normal join supersedes any queued room.
						this.manager.pendingRoom = null;
						this.manager.persistAndJoinRoom(roomID, url);
					}
					else if (commandType.Equals("leave", System.StringComparison.OrdinalIgnoreCase))
					{
						this.manager.disconnectFromRoom(roomID, null);
					}
				}
				catch (System.Exception ex2)
				{
					WebRTCManagerBase.log.error("", ex2);
				}
			}
		}

		/// <summary>
		/// Receives every update from managerBase's observable and forwards only strings prefixed
		/// with "webrtc:".
		/// </summary>
		internal class GcmMessageObserver : java.lang.Object, Observer
		{
			internal WebRTCManagerBase manager;

			internal GcmMessageObserver(WebRTCManagerBase manager)
			{
				this.manager = manager;
			}

			public virtual void update(Observable o, object data)
			{
				try
				{
					// Non-string data fails this cast and is logged.
					string message = (string)data;
					if (message.StartsWith("webrtc:", System.StringComparison.Ordinal))
					{
						// StringUtils.replace removes every occurrence of the prefix, not just the
						// leading one.
						message = StringUtils.replace(message, "webrtc:", "");
						Map map = (Map)JsonTools.get().StrToObj(message, ClassLiteral<Map>.Value);
						// Parsing happens on the notifying thread; the join policy then runs on
						// the executor.
						this.manager.managerBase.threadExecutor.execute(new WebRTCManagerBase.WebRtcMsgRunnable(this.manager, map));
					}
				}
				catch (System.Exception ex)
				{
					WebRTCManagerBase.log.error("", ex);
				}
			}
		}
	}
}
