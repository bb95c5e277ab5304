/*
 * A payload with no fields whose type alone is the message. Unlike the other
 * WSDevicePayload-prefixed classes here, it extends WSBrowserToDevicePayload.
 */
namespace com.evsazo.entities.ws {
    public class WSDevicePayloadStopMonitor : WSBrowserToDevicePayload {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 141, 162, 105})]
        public WSDevicePayloadStopMonitor() {
        }
    }
}
