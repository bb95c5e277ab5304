/*
 * Payload for creating an AI chat, holding a session ID, device ID, content and ttl. The
 * four-argument constructor fills all of them at once. The empty constructor leaves them null for
 * the setters to fill one at a time.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadAIChatCreate : WSBrowserPayload
	{
		private string sessionID;

		private string deviceID;

		private string content;

		/// <summary>
		/// A boxed Integer, so it can be null when no ttl is given. Code that unboxes it must
		/// handle that case first.
		/// </summary>
		private Integer ttl;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 66, 105})]
		public WSBrowserPayloadAIChatCreate()
		{
		}

		/// <summary>
		/// Stores the four arguments as given, in order, with no null checks. Any of them can still
		/// be null after construction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 162, 105, 104, 104, 104, 105})]
		public WSBrowserPayloadAIChatCreate(string sessionID, string deviceID, string content, Integer ttl)
		{
			this.sessionID = sessionID;
			this.deviceID = deviceID;
			this.content = content;
			this.ttl = ttl;
		}

		[LineNumberTable(23)]
		public virtual string getSessionID()
		{
			return this.sessionID;
		}

		[LineNumberTable(new byte[] {159, 136, 162, 104})]
		public virtual void setSessionID(string sessionID)
		{
			this.sessionID = sessionID;
		}

		[LineNumberTable(31)]
		public virtual string getDeviceID()
		{
			return this.deviceID;
		}

		[LineNumberTable(new byte[] {159, 134, 162, 104})]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}

		[LineNumberTable(39)]
		public virtual string getContent()
		{
			return this.content;
		}

		[LineNumberTable(new byte[] {159, 132, 162, 104})]
		public virtual void setContent(string content)
		{
			this.content = content;
		}

		[LineNumberTable(47)]
		public virtual Integer getTtl()
		{
			return this.ttl;
		}

		[LineNumberTable(new byte[] {159, 130, 162, 104})]
		public virtual void setTtl(Integer ttl)
		{
			this.ttl = ttl;
		}
	}
}
