/*
 * Base class for payloads addressed to one device, supplying the shared deviceID and its
 * accessors. The remote-view payloads and the device command and monitor payloads in this package
 * extend it.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserToDevicePayload : WSBrowserPayload
	{
		/// <summary>
		/// Internal, so subclasses and other code in the same assembly can read or set it directly.
		/// </summary>
		internal string deviceID;

		[LineNumberTable(6)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserToDevicePayload()
		{
		}

		[LineNumberTable(10)]
		public virtual string getDeviceID()
		{
			return deviceID;
		}

		[LineNumberTable(new byte[] { 159, 139, 130, 104 })]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}
	}
}
