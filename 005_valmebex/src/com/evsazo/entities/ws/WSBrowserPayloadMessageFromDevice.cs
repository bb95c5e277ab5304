/*
 * Pairs a deviceID with a nested WSPayload. The nested payload is read and written through
 * getMessage and setMessage, even though the field itself is named wsPayload.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadMessageFromDevice : WSBrowserPayload
	{
		internal string deviceID;

		internal WSPayload wsPayload;

		[LineNumberTable(11)]
		public virtual string getDeviceID()
		{
			return deviceID;
		}

		[LineNumberTable(new byte[] { 159, 139, 162, 104 })]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}

		/// <summary>
		/// The accessor name does not match the field. getMessage and setMessage read and write
		/// wsPayload, the same field the constructor fills.
		/// </summary>
		[LineNumberTable(19)]
		public virtual WSPayload getMessage()
		{
			return wsPayload;
		}

		[LineNumberTable(new byte[] { 159, 137, 162, 104 })]
		public virtual void setMessage(WSPayload message)
		{
			wsPayload = message;
		}

		/// <summary>
		/// Calls the empty constructor, then stores the id and the nested payload reference as
		/// passed.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 136, 130, 137, 104, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadMessageFromDevice(string deviceID, WSPayload wsPayload)
			: this()
		{
			this.deviceID = deviceID;
			this.wsPayload = wsPayload;
		}

		[LineNumberTable(new byte[] { 159, 134, 66, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadMessageFromDevice()
		{
		}
	}
}
