/*
 * Holds one device id on a WSBrowserPayload. The id can come from the constructor or the setter,
 * and getDeviceid returns it unchanged, or null if it was never set.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadDeviceConnected : WSBrowserPayload
	{
		private string deviceid;

		[LineNumberTable(10)]
		public virtual string getDeviceid()
		{
			return deviceid;
		}

		[LineNumberTable(new byte[] { 159, 139, 130, 104 })]
		public virtual void setDeviceid(string deviceid)
		{
			this.deviceid = deviceid;
		}

		/// <summary>
		/// Chains to the empty constructor and then stores the id as given, with no check for null
		/// or empty values.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 138, 98, 137, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadDeviceConnected(string deviceid)
			: this()
		{
			this.deviceid = deviceid;
		}

		[LineNumberTable(new byte[] { 159, 137, 130, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadDeviceConnected()
		{
		}
	}
}
