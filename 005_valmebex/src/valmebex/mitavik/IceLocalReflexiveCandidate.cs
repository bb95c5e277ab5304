/*
 * An ICE candidate that records a local host candidate as its base and, when that base is set,
 * takes the base's dispatch application data and dispatch STUN message values as its own.
 */
namespace valmebex.mitavik
{
    internal class IceLocalReflexiveCandidate
    : IceCandidate
    {
        /// <summary>
        /// Stays null until setLocalHostBaseCandidate runs, and the getter returns it unchanged.
        /// </summary>
        private IceCandidate __base;

        [IKVM.Attributes.LineNumberTable(7)]
        internal virtual IceCandidate getLocalHostBaseCandidate()
        {
            return __base;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
 { 159, 140, 162, 118 })]
        public IceLocalReflexiveCandidate(object lockObject, string foundation, ProtocolType protocol, string address, int port, CandidateType type, string relatedAddress, int relatedPort)
        : base(lockObject, foundation, protocol, address, port, type, relatedAddress, relatedPort)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[]
 { 159, 139, 162, 104, 109, 111 })]
        internal virtual void setLocalHostBaseCandidate(IceCandidate value)
        {
            __base = value;
            // A null value throws here, after the field has already been assigned.
            setDispatchApplicationData(value.getDispatchApplicationData());
            setDispatchStunMessage(value.getDispatchStunMessage());
        }
    }
}
