/*
 * Carries one deviceID on a WSBrowserPayload. The id can be supplied through the constructor or
 * the setter.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadNotConnected : WSBrowserPayload
	{
		/// <summary>
		/// Private, so it can be reached only through the accessors or the one-argument
		/// constructor.
		/// </summary>
		private string deviceID;

		[LineNumberTable(new byte[] { 159, 140, 98, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadNotConnected()
		{
		}

		/// <summary>
		/// Runs the parameterless constructor, then records the id.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 139, 66, 105, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadNotConnected(string deviceID)
			: this()
		{
			this.deviceID = deviceID;
		}

		[LineNumberTable(17)]
		public virtual string getDeviceID()
		{
			return deviceID;
		}

		[LineNumberTable(new byte[] { 159, 137, 98, 104 })]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}
	}
}
