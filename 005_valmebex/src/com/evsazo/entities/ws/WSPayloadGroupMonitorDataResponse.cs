/*
 * Holds a map of grouped monitor data as a WSPayload, so it is serialized with the "@class" type
 * property declared on that base.
 */
namespace com.evsazo.entities.ws {
    public class WSPayloadGroupMonitorDataResponse : WSPayload {
        /// <summary>
        /// Raw HashMap that the constructor leaves null. getData returns null until setData is
        /// called, and then returns the same instance that was stored.
        /// </summary>
        internal java.util.HashMap data;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 140, 98, 105})]
        public WSPayloadGroupMonitorDataResponse() {
        }

        [IKVM.Attributes.LineNumberTableAttribute(13)]
        public virtual java.util.HashMap getData() {
            return this.data;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {
                159, 138, 98, 104})]
        public virtual void setData(java.util.HashMap data) {
            this.data = data;
        }
    }
}
