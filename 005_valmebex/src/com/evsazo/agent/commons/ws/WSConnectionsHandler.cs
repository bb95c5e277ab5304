/*
 * Connects this device to browsers over WebSocket sessions and routes the messages that arrive
 * from those sessions and from the manager's observables. Push messages prefixed
 * "wsdevicepayload:" carry a browser-connect payload, which opens a WSConnectionSession to a URL
 * built from config. That session is kept in sessions under its browser session ID, and any older
 * session under the same ID is stopped. Messages prefixed "groupmonitor:" are answered with a REST
 * post. Session text frames either go to the remote view manager or are parsed as JSON payloads
 * and passed back to the session. init must run before any message arrives, because it sets
 * managerBase and registers both observers.
 */
using System;
using java.util;
using java.util.concurrent;
using org.apache.commons.lang3;
using com.evsazo.agent.commons;
using com.evsazo.agent.commons.services;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.ws;

namespace com.evsazo.agent.commons.ws
{
	public class WSConnectionsHandler : object
	{
		/// <summary>
		/// Set only by init. Every handler reaches config, the REST client and the remote view
		/// manager through it, so it is null until init runs.
		/// </summary>
		public ManagerBase managerBase;

		internal static org.slf4j.Logger log;

		/// <summary>
		/// Maps a browser session ID to its WSConnectionSession. Being a ConcurrentHashMap, its
		/// iterator in handleRemoteSettingsDone tolerates puts made during iteration.
		/// </summary>
		public ConcurrentHashMap sessions;

		/// <summary>
		/// Created in the constructor but only subscribed in init.
		/// </summary>
		private Observer onMessage;

		/// <summary>
		/// Virtual hook with a default that does nothing; the wake lock and dialog hooks below
		/// follow the same pattern.
		/// </summary>
		public virtual object createWakeLock(string name)
		{
			return null;
		}
		
		public virtual void closeAllDialogs(ArrayList alertDialogs)
		{
		}
		
		public virtual void releaseWakeLock(object _wakeLock, string name)
		{
		}
		
		/// <summary>
		/// The default returns an empty data object, not null.
		/// </summary>
		public virtual WSDevicePayloadMonitorData getWSDevicePayloadMonitorData(WSConnectionSession wsConnectionSession, bool firstTime, string sendFullType)
		{
			return new WSDevicePayloadMonitorData();
		}
		
		public virtual void startSession(WSConnectionSession wsConnectionSession, WSDeviceMonitorCommand wsDeviceMonitorCommand)
		{
		}
		
		public virtual void handleWSDevicePayloadStartUploadSpeedTest(HashMap props, WSConnectionSession wsConnectionSession)
		{
		}
		
		public virtual void handleWSDevicePayloadStartSpeedTest(HashMap props, WSConnectionSession wsConnectionSession)
		{
		}
		
		public virtual void onDisconnect(WSConnectionSession connectionSession)
		{
			// Only sessions flagged remote stop the shared remote view manager; closing a
			// monitor-only session leaves any stream running.
			if (connectionSession.isRemoteSession)
			{
				RemoteViewManager remoteViewManager = managerBase.getRemoteViewManager();
				remoteViewManager.stop();
			}
		}
		
		/// <exception cref="Exception"/>
		public virtual void handleWSTextMsg(WSConnectionSession connectionSession, string message)
		{
			log.debug("received: " + message);
			// Frames starting with "text" bypass JSON parsing entirely.
			if (message.StartsWith("text"))
			{
				handlePureTextMessage(connectionSession, message);
				return;
			}
			// The runtime WSPayload subtype picks the branch below. The first match handles the
			// payload and returns, and a payload matching no branch is ignored. A parse failure
			// propagates to the caller.
			WSPayload wsPayload = (WSPayload)JsonTools.get().StrToObj(message, ikvm.@internal.ClassLiteral<WSPayload>.Value);
			if (wsPayload is WSDevicePayloadIsStartRemoteViewAllowed)
			{
				// The remote flag is set before replying so that a later onDisconnect stops the
				// remote view for this session.
				connectionSession.isRemoteSession = true;
				handleWSDevicePayloadIsRemoteAllowedResponse(connectionSession);
				return;
			}
			if (wsPayload is WSDevicePayloadStartRemoteView)
			{
				connectionSession.isRemoteSession = true;
				handleWSDevicePayloadStartRemoteView((WSDevicePayloadStartRemoteView)wsPayload);
				return;
			}
			if (wsPayload is WSDevicePayloadStopRemoteView)
			{
				handleWSDevicePayloadStopRemoteView((WSDevicePayloadStopRemoteView)wsPayload);
				return;
			}
			if (wsPayload is WSDevicePayloadStartMonitor)
			{
				connectionSession.handleWSDevicePayloadStartMonitor(new HashMap());
				return;
			}
			if (wsPayload is WSDevicePayloadStopMonitor)
			{
				connectionSession.handleWSDevicePayloadStopMonitor((WSDevicePayloadStopMonitor)wsPayload);
				return;
			}
			if (wsPayload is WSDeviceMonitorCommand)
			{
				connectionSession.handleWSDeviceMonitorCommand((WSDeviceMonitorCommand)wsPayload);
				return;
			}
			if (wsPayload is WSDeviceCommandData)
			{
				connectionSession.handleWSDeviceCommandData((WSDeviceCommandData)wsPayload);
				return;
			}
		}
		
		/// <summary>
		/// Receives a push message after its prefix is stripped. Only browser-connect payloads act,
		/// and they open a new session. Failures that map to a Java exception are logged and
		/// swallowed.
		/// </summary>
		protected internal virtual void handleMessage(string msg)
		{
			try
			{
				WSPayload wsPayload = (WSPayload)JsonTools.get().StrToObj(msg, ikvm.@internal.ClassLiteral<WSPayload>.Value);
				if (wsPayload is WSDevicePayloadBrowserConnect)
				{
					handleWSDevicePayloadBrowserConnect((WSDevicePayloadBrowserConnect)wsPayload, false);
				}
			}
			catch (global::System.Exception ex)
			{
				// Converts the caught exception to java.lang.Exception; a null result means it has
				// no Java mapping, so the original is rethrown with its stack intact.
				java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (((object)ex2) == null)
				{
					throw;
				}
				java.lang.Exception thr = ex2;
				log.error("", thr);
			}
		}
		
		/// <summary>
		/// Expects JSON with a sessionData map holding sessionEndTime (a Long in milliseconds),
		/// sessionID and responseAddress, plus a top-level browserSessionID. If sessionData is
		/// missing, the resulting exception is logged.
		/// </summary>
		protected internal virtual void handleGroupMonitor(string msg)
		{
			try
			{
				HashMap message = (HashMap)JsonTools.get().StrToObj(msg, ikvm.@internal.ClassLiteral<HashMap>.Value);
				HashMap sessionData = (HashMap)message.get("sessionData");
				java.lang.Long sessionEndTime = (java.lang.Long)sessionData.get("sessionEndTime");
				string sessionID = (string)sessionData.get("sessionID");
				long now = new Date().getTime();
				// A null end time counts as still open. For example, an end time of 1000 with now
				// at 1500 only logs the end and sends nothing.
				if (sessionEndTime != null && now > sessionEndTime.longValue())
				{
					log.debug("session " + sessionID + " ended at: " + sessionEndTime);
				}
				else
				{
					// The default getGroupMonitorData returns null, so unless a subclass overrides
					// it the reply carries null info.
					HashMap groupMonitorData = getGroupMonitorData(sessionData);
					string responseAddress = (string)sessionData.get("responseAddress");
					HashMap response = new HashMap();
					response.put("sessionID", sessionID);
					response.put("browserSessionID", message.get("browserSessionID"));
					response.put("deviceID", managerBase.configManagerCommon.getID());
					response.put("deviceGroupMonitorInfo", groupMonitorData);
					string responseJson = JsonTools.get().ObjToString(response);
					// The reply goes over REST to the address supplied in the request, not over a
					// WebSocket.
					managerBase.restClientBase.SendStringToServer(responseJson, responseAddress);
				}
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (((object)ex2) == null)
				{
					throw;
				}
				java.lang.Exception thr = ex2;
				log.error("", thr);
			}
		}
		
		/// <summary>
		/// Sends a full SYSTEMDATA monitor to every connected non-remote session. The try sits
		/// inside the loop, so one failing session does not stop the rest.
		/// </summary>
		private void handleRemoteSettingsDone()
		{
			Iterator iterator = this.sessions.entrySet().iterator();
			while (iterator.hasNext())
			{
				java.util.Map.Entry entry = (java.util.Map.Entry)iterator.next();
				try
				{
					WSConnectionSession wSConnectionSession = (WSConnectionSession)entry.getValue();
					if (!wSConnectionSession.isRemoteSession && wSConnectionSession.isConnected())
					{
						wSConnectionSession.sendFullMonitor("SYSTEMDATA");
					}
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (((object)ex2) == null)
					{
						throw;
					}
					java.lang.Exception thr = ex2;
					log.error("", thr);
				}
			}
		}
		
		/// <summary>
		/// Returns null when nothing is stored (the default is "") or when the stored JSON fails to
		/// parse; the parse error is logged.
		/// </summary>
		private WSDevicePayloadBrowserConnect getPersistentWSDevicePayloadBrowserConnect()
		{
			WSDevicePayloadBrowserConnect result;
			try
			{
				string json = this.managerBase.configManagerCommon.getString("wsdevicepayloadbrowserconnect", "");
				if (StringUtils.isEmpty(json))
				{
					log.debug("no wsdevicepayloadbrowserconnect found");
					result = null;
				}
				else
				{
					log.debug("found : " + json);
					result = (WSDevicePayloadBrowserConnect)JsonTools.get().StrToObj(json, ikvm.@internal.ClassLiteral<WSDevicePayloadBrowserConnect>.Value);
				}
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (((object)ex2) == null)
				{
					throw;
				}
				java.lang.Exception thr = ex2;
				log.error("", thr);
				result = null;
			}
			return result;
		}
		
		/// <exception cref="URISyntaxException"/>
		private void handleWSDevicePayloadBrowserConnect(WSDevicePayloadBrowserConnect wsDevicePayloadBrowserConnect, bool isFromPersist)
		{
			// With wsBase B, browser ID 7 and device ID D, the URL becomes
			// B/ws/device/connect_to_browser/?browserid=7&deviceid=D, and the auth token is
			// appended next.
			string wsBase = managerBase.configManagerCommon.getWsBase(wsDevicePayloadBrowserConnect.getWsHostAddress());
			string url = string.Concat(new object[]
				{
					wsBase,
					"/ws/device/connect_to_browser/?browserid=",
					wsDevicePayloadBrowserConnect.getBrowserWSID(),
					"&deviceid=",
					managerBase.configManagerCommon.getID()
				});
			string authToken = managerBase.getAuthToken();
			if (managerBase.getOEMBoolean("auth_v2", false))
			{
				// With the OEM auth_v2 flag on, the literal "v2" is sent in place of the real
				// token.
				authToken = "v2";
			}
			url = url + "&authtoken=" + authToken;
			// The new session is started before it goes into the map. put returns any session
			// already under that browser session ID, which is then stopped with code 2010 and
			// reason server_reconnect, leaving one session per browser.
			WSConnectionSession wSConnectionSession = createWSConnectionSession(url, wsDevicePayloadBrowserConnect, this);
			wSConnectionSession.start();
			WSConnectionSession previousSession = (WSConnectionSession)this.sessions.put(wSConnectionSession.browserSessionID, wSConnectionSession);
			if (previousSession != null)
			{
				previousSession.stop(2010, "server_reconnect");
			}
		}
		
		public virtual HashMap getGroupMonitorData(HashMap sessionData)
		{
			return null;
		}
		
		/// <summary>
		/// Factory hook that lets a subclass supply its own WSConnectionSession type; the default
		/// binds the session to this handler.
		/// </summary>
		public virtual WSConnectionSession createWSConnectionSession(string url, WSDevicePayloadBrowserConnect wsDevicePayloadBrowserConnect, WSConnectionsHandler wsConnectionsHandler)
		{
			return new WSConnectionSession(url, wsDevicePayloadBrowserConnect, this);
		}
		
		private void handlePureTextMessage(WSConnectionSession connectionSession, string message)
		{
			// Strips a five-character "text|" header. For example, "text|remote_op|click" becomes
			// "remote_op|click", then "click" goes to the remote view manager. "text|push:abc"
			// reaches handlePush as "push:abc" with its prefix kept, and any other text is
			// dropped.
			message = message.Substring("text|".Length);
			if (message.StartsWith("remote_op"))
			{
				message = message.Substring("remote_op|".Length);
				handleRemoteOP(message, connectionSession);
			}
			else
			{
				if (message.StartsWith("push:"))
				{
					handlePush(message);
				}
			}
		}
		
		/// <exception cref="Exception"/>
		public virtual void handleWSDevicePayloadIsRemoteAllowedResponse(WSConnectionSession connectionSession)
		{
			// The answer is sent back on the same session. The default isRemoteViewAllowed always
			// answers true.
			bool allowed = isRemoteViewAllowed(connectionSession.getBrowserSessionID());
			WSDevicePayloadIsRemoteAllowedResponse wSDevicePayloadIsRemoteAllowedResponse = new WSDevicePayloadIsRemoteAllowedResponse();
			wSDevicePayloadIsRemoteAllowedResponse.setAllowed(java.lang.Boolean.valueOf(allowed));
			connectionSession.send(wSDevicePayloadIsRemoteAllowedResponse);
		}
		
		/// <exception cref="Exception"/>
		protected internal virtual void handleWSDevicePayloadStartRemoteView(WSDevicePayloadStartRemoteView wsDevicePayloadStartRemoteView)
		{
			RemoteViewManager remoteViewManager = managerBase.getRemoteViewManager();
			// Any running stream is stopped first, so a new start request replaces the old stream.
			remoteViewManager.stop();
			remoteViewManager.startStream(wsDevicePayloadStartRemoteView.getJanusHost(), wsDevicePayloadStartRemoteView.getSession(), java.lang.Integer.valueOf(wsDevicePayloadStartRemoteView.getPort()));
		}
		
		protected internal virtual void handleWSDevicePayloadStopRemoteView(WSDevicePayloadStopRemoteView wsDevicePayloadStopRemoteView)
		{
			RemoteViewManager remoteViewManager = managerBase.getRemoteViewManager();
			remoteViewManager.stop();
		}
		
		private void handleRemoteOP(string message, WSConnectionSession connectionSession)
		{
			RemoteViewManager remoteViewManager = managerBase.getRemoteViewManager();
			// The session is passed along so the remote view manager can reply on it.
			remoteViewManager.handleWSMsg(message, connectionSession);
		}
		
		/// <summary>
		/// The message arrives with its "push:" prefix still attached.
		/// </summary>
		public virtual void handlePush(string message)
		{
		}
		
		public virtual bool isRemoteViewAllowed(string browserSessionID)
		{
			return true;
		}
		
		static WSConnectionsHandler()
		{
			// One logger is shared by every instance and by both nested observers.
			log = org.slf4j.LoggerFactory.getLogger(ikvm.@internal.ClassLiteral<WSConnectionsHandler>.Value);
		}
		
		public WSConnectionsHandler()
		{
			// The map and the observer exist from construction, but nothing is wired to the
			// manager until init.
			this.sessions = new ConcurrentHashMap();
			this.onMessage = new MessageObserver(this);
		}
		
		public virtual void init(ManagerBase managerBase)
		{
			this.managerBase = managerBase;
			managerBase.onGCMMessageObservable.addObserver(this.onMessage);
			managerBase.onRemoteSettingsDone.addObserver(new RemoteSettingsDoneObserver(this));
		}
		
		private void checkPersistentWSDevicePayloadBrowserConnect()
		{
			try
			{
				// Replays the stored browser-connect payload with the persisted flag set, so the
				// device reconnects to the last saved browser. Any failure is logged.
				WSDevicePayloadBrowserConnect persistentWSDevicePayloadBrowserConnect = this.getPersistentWSDevicePayloadBrowserConnect();
				handleWSDevicePayloadBrowserConnect(persistentWSDevicePayloadBrowserConnect, true);
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (((object)ex2) == null)
				{
					throw;
				}
				java.lang.Exception thr = ex2;
				log.error("", thr);
			}
		}
		
		/// <summary>
		/// Stores the payload as JSON under the same key that
		/// getPersistentWSDevicePayloadBrowserConnect reads. Only IOException is caught here.
		/// </summary>
		private void persistWSDevicePayloadBrowserConnect(WSDevicePayloadBrowserConnect wsDevicePayloadBrowserConnect)
		{
			try
			{
				string json = JsonTools.get().ObjToString(wsDevicePayloadBrowserConnect);
				this.managerBase.configManagerCommon.putString("wsdevicepayloadbrowserconnect", json);
			}
			catch (java.io.IOException thr)
			{
				java.io.IOException ex = global::IKVM.Runtime.ByteCodeHelper.MapException<java.io.IOException>(thr, global::IKVM.Runtime.ByteCodeHelper.MapFlags.NoRemapping);
				log.error("", ex);
			}
		}
		
		private void removePersistentWSDevicePayloadBrowserConnect(WSDevicePayloadBrowserConnect wsDevicePayloadBrowserConnect)
		{
			try
			{
				// Clears the stored payload only when this payload's props contain "persist" and
				// the stored browser WSID matches this one ignoring case. For example, a stored
				// "AbC" given "abc" is removed.
				if (wsDevicePayloadBrowserConnect.getProps() != null && wsDevicePayloadBrowserConnect.getProps().containsKey("persist"))
				{
					string browserWSID = wsDevicePayloadBrowserConnect.getBrowserWSID();
					WSDevicePayloadBrowserConnect persistentWSDevicePayloadBrowserConnect = this.getPersistentWSDevicePayloadBrowserConnect();
					if (persistentWSDevicePayloadBrowserConnect != null)
					{
						string persistedBrowserWSID = persistentWSDevicePayloadBrowserConnect.getBrowserWSID();
						if (StringUtils.equalsIgnoreCase(persistedBrowserWSID, browserWSID))
						{
							this.managerBase.configManagerCommon.remove("wsdevicepayloadbrowserconnect");
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (((object)ex2) == null)
				{
					throw;
				}
				java.lang.Exception thr = ex2;
				log.error("", thr);
			}
		}
		
		/// <summary>
		/// Dispatches manager push messages by prefix. StringUtils.replace removes every occurrence
		/// of the prefix text, not only the leading one.
		/// </summary>
		internal class MessageObserver : Observer
		{
			internal readonly WSConnectionsHandler handler;
			
			internal MessageObserver(WSConnectionsHandler handler)
			{
				this.handler = handler;
			}
			
			public virtual void update(Observable observable, object data)
			{
				// Messages with neither prefix are ignored.
				string message = (string)data;
				if (message.StartsWith("wsdevicepayload:"))
				{
					message = StringUtils.replace(message, "wsdevicepayload:", "");
					handler.handleMessage(message);
				}
				else
				{
					if (message.StartsWith("groupmonitor:"))
					{
						message = StringUtils.replace(message, "groupmonitor:", "");
						handler.handleGroupMonitor(message);
					}
				}
			}
		}
		
		/// <summary>
		/// Catches and logs failures from the settings refresh so they do not propagate to the
		/// notifying observable.
		/// </summary>
		internal class RemoteSettingsDoneObserver : Observer
		{
			internal readonly WSConnectionsHandler handler;
			
			internal RemoteSettingsDoneObserver(WSConnectionsHandler handler)
			{
				this.handler = handler;
			}
			
			public virtual void update(Observable observable, object o)
			{
				try
				{
					handler.handleRemoteSettingsDone();
				}
				catch (global::System.Exception ex)
				{
					java.lang.Exception ex2 = global::IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (((object)ex2) == null)
					{
						throw;
					}
					java.lang.Exception thr = ex2;
					WSConnectionsHandler.log.error("", thr);
				}
			}
		}
	}
}
