/*
 * A WSBrowserToDevicePayload with no added fields, so only its type and the inherited deviceID
 * carry meaning.
 */
using java.lang;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.evsazo.entities.ws
{
	public class WSBrowserPayloadStopRemoteView : WSBrowserToDevicePayload
	{
		[LineNumberTable(new byte[] { 159, 140, 66, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WSBrowserPayloadStopRemoteView()
		{
		}
	}
}
