/*
 * Holds the id of one device on a WSBrowserPayload. It mirrors the connected payload in shape, and
 * the id is set through the constructor or setDeviceid and read back unchanged.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadDeviceDisconnected : WSBrowserPayload
	{
		private string deviceid;

		/// <summary>
		/// Runs the parameterless constructor first, then stores the id. A null argument is stored
		/// as null.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 140, 98, 105, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadDeviceDisconnected(string deviceid)
			: this()
		{
			this.deviceid = deviceid;
		}

		[LineNumberTable(new byte[] { 159, 139, 66, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadDeviceDisconnected()
		{
		}

		[LineNumberTable(16)]
		public virtual string getDeviceid()
		{
			return deviceid;
		}

		[LineNumberTable(new byte[] { 159, 137, 66, 104 })]
		public virtual void setDeviceid(string deviceid)
		{
			this.deviceid = deviceid;
		}
	}
}
