/*
 * Holds two dynamic address reconfiguration flags. One says whether this endpoint supports it and
 * is fixed at construction; the other says whether the current association uses it and is set
 * later through its setter. The object is plain state, with no checks and no link between the two
 * flags.
 */
namespace valmebex.mitavik {
    internal class SctpDynamicAddressReconfigurationSupportParameters : java.lang.Object {
        private bool _dynamicAddressReconfigurationSupportedByThisEndpoint;
        /// <summary>
        /// Starts false, because the constructor never sets it; only
        /// setDynamicAddressReconfigurationUsedInThisAssociation changes it.
        /// </summary>
        private bool _dynamicAddressReconfigurationUsedInThisAssociation;

        /** GETTER AND SETTER **/
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 137, 97, 67, 104})]
        internal virtual void setDynamicAddressReconfigurationSupportedByThisEndpoint(bool value) {
            _dynamicAddressReconfigurationSupportedByThisEndpoint = value;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)8)]
        public virtual bool getDynamicAddressReconfigurationSupportedByThisEndpoint() {
            return _dynamicAddressReconfigurationSupportedByThisEndpoint;
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)12)]
        public virtual bool getDynamicAddressReconfigurationUsedInThisAssociation() {
            return _dynamicAddressReconfigurationUsedInThisAssociation;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 138, 65, 67, 105, 106})]
        public SctpDynamicAddressReconfigurationSupportParameters(bool dynamicAddressReconfigurationSupportedByThisEndpoint) {
            // Goes through the virtual setter, so a subclass that overrides it sees the value
            // during construction.
            setDynamicAddressReconfigurationSupportedByThisEndpoint(dynamicAddressReconfigurationSupportedByThisEndpoint);
            return;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 136, 97, 67, 104})]
        public virtual void setDynamicAddressReconfigurationUsedInThisAssociation(bool value) {
            _dynamicAddressReconfigurationUsedInThisAssociation = value;
        }
    }
}
