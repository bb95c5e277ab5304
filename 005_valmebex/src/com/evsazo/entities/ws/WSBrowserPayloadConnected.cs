/*
 * Holds only a device id, which is set by the sole constructor and can be changed with
 * setDeviceID. Because there is no no-argument constructor, code that creates it must supply a
 * device id, which may be null.
 */
namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadConnected : global::com.evsazo.entities.ws.WSBrowserPayload
	{
		[global::IKVM.Attributes.LineNumberTable(8)]
		public virtual string getDeviceID()
		{
			return this.deviceID;
		}

		[global::IKVM.Attributes.LineNumberTable(12)]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			142,
			104,
			106
		})]
		public WSBrowserPayloadConnected(string deviceID)
		{
			this.deviceID = deviceID;
		}

		internal string deviceID;
	}
}
