/*
 * Holds statistics for one transport (byte counts, local and remote candidate lists, candidate
 * pairs, the active pair, local and remote certificates, and an optional nested RTCP transport)
 * and converts them to and from JSON. fromJson gives JsonSerializer a creator that builds an empty
 * instance, plus a deserializer that passes each key and raw JSON value to deserializeProperties,
 * which fills fields through the setters. toJson goes the other way through serializeProperties.
 * Both directions call the BaseStats override first, then handle the keys declared here.
 * getIsHost, getIsReflexive and getIsRelayed look up the active pair's candidate ids in the
 * candidate arrays and answer for either end.
 */
namespace valmebex.mitavik
{
    public class TransportStats : BaseStats
    {
        public virtual void setRtcpTransport(TransportStats value)
        {
            _rtcpTransport = value;
        }
        /// <summary>
        /// Another TransportStats for the RTCP path; it is read and written recursively through
        /// fromJson and toJson, so it can carry its own candidates and counts.
        /// </summary>
        private TransportStats _rtcpTransport;

        public TransportStats()
        {
        }

        /// <summary>
        /// Builds a new instance with TransportStatsCreator and feeds every JSON property to
        /// deserializeProperties through TransportStatsPropertyDeserializer; the result is cast
        /// back to TransportStats.
        /// </summary>
        public static TransportStats fromJson(string transportJson)
        {
            return (TransportStats)JsonSerializer.deserializeObject(transportJson, new TransportStatsCreator(), new TransportStatsPropertyDeserializer());
        }

        /// <summary>
        /// True when the local or the remote candidate of the active pair is a host candidate, and
        /// false when no active pair is set. A pair whose local candidate is host and whose remote
        /// is relayed makes both getIsHost and getIsRelayed true, since each predicate checks the
        /// two ends independently.
        /// </summary>
        public virtual bool getIsHost()
        {
            CandidatePairStats activeCandidatePair = getActiveCandidatePair();
            if (activeCandidatePair == null)
            {
                return false;
            }

            // Either lookup yields null for an id not in its array, and a null end then counts as
            // not matching.
            CandidateStats localCandidate = getLocalCandidate(activeCandidatePair.getLocalCandidateId());
            CandidateStats remoteCandidate = getRemoteCandidate(activeCandidatePair.getRemoteCandidateId());
            return (localCandidate != null && localCandidate.getIsHost()) || (remoteCandidate != null && remoteCandidate.getIsHost());
        }

        /// <summary>
        /// Same shape as getIsHost, asking each end whether it is reflexive.
        /// </summary>
        public virtual bool getIsReflexive()
        {
            CandidatePairStats activeCandidatePair = getActiveCandidatePair();
            if (activeCandidatePair == null)
            {
                return false;
            }

            CandidateStats localCandidate = getLocalCandidate(activeCandidatePair.getLocalCandidateId());
            CandidateStats remoteCandidate = getRemoteCandidate(activeCandidatePair.getRemoteCandidateId());
            return (localCandidate != null && localCandidate.getIsReflexive()) || (remoteCandidate != null && remoteCandidate.getIsReflexive());
        }

        /// <summary>
        /// Same shape as getIsHost, asking each end whether it is relayed.
        /// </summary>
        public virtual bool getIsRelayed()
        {
            CandidatePairStats activeCandidatePair = getActiveCandidatePair();
            if (activeCandidatePair == null)
            {
                return false;
            }

            CandidateStats localCandidate = getLocalCandidate(activeCandidatePair.getLocalCandidateId());
            CandidateStats remoteCandidate = getRemoteCandidate(activeCandidatePair.getRemoteCandidateId());
            return (localCandidate != null && localCandidate.getIsRelayed()) || (remoteCandidate != null && remoteCandidate.getIsRelayed());
        }

        public static string toJson(TransportStats transport)
        {
            return JsonSerializer.serializeObject(transport, new TransportStatsPropertySerializer());
        }

        public virtual void setLocalCertificate(CertificateStats value)
        {
            _localCertificate = value;
        }
        private CertificateStats _localCertificate;

        public virtual void setRemoteCertificate(CertificateStats value)
        {
            _remoteCertificate = value;
        }
        private CertificateStats _remoteCertificate;

        public virtual void setBytesSent(long value)
        {
            _bytesSent = value;
        }
        private long _bytesSent;

        public virtual void setBytesReceived(long value)
        {
            _bytesReceived = value;
        }
        private long _bytesReceived;

        public virtual void setLocalCandidates(CandidateStats[] value)
        {
            _localCandidates = value;
        }
        private CandidateStats[] _localCandidates;

        public virtual void setRemoteCandidates(CandidateStats[] value)
        {
            _remoteCandidates = value;
        }
        private CandidateStats[] _remoteCandidates;

        public virtual void setCandidatePairs(CandidatePairStats[] value)
        {
            _candidatePairs = value;
        }
        private CandidatePairStats[] _candidatePairs;

        public virtual void setActiveCandidatePair(CandidatePairStats value)
        {
            _activeCandidatePair = value;
        }
        /// <summary>
        /// Set and serialized on its own, apart from _candidatePairs; the three type predicates
        /// read only this field.
        /// </summary>
        private CandidatePairStats _activeCandidatePair;

        public virtual CandidatePairStats[] getCandidatePairs()
        {
            return _candidatePairs;
        }

        public virtual CandidatePairStats getActiveCandidatePair()
        {
            return _activeCandidatePair;
        }

        /// <summary>
        /// Linear scan that returns the first candidate whose id equals candidateId under
        /// Global.equals, or null if none does. The local candidate array must already be set,
        /// because foreach reads it directly; the type predicates reach here whenever an active
        /// pair exists.
        /// </summary>
        public virtual CandidateStats getLocalCandidate(string candidateId)
        {
            foreach (CandidateStats localCandidate in getLocalCandidates())
            {
                if (Global.equals(localCandidate.getId(), candidateId))
                {
                    return localCandidate;
                }
            }
            return null;
        }

        /// <summary>
        /// Mirror of getLocalCandidate over the remote array, with the same first-match and
        /// null-on-miss rules.
        /// </summary>
        public virtual CandidateStats getRemoteCandidate(string candidateId)
        {
            foreach (CandidateStats remoteCandidate in getRemoteCandidates())
            {
                if (Global.equals(remoteCandidate.getId(), candidateId))
                {
                    return remoteCandidate;
                }
            }
            return null;
        }

        public virtual CandidateStats[] getLocalCandidates()
        {
            return _localCandidates;
        }

        public virtual CandidateStats[] getRemoteCandidates()
        {
            return _remoteCandidates;
        }

        public virtual long getBytesSent()
        {
            return _bytesSent;
        }

        public virtual long getBytesReceived()
        {
            return _bytesReceived;
        }

        public virtual TransportStats getRtcpTransport()
        {
            return _rtcpTransport;
        }

        public virtual CertificateStats getLocalCertificate()
        {
            return _localCertificate;
        }

        public virtual CertificateStats getRemoteCertificate()
        {
            return _remoteCertificate;
        }

        /// <summary>
        /// Called once per JSON property during fromJson. The base class sees every key first; keys
        /// not listed here reach default and are ignored at this level. Nested values are parsed by
        /// their own types, and rtcpTransport recurses into fromJson.
        /// </summary>
        protected internal override void deserializeProperties(string key, string valueJson)
        {
            base.deserializeProperties(key, valueJson);
            switch (key)
            {
                case "bytesSent":
                    // deserializeLong returns a nullable wrapper, and getValue unwraps it into the
                    // plain long field.
                    setBytesSent(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;

                case "bytesReceived":
                    setBytesReceived(JsonSerializer.deserializeLong(valueJson).getValue());
                    break;

                case "rtcpTransport":
                    setRtcpTransport(TransportStats.fromJson(valueJson));
                    break;

                case "localCandidates":
                    setLocalCandidates(CandidateStats.fromJsonArray(valueJson));
                    break;

                case "remoteCandidates":
                    setRemoteCandidates(CandidateStats.fromJsonArray(valueJson));
                    break;

                case "candidatePairs":
                    setCandidatePairs(CandidatePairStats.fromJsonArray(valueJson));
                    break;

                case "activeCandidatePair":
                    setActiveCandidatePair(CandidatePairStats.fromJson(valueJson));
                    break;

                case "localCertificate":
                    setLocalCertificate(CertificateStats.fromJson(valueJson));
                    break;

                case "remoteCertificate":
                    setRemoteCertificate(CertificateStats.fromJson(valueJson));
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Finds a pair in the candidatePairs array by id. The first match wins, null is returned
        /// when none matches, and like the candidate lookups it needs that array to be set.
        /// </summary>
        public virtual CandidatePairStats getCandidatePair(string candidatePairId)
        {
            foreach (CandidatePairStats candidatePair in getCandidatePairs())
            {
                if (Global.equals(candidatePair.getId(), candidatePairId))
                {
                    return candidatePair;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes into the map the serializer hands in, after the base class has added its own
        /// entries.
        /// </summary>
        protected internal override void serializeProperties(java.util.HashMap jsonObject)
        {
            base.serializeProperties(jsonObject);
            // The byte counts are written unconditionally, so an instance that never had them set
            // still emits 0 for each.
            HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "bytesSent", JsonSerializer.serializeLong(new NullableLong(getBytesSent())));
            HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "bytesReceived", JsonSerializer.serializeLong(new NullableLong(getBytesReceived())));
            // Each reference-typed member below is emitted only when set, so an absent member is
            // left out of the JSON instead of appearing as null.
            if (getRtcpTransport() != null)
            {
                // Recursive: the nested transport is serialized by the same static toJson.
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "rtcpTransport", TransportStats.toJson(getRtcpTransport()));
            }

            if (getLocalCandidates() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "localCandidates", CandidateStats.toJsonArray(getLocalCandidates()));
            }

            if (getRemoteCandidates() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "remoteCandidates", CandidateStats.toJsonArray(getRemoteCandidates()));
            }

            if (getCandidatePairs() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "candidatePairs", CandidatePairStats.toJsonArray(getCandidatePairs()));
            }

            if (getActiveCandidatePair() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "activeCandidatePair", CandidatePairStats.toJson(getActiveCandidatePair()));
            }

            if (getLocalCertificate() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "localCertificate", CertificateStats.toJson(getLocalCertificate()));
            }

            if (getRemoteCertificate() != null)
            {
                HashMapExtensions.@set(HashMapExtensions.getItem(jsonObject), "remoteCertificate", CertificateStats.toJson(getRemoteCertificate()));
            }
        }

        public virtual string toJson()
        {
            return TransportStats.toJson(this);
        }

        /// <summary>
        /// Factory that JsonSerializer calls to get a blank TransportStats before any property is
        /// applied.
        /// </summary>
        internal sealed class TransportStatsCreator : java.lang.Object, IFunction0
        {
            internal TransportStatsCreator()
            {
            }

            public object invoke()
            {
                return new TransportStats();
            }
        }

        /// <summary>
        /// Adapter from the untyped three-argument callback that JsonSerializer invokes to
        /// deserializeProperties on the instance being built.
        /// </summary>
        internal sealed class TransportStatsPropertyDeserializer : java.lang.Object, IAction3
        {
            internal TransportStatsPropertyDeserializer()
            {
            }

            public void invoke(TransportStats obj, string key, string valueJson)
            {
                obj.deserializeProperties(key, valueJson);
            }

            /// <summary>
            /// Casts the untyped arguments and forwards them to the typed overload; a value of
            /// another type makes a cast throw InvalidCastException.
            /// </summary>
            public void invoke(object obj1, object obj2, object obj3)
            {
                invoke((TransportStats)obj1, (string)obj2, (string)obj3);
            }
        }

        /// <summary>
        /// Adapter from the untyped two-argument callback to serializeProperties, used by the
        /// static toJson.
        /// </summary>
        internal sealed class TransportStatsPropertySerializer : java.lang.Object, IAction2
        {
            internal TransportStatsPropertySerializer()
            {
            }

            public void invoke(TransportStats obj, java.util.HashMap jsonObject)
            {
                obj.serializeProperties(jsonObject);
            }

            /// <summary>
            /// Same cast-and-forward pattern as the deserializer's untyped invoke.
            /// </summary>
            public void invoke(object obj1, object obj2)
            {
                invoke((TransportStats)obj1, (java.util.HashMap)obj2);
            }
        }
    }
}
