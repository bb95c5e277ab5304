/*
 * Pairs a device id with an error string on a WSBrowserPayload. Both values are filled together by
 * the two-argument constructor, or one at a time through the setters.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadDeviceError : WSBrowserPayload
	{
		private string deviceid;

		/// <summary>
		/// Unlike deviceid, which is private, this field is internal, so code in the same assembly
		/// can change the error text directly.
		/// </summary>
		internal string error;

		[LineNumberTable(7)]
		public virtual string getDeviceid()
		{
			return deviceid;
		}

		[LineNumberTable(new byte[] { 159, 140, 162, 104 })]
		public virtual void setDeviceid(string deviceid)
		{
			this.deviceid = deviceid;
		}

		[LineNumberTable(17)]
		public virtual string getError()
		{
			return error;
		}

		[LineNumberTable(new byte[] { 159, 137, 98, 104 })]
		public virtual void setError(string error)
		{
			this.error = error;
		}

		/// <summary>
		/// Chains to the empty constructor, then assigns both strings as given, without validation.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 136, 66, 105, 104, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadDeviceError(string deviceid, string error)
			: this()
		{
			this.deviceid = deviceid;
			this.error = error;
		}

		[LineNumberTable(new byte[] { 159, 135, 98, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadDeviceError()
		{
		}
	}
}
