/*
 * A payload that names one chat session by its session ID. The ID is set through the one-argument
 * constructor or through setSessionID.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadAIChatDelete : WSBrowserPayload
	{
		/// <summary>
		/// The only field. It stays null after the empty constructor until setSessionID is called.
		/// </summary>
		private string sessionID;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 140, 98, 105})]
		public WSBrowserPayloadAIChatDelete()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 139, 66, 105, 104})]
		public WSBrowserPayloadAIChatDelete(string sessionID)
		{
			this.sessionID = sessionID;
		}

		[LineNumberTable(17)]
		public virtual string getSessionID()
		{
			return this.sessionID;
		}

		[LineNumberTable(new byte[] {159, 137, 98, 104})]
		public virtual void setSessionID(string sessionID)
		{
			this.sessionID = sessionID;
		}
	}
}
