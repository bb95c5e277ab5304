/*
 * A payload of three strings: session ID, cache ID and status. They are set either all at once by
 * the three-argument constructor or one at a time through the setters after the empty constructor.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadAIChatCreated : WSBrowserPayload
	{
		private string sessionID;

		private string cacheID;

		/// <summary>
		/// Status is free text. No set of allowed values is checked here.
		/// </summary>
		private string status;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 140, 162, 105})]
		public WSBrowserPayloadAIChatCreated()
		{
		}

		/// <summary>
		/// Assigns the arguments in order with no checks, so null values are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 130, 105, 104, 104, 104})]
		public WSBrowserPayloadAIChatCreated(string sessionID, string cacheID, string status)
		{
			this.sessionID = sessionID;
			this.cacheID = cacheID;
			this.status = status;
		}

		[LineNumberTable(21)]
		public virtual string getSessionID()
		{
			return this.sessionID;
		}

		[LineNumberTable(new byte[] {159, 136, 98, 104})]
		public virtual void setSessionID(string sessionID)
		{
			this.sessionID = sessionID;
		}

		[LineNumberTable(29)]
		public virtual string getCacheID()
		{
			return this.cacheID;
		}

		[LineNumberTable(new byte[] {159, 134, 98, 104})]
		public virtual void setCacheID(string cacheID)
		{
			this.cacheID = cacheID;
		}

		[LineNumberTable(37)]
		public virtual string getStatus()
		{
			return this.status;
		}

		[LineNumberTable(new byte[] {159, 132, 98, 104})]
		public virtual void setStatus(string status)
		{
			this.status = status;
		}
	}
}
