namespace valmebex.mitavik
{
    /// <summary>
    /// An ICE candidate as a connection hands it to its user and takes it from the remote side: the SDP
    /// candidate attribute and the index of the media section it belongs to.
    /// </summary>
    public class Candidate : java.lang.Object
    {
        private valmebex.mitavik.sdp.ice.CandidateAttribute _sdpCandidateAttribute;
        private int _sdpMediaIndex;
        private ProtocolType _turnTransportProtocol;
        private bool _dispatched;

        public virtual valmebex.mitavik.sdp.ice.CandidateAttribute getSdpCandidateAttribute()
        {
            return _sdpCandidateAttribute;
        }

        public virtual void setSdpCandidateAttribute(valmebex.mitavik.sdp.ice.CandidateAttribute value)
        {
            _sdpCandidateAttribute = value;
        }

        public virtual int getSdpMediaIndex()
        {
            return _sdpMediaIndex;
        }

        public virtual void setSdpMediaIndex(int value)
        {
            _sdpMediaIndex = value;
        }

        public virtual ProtocolType getTurnTransportProtocol()
        {
            return _turnTransportProtocol;
        }

        public virtual void setTurnTransportProtocol(ProtocolType value)
        {
            _turnTransportProtocol = value;
        }

        /// <summary>
        /// Whether the candidate was already handed to the local-candidate listeners.
        /// </summary>
        public virtual bool getDispatched()
        {
            return _dispatched;
        }

        public virtual void setDispatched(bool value)
        {
            _dispatched = value;
        }

        public override string ToString()
        {
            return _sdpCandidateAttribute == null ? "" : _sdpCandidateAttribute.ToString();
        }
    }
}
