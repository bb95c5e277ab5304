/*
 * A payload with no fields whose only information is its own type. The constructor sets nothing,
 * so every instance has the same content.
 */
namespace com.evsazo.entities.ws {
    public class WSDevicePayloadIsStartRemoteViewAllowed : WSDevicePayload {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 141, 162, 105})]
        public WSDevicePayloadIsStartRemoteViewAllowed() {
        }
    }
}
