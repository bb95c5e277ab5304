/*
 * Holds the result of a command as a payload whose only content is a map from String keys to
 * Object values, as its signature says. The constructor does not create the map, so getData
 * returns null until setData stores one. After that, getData returns that same map rather than a
 * copy.
 */
namespace com.evsazo.entities.ws {
    using System;

    public class WSDevicePayloadCommandResult : WSDevicePayload {
        [IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal java.util.HashMap data;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 139, 66, 105})]
        public WSDevicePayloadCommandResult() {
        }

        [IKVM.Attributes.LineNumberTableAttribute(16)]
        [IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        public virtual java.util.HashMap getData() {
            return this.data;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 137, 66, 104})]
        [IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setData(java.util.HashMap data) {
            this.data = data;
        }
    }
}
