/*
 * Carries a single deviceID on a WSBrowserPayload.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadDisconnect : WSBrowserPayload
	{
		/// <summary>
		/// No constructor accepts this value, so it stays null until setDeviceID is called or
		/// internal code assigns it.
		/// </summary>
		internal string deviceID;

		[LineNumberTable(new byte[] { 159, 140, 130, 104 })]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}

		[LineNumberTable(14)]
		public virtual string getDeviceID()
		{
			return deviceID;
		}

		[LineNumberTable(new byte[] { 159, 138, 98, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadDisconnect()
		{
		}
	}
}
