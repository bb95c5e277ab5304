/*
 * Carries monitor readings in a public map from String keys to Object values.
 */
namespace com.evsazo.entities.ws {
    using System;

    public class WSDevicePayloadMonitorData : WSDevicePayload {
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public java.util.HashMap data;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 140, 98, 169, 12})]
        public WSDevicePayloadMonitorData() {
            // The map is created here, so data is not null right after construction and entries
            // can be added at once. Because the field is public, it can still be replaced or set
            // to null later.
            this.data = new java.util.HashMap();
        }
    }
}
