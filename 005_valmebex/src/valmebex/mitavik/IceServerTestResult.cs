/*
 * Holds the candidates gathered by one IceServerTest run and derives filtered views of them. Each
 * type-specific getter filters the stored array by SDP candidate type. getServerAddresses builds
 * ServerAddress entries from those filtered lists. It prefers server reflexive candidates, then
 * host candidates paired with a supplied public IP, and finally host candidates whose addresses
 * are publicly routable.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// A result for an IceServerTest.
    /// </summary>
    public class IceServerTestResult
        : java.lang.Object
    {
        private Candidate[] _candidates;

        public IceServerTestResult(Candidate[] candidates)
            : base()
        {
            setCandidates(candidates);
        }

        public virtual Candidate[] getCandidates()
        {
            return _candidates;
        }

        /// <summary>
        /// Returns a new array, possibly empty, of the stored candidates whose SDP attribute
        /// candidate type equals candidateType, in the stored order.
        /// </summary>
        private Candidate[] getCandidates(string candidateType)
        {
            java.util.ArrayList candidates = new java.util.ArrayList();
            foreach (Candidate candidate in getCandidates())
            {
                if (valmebex.mitavik.Global.equals(candidate.getSdpCandidateAttribute().getCandidateType(), candidateType))
                {
                    candidates.add(candidate);
                }
            }

            return (Candidate[])candidates.toArray(new Candidate[0]);
        }
        public virtual ServerAddress[] getServerAddresses(int port, string publicIPAddress)
        {
            java.util.ArrayList serverAddresses = new java.util.ArrayList();
            Candidate[] reflexiveCandidates = getServerReflexiveCandidates();
            Candidate[] hostCandidates = getHostCandidates();
            if (valmebex.mitavik.ArrayExtensions.getLength(reflexiveCandidates) > 0)
            {
                foreach (Candidate reflexiveCandidate in reflexiveCandidates)
                {
                    valmebex.mitavik.sdp.ice.CandidateAttribute attribute = reflexiveCandidate.getSdpCandidateAttribute();
                    serverAddresses.add(new ServerAddress(attribute.getRelatedAddress(), port, attribute.getConnectionAddress()) );
                }
            }
            else
            {
                // Without reflexive candidates but with a non-empty public IP, each host
                // candidate's connection address is paired with that same publicIPAddress.
                if (!valmebex.StringExtensions.isNullOrEmpty(publicIPAddress))
                {
                    foreach (Candidate hostCandidate in hostCandidates)
                    {
                        valmebex.mitavik.sdp.ice.CandidateAttribute attribute1 = hostCandidate.getSdpCandidateAttribute();
                        serverAddresses.add(new ServerAddress(attribute1.getConnectionAddress(), port, publicIPAddress) );
                    }
                }
                else
                {
                    // With neither, only host addresses that are not private, reserved, link-local
                    // or loopback are kept, each passed as both the first and third argument; if
                    // all are filtered out, the result is empty.
                    foreach (Candidate hostCandidate1 in hostCandidates)
                    {
                        string connectionAddress = hostCandidate1.getSdpCandidateAttribute().getConnectionAddress();
                        bool isPrivate = valmebex.mitavik.TransportAddress.isPrivate(connectionAddress);
                        bool isReserved = valmebex.mitavik.TransportAddress.isReserved(connectionAddress);
                        bool isLinkLocal = valmebex.mitavik.TransportAddress.isLinkLocal(connectionAddress);
                        bool isLoopback = valmebex.mitavik.TransportAddress.isLoopback(connectionAddress);
                        if (!(isPrivate || isReserved || isLinkLocal || isLoopback))
                        {
                            serverAddresses.add(new ServerAddress(connectionAddress, port, connectionAddress) );
                        }
                    }
                }
            }

            return (ServerAddress[])serverAddresses.toArray(new ServerAddress[0]);
        }

        public virtual Candidate[] getServerReflexiveCandidates()
        {
            return getCandidates(valmebex.mitavik.sdp.ice.CandidateType.getServerReflexive());
        }

        public virtual Candidate[] getHostCandidates()
        {
            return getCandidates(valmebex.mitavik.sdp.ice.CandidateType.getHost());
        }

        private void setCandidates(Candidate[] value)
        {
            _candidates = value;
        }

        public virtual Candidate[] getPeerReflexiveCandidates()
        {
            return getCandidates(valmebex.mitavik.sdp.ice.CandidateType.getPeerReflexive());
        }

        public virtual Candidate[] getRelayedCandidates()
        {
            return getCandidates(valmebex.mitavik.sdp.ice.CandidateType.getRelayed());
        }

        /// <summary>
        /// Same as passing a null public IP, so entries can come only from reflexive candidates or
        /// publicly routable host addresses.
        /// </summary>
        public virtual ServerAddress[] getServerAddresses(int port)
        {
            return getServerAddresses(port, null);
        }
    }
}
