using com.evsazo.agent.commons.ws;
using com.evsazo.entities.usctv;
using java.lang;
using org.slf4j;

namespace com.evsazo.agent.commons.services
{
	/// <summary>
	/// Remote view of the device screen: a browser session asks for a stream (to a Janus host and
	/// session) and sends touch/remote operations back. The platform subclass runs the streamer
	/// and applies the input.
	/// </summary>
	public abstract class RemoteViewManager : Object
	{
		internal static Logger log = LoggerFactory.getLogger(typeof(RemoteViewManager));

		protected internal bool streaming;

		/// <summary>
		/// Called before a stream starts (wake the screen, prepare the capture).
		/// </summary>
		protected internal abstract void onPreStream();

		/// <summary>
		/// Wakes the screen when it is idle, so the stream shows something.
		/// </summary>
		protected internal abstract void wakeIfIdle();

		/// <summary>
		/// Applies a touch at x/y given in the sender's screen size.
		/// </summary>
		protected internal abstract void handleTouch(int action, int x, int y, int senderWidth, int senderHeight, string more);

		/// <summary>
		/// Starts streaming to the session described by the command.
		/// </summary>
		protected internal abstract void startStream(UsctvCommandStartSession usctvCommandStartSession, string session, Integer port);

		/// <summary>
		/// Whether remote input is applied (interactive session) or the stream is view-only.
		/// </summary>
		protected internal abstract bool isInteractive();

		/// <summary>
		/// Starts a stream to host:port in the given session.
		/// </summary>
		public virtual void startStream(string host, string session, Integer port)
		{
			UsctvCommandStartSession usctvCommandStartSession = new UsctvCommandStartSession();
			usctvCommandStartSession.setJanusHost(host);
			usctvCommandStartSession.setPort(port);
			usctvCommandStartSession.setSession(session);
			onPreStream();
			wakeIfIdle();
			streaming = true;
			startStream(usctvCommandStartSession, session, port);
		}

		/// <summary>
		/// A remote operation from the browser: "action|x|y|width|height[|more]" is a touch,
		/// applied only when the session is interactive.
		/// </summary>
		public virtual void handleWSMsg(string message, WSConnectionSession connectionSession)
		{
			if (!isInteractive() || message == null)
			{
				return;
			}
			string[] parts = message.Split('|');
			if (parts.Length < 5)
			{
				log.debug("remote op not handled: " + message);
				return;
			}
			handleTouch(Integer.parseInt(parts[0]), Integer.parseInt(parts[1]), Integer.parseInt(parts[2]), Integer.parseInt(parts[3]), Integer.parseInt(parts[4]), parts.Length > 5 ? parts[5] : null);
		}

		public virtual void stop()
		{
			streaming = false;
		}
	}
}
