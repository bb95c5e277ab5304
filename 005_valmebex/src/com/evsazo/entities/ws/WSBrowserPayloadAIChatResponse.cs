/*
 * A payload of three strings: session ID, message and status. They are set together by the
 * three-argument constructor or separately through the setters after the empty constructor.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadAIChatResponse : WSBrowserPayload
	{
		private string sessionID;

		private string message;

		/// <summary>
		/// Status is an unchecked string. Any value, including null, is accepted.
		/// </summary>
		private string status;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 140, 162, 105})]
		public WSBrowserPayloadAIChatResponse()
		{
		}

		/// <summary>
		/// Assigns the arguments in order without validation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 130, 105, 104, 104, 104})]
		public WSBrowserPayloadAIChatResponse(string sessionID, string message, string status)
		{
			this.sessionID = sessionID;
			this.message = message;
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
		public virtual string getMessage()
		{
			return this.message;
		}

		[LineNumberTable(new byte[] {159, 134, 98, 104})]
		public virtual void setMessage(string message)
		{
			this.message = message;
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
