/*
 * A payload with a device ID and a status string. Its three constructors let callers supply
 * neither value, the device ID only, or both.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities.ws;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadRemoteStatus : WSBrowserPayload
	{
		/// <summary>
		/// The accessors use the lowercase name deviceid, unlike the deviceID spelling in other
		/// payload classes.
		/// </summary>
		private string deviceid;

		internal string status;

		[LineNumberTable(11)]
		public virtual string getDeviceid()
		{
			return this.deviceid;
		}

		[LineNumberTable(new byte[] {159, 139, 162, 104})]
		public virtual void setDeviceid(string deviceid)
		{
			this.deviceid = deviceid;
		}

		[LineNumberTable(19)]
		public virtual string getStatus()
		{
			return this.status;
		}

		[LineNumberTable(new byte[] {159, 137, 162, 104})]
		public virtual void setStatus(string status)
		{
			this.status = status;
		}

		/// <summary>
		/// Sets only the device ID and leaves status null until setStatus is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 136, 130, 137, 104})]
		public WSBrowserPayloadRemoteStatus(string deviceid)
		{
			this.deviceid = deviceid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 135, 162, 105, 104, 104})]
		public WSBrowserPayloadRemoteStatus(string deviceid, string status)
		{
			this.deviceid = deviceid;
			this.status = status;
		}

		/// <summary>
		/// Leaves both fields null. They must be filled in through the setters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 133, 66, 105})]
		public WSBrowserPayloadRemoteStatus()
		{
		}
	}
}
