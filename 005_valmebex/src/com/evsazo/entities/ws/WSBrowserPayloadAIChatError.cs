/*
 * A payload that reports a chat error with three strings: session ID, error and details. They are
 * filled by the three-argument constructor or through setters after the empty constructor.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadAIChatError : WSBrowserPayload
	{
		private string sessionID;

		/// <summary>
		/// Error and details are separate strings. Either one can be set without the other, and
		/// both may be null.
		/// </summary>
		private string error;

		private string details;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 140, 162, 105})]
		public WSBrowserPayloadAIChatError()
		{
		}

		/// <summary>
		/// Assigns the three arguments in order with no checks, so any of them can be null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 130, 105, 104, 104, 104})]
		public WSBrowserPayloadAIChatError(string sessionID, string error, string details)
		{
			this.sessionID = sessionID;
			this.error = error;
			this.details = details;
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
		public virtual string getError()
		{
			return this.error;
		}

		[LineNumberTable(new byte[] {159, 134, 98, 104})]
		public virtual void setError(string error)
		{
			this.error = error;
		}

		[LineNumberTable(37)]
		public virtual string getDetails()
		{
			return this.details;
		}

		[LineNumberTable(new byte[] {159, 132, 98, 104})]
		public virtual void setDetails(string details)
		{
			this.details = details;
		}
	}
}
