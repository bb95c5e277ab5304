using com.evsazo.agent.commons.commands;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.commands;
using com.evsazo.entities.ws;
using com.neovisionaries.ws.client;
using java.lang;
using java.util;
using org.slf4j;

namespace com.evsazo.agent.commons.ws
{
	/// <summary>
	/// One browser session relayed by the server: a websocket from this device to the server's
	/// connect_to_browser endpoint. Text from the browser goes to the handler; the device sends
	/// payloads (monitor data, command results, answers) back as JSON.
	/// </summary>
	public class WSConnectionSession : Object
	{
		internal static Logger log = LoggerFactory.getLogger(typeof(WSConnectionSession));

		public string browserSessionID;

		/// <summary>
		/// True once the browser asked for remote view in this session.
		/// </summary>
		public bool isRemoteSession;

		protected internal string url;

		protected internal WSDevicePayloadBrowserConnect wsDevicePayloadBrowserConnect;

		protected internal WSConnectionsHandler wsConnectionsHandler;

		protected internal WebSocket ws;

		protected internal bool monitoring;

		protected internal KillSwitchMonitor killSwitchMonitor;

		public WSConnectionSession(string url, WSDevicePayloadBrowserConnect wsDevicePayloadBrowserConnect, WSConnectionsHandler wsConnectionsHandler)
		{
			this.url = url;
			this.wsDevicePayloadBrowserConnect = wsDevicePayloadBrowserConnect;
			this.wsConnectionsHandler = wsConnectionsHandler;
			browserSessionID = wsDevicePayloadBrowserConnect == null ? null : wsDevicePayloadBrowserConnect.getBrowserWSID();
		}

		public virtual string getBrowserSessionID()
		{
			return browserSessionID;
		}

		public virtual bool isConnected()
		{
			return ws != null && ws.isOpen();
		}

		/// <summary>
		/// Opens the socket; messages go to the handler's handleWSTextMsg, a close to onDisconnect.
		/// </summary>
		public virtual void start()
		{
			ws = new WebSocketFactory().createSocket(url);
			ws.addListener(new SessionListener(this));
			ws.connect();
			if (wsConnectionsHandler != null && wsConnectionsHandler.managerBase != null)
			{
				// Where the OEM sets is_kill_switch, the server is pinged and the socket dropped when it
				// stops answering.
				killSwitchMonitor = new KillSwitchMonitor(wsConnectionsHandler.managerBase, ws);
				killSwitchMonitor.onConnect();
			}
		}

		/// <summary>
		/// Closes the session with a close code and reason (the reason is logged).
		/// </summary>
		public virtual void stop(int code, string reason)
		{
			log.debug("stopping session " + browserSessionID + " code: " + code + " reason: " + reason);
			monitoring = false;
			WebSocket socket = ws;
			if (socket != null)
			{
				socket.disconnect();
			}
		}

		/// <summary>
		/// Sends a payload as JSON (a string is sent as it is).
		/// </summary>
		public virtual void send(object payload)
		{
			string message = payload as string ?? JsonTools.get().ObjToString(payload);
			WebSocket socket = ws;
			if (socket == null || !socket.isOpen())
			{
				log.debug("session " + browserSessionID + " not connected, dropping: " + message);
				return;
			}
			socket.sendText(message);
		}

		/// <summary>
		/// Sends the full monitor data of the given type ("SYSTEMDATA", ...).
		/// </summary>
		public virtual void sendFullMonitor(string sendFullType)
		{
			WSDevicePayloadMonitorData data = wsConnectionsHandler.getWSDevicePayloadMonitorData(this, true, sendFullType);
			if (data != null)
			{
				send(data);
			}
		}

		public virtual void handleWSDevicePayloadStartMonitor(HashMap props)
		{
			monitoring = true;
			sendFullMonitor("SYSTEMDATA");
		}

		public virtual void handleWSDevicePayloadStopMonitor(WSDevicePayloadStopMonitor wsDevicePayloadStopMonitor)
		{
			monitoring = false;
		}

		public virtual void handleWSDeviceMonitorCommand(WSDeviceMonitorCommand wsDeviceMonitorCommand)
		{
			wsConnectionsHandler.startSession(this, wsDeviceMonitorCommand);
		}

		/// <summary>
		/// A command sent by the browser runs at once; its status is not posted over REST (the
		/// device command id is "ws").
		/// </summary>
		public virtual void handleWSDeviceCommandData(WSDeviceCommandData wsDeviceCommandData)
		{
			Command command = new Command();
			command.setId(UUID.randomUUID().toString());
			command.setCommandData(wsDeviceCommandData.getCommandData());
			HashMap headers = wsDeviceCommandData.getProps() ?? new HashMap();
			headers.put("browserSessionID", browserSessionID);
			wsConnectionsHandler.managerBase.getCommandsManager().fireCommandNow("ws", command, headers);
		}

		internal sealed class SessionListener : WebSocketAdapter
		{
			private readonly WSConnectionSession session;

			internal SessionListener(WSConnectionSession session)
			{
				this.session = session;
			}

			public override void onTextMessage(WebSocket websocket, string text)
			{
				try
				{
					session.wsConnectionsHandler.handleWSTextMsg(session, text);
				}
				catch (System.Exception ex)
				{
					log.error("", ex);
				}
			}

			public override void onDisconnected(WebSocket websocket, WebSocketFrame serverCloseFrame, WebSocketFrame clientCloseFrame, bool closedByServer)
			{
				session.monitoring = false;
				session.wsConnectionsHandler.onDisconnect(session);
			}
		}
	}
}
