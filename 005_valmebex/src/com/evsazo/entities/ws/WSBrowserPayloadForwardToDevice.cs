/*
 * Wraps another WSPayload together with the deviceID it belongs to. Both fields start null and are
 * filled only through the setters.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadForwardToDevice : WSBrowserPayload
	{
		internal string deviceID;

		/// <summary>
		/// Holds a reference to the nested payload. The setter stores the caller's object itself,
		/// so later changes to that object show through here.
		/// </summary>
		internal WSPayload wsPayload;

		[LineNumberTable(6)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadForwardToDevice()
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

		[LineNumberTable(20)]
		public virtual WSPayload getWsPayload()
		{
			return wsPayload;
		}

		[LineNumberTable(new byte[] { 159, 136, 66, 104 })]
		public virtual void setWsPayload(WSPayload wsPayload)
		{
			this.wsPayload = wsPayload;
		}
	}
}
