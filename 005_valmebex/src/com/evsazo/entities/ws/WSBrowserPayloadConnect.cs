/*
 * Browser connect payload carrying a device id string and an untyped HashMap of properties, both
 * stored and returned by reference with no checks. Both are null after the no-argument
 * constructor. getProps returns the same map instance, so a caller's edits change this payload.
 */
namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadConnect : global::com.evsazo.entities.ws.WSBrowserPayload
	{
		[global::IKVM.Attributes.LineNumberTable(13)]
		public virtual global::java.util.HashMap getProps()
		{
			return this.props;
		}

		[global::IKVM.Attributes.LineNumberTable(17)]
		public virtual void setProps(global::java.util.HashMap props)
		{
			this.props = props;
		}

		[global::IKVM.Attributes.LineNumberTable(21)]
		public virtual void setDeviceID(string deviceID)
		{
			this.deviceID = deviceID;
		}

		[global::IKVM.Attributes.LineNumberTable(25)]
		public virtual string getDeviceID()
		{
			return this.deviceID;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(11)]
		public WSBrowserPayloadConnect()
		{
		}

		internal string deviceID;

		internal global::java.util.HashMap props;
	}
}
