/*
 * Adds a streamSessionId to WSBrowserToDevicePayload, so it also inherits the deviceID field and
 * its accessors. The session id starts null and can only be set through setStreamSessionId.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadRemoteViewBrowserReady : WSBrowserToDevicePayload
	{
		internal string streamSessionId;

		[LineNumberTable(10)]
		public virtual string getStreamSessionId()
		{
			return streamSessionId;
		}

		[LineNumberTable(new byte[] { 159, 139, 130, 104 })]
		public virtual void setStreamSessionId(string streamSessionId)
		{
			this.streamSessionId = streamSessionId;
		}

		[LineNumberTable(new byte[] { 159, 138, 98, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadRemoteViewBrowserReady()
		{
		}
	}
}
