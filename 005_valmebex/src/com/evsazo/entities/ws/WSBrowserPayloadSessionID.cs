/*
 * Carries a browserSessionID and a wsAddress on a WSBrowserPayload. The class declares no
 * parameterless constructor, so every instance is created with a session id argument. That
 * argument may still be null.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadSessionID : WSBrowserPayload
	{
		internal string browserSessionID;

		/// <summary>
		/// Not set by the constructor. It stays null until setWsAddress is called.
		/// </summary>
		internal string wsAddress;

		[LineNumberTable(9)]
		public virtual string getWsAddress()
		{
			return wsAddress;
		}

		[LineNumberTable(new byte[] { 159, 139, 98, 104 })]
		public virtual void setWsAddress(string wsAddress)
		{
			this.wsAddress = wsAddress;
		}

		[LineNumberTable(17)]
		public virtual string getBrowserSessionID()
		{
			return browserSessionID;
		}

		[LineNumberTable(new byte[] { 159, 137, 98, 104 })]
		public virtual void setBrowserSessionID(string browserSessionID)
		{
			this.browserSessionID = browserSessionID;
		}

		/// <summary>
		/// Assigns the session id directly, with no chaining to another constructor of this class.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 136, 66, 105, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadSessionID(string _browserSessionID)
		{
			browserSessionID = _browserSessionID;
		}
	}
}
