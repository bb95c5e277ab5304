/*
 * Holds the settings for gathering ICE candidates. The policy, servers, port range, address types,
 * timeouts and request limits are fixed at construction. The stream index, the public and private
 * IP address lists and the two IFunction1 values for datagram and stream sockets are set later
 * through setters. Each shorter constructor forwards to a longer one, passing null or the -1
 * sentinel for the arguments it lacks, and the eight-argument constructor replaces those
 * placeholders with defaults. Getters return the stored arrays themselves, so editing a returned
 * array changes these options.
 */
namespace valmebex.mitavik
{
    internal class IceGatherOptions : java.lang.Object
    {
        private AddressType[] __addressTypes;
        private IceGatherPolicy __policy;
        private IcePortRange __portRange;
        private IceServer[] __servers;
        private int __stunBindingRequestLimit;
        private int __stunRequestTimeout;
        private int __tcpConnectTimeout;
        private int __turnAllocateRequestLimit;
        private IFunction1 _createDatagramSocket;
        private IFunction1 _createStreamSocket;
        private string[] _privateIPAddresses;
        private string[] _publicIPAddresses;
        private int _streamIndex;

        /// <summary>
        /// Each defaulted argument is checked on its own, so a caller can mix placeholders and real
        /// values. For example, (policy, null, null, null, -1, 5000, -1, 2) keeps the 5000 TCP
        /// timeout and a binding limit of 2. It gets an empty server array, a new IcePortRange,
        /// IPv4 plus IPv6, a STUN timeout of 3000 and a TURN allocate limit of 5. Only exactly -1
        /// is replaced: zero and other negative numbers are stored as given, and a null policy
        /// stays null.
        /// </summary>
        public IceGatherOptions(IceGatherPolicy policy, IceServer[] servers, IcePortRange portRange, AddressType[] addressTypes, int stunRequestTimeout, int tcpConnectTimeout, int turnAllocateRequestLimit, int stunBindingRequestLimit)
        {
            if (servers == null)
            {
                servers = new IceServer[0];
            }
            if (portRange == null)
            {
                portRange = new IcePortRange();
            }
            if (addressTypes == null)
            {
                addressTypes = new AddressType[]{ AddressType.IPv4, AddressType.IPv6 };
            }
            if (stunRequestTimeout == __unset)
            {
                stunRequestTimeout = 3000;
            }
            if (tcpConnectTimeout == __unset)
            {
                tcpConnectTimeout = 3000;
            }
            if (stunBindingRequestLimit == __unset)
            {
                stunBindingRequestLimit = 5;
            }
            if (turnAllocateRequestLimit == __unset)
            {
                turnAllocateRequestLimit = 5;
            }
            // Fields are assigned only after every default has been applied, so servers, port
            // range and address types are never stored as null.
            __policy = policy;
            __servers = servers;
            __portRange = portRange;
            __addressTypes = addressTypes;
            __stunRequestTimeout = stunRequestTimeout;
            __turnAllocateRequestLimit = turnAllocateRequestLimit;
            __tcpConnectTimeout = tcpConnectTimeout;
            __stunBindingRequestLimit = stunBindingRequestLimit;
        }

        /// <summary>
        /// These setter-backed values have no defaults: until their setters run, the getters return
        /// 0 or null.
        /// </summary>
        public virtual void setStreamIndex(int value)
        {
            _streamIndex = value;
        }

        public virtual void setPublicIPAddresses(string[] value)
        {
            _publicIPAddresses = value;
        }

        public virtual void setPrivateIPAddresses(string[] value)
        {
            _privateIPAddresses = value;
        }

        public virtual void setCreateDatagramSocket(IFunction1 value)
        {
            _createDatagramSocket = value;
        }

        public virtual void setCreateStreamSocket(IFunction1 value)
        {
            _createStreamSocket = value;
        }

        public virtual IceServer[] getServers()
        {
            return __servers;
        }

        public virtual IceGatherPolicy getPolicy()
        {
            return __policy;
        }

        public virtual int getStunRequestTimeout()
        {
            return __stunRequestTimeout;
        }

        public virtual int getTurnAllocateRequestLimit()
        {
            return __turnAllocateRequestLimit;
        }

        public virtual int getStunBindingRequestLimit()
        {
            return __stunBindingRequestLimit;
        }

        public virtual string[] getPublicIPAddresses()
        {
            return _publicIPAddresses;
        }

        public virtual IcePortRange getPortRange()
        {
            return __portRange;
        }

        public virtual IFunction1 getCreateDatagramSocket()
        {
            return _createDatagramSocket;
        }

        public virtual IFunction1 getCreateStreamSocket()
        {
            return _createStreamSocket;
        }

        public virtual int getStreamIndex()
        {
            return _streamIndex;
        }

        public virtual string[] getPrivateIPAddresses()
        {
            return _privateIPAddresses;
        }

        public virtual AddressType[] getAddressTypes()
        {
            return __addressTypes;
        }

        /// <summary>
        /// Supplies -1 for the TURN allocate limit by going through the seven-argument constructor,
        /// which then supplies -1 for the binding request limit.
        /// </summary>
        public IceGatherOptions(IceGatherPolicy policy, IceServer[] servers, IcePortRange portRange, AddressType[] addressTypes, int stunRequestTimeout, int tcpConnectTimeout)
            : this(policy, servers, portRange, addressTypes, stunRequestTimeout, tcpConnectTimeout, __unset)
        {
        }

        public IceGatherOptions(IceGatherPolicy policy, IceServer[] servers, IcePortRange portRange, AddressType[] addressTypes, int stunRequestTimeout)
            : this(policy, servers, portRange, addressTypes, stunRequestTimeout, __unset)
        {
        }

        public IceGatherOptions(IceGatherPolicy policy, IceServer[] servers, IcePortRange portRange, AddressType[] addressTypes)
            : this(policy, servers, portRange, addressTypes, __unset)
        {
        }

        public IceGatherOptions(IceGatherPolicy policy, IceServer[] servers, IcePortRange portRange, AddressType[] addressTypes, int stunRequestTimeout, int tcpConnectTimeout, int turnAllocateRequestLimit)
            : this(policy, servers, portRange, addressTypes, stunRequestTimeout, tcpConnectTimeout, turnAllocateRequestLimit, __unset)
        {
        }

        public IceGatherOptions(IceGatherPolicy policy, IceServer[] servers, IcePortRange portRange)
            : this(policy, servers, portRange, (AddressType[])null)
        {
        }

        public IceGatherOptions(IceGatherPolicy policy, IceServer[] servers)
            : this(policy, servers, (IcePortRange)null)
        {
        }

        /// <summary>
        /// The array handed to Utility.firstOrDefault is never null, because the constructor turns
        /// a null server list into an empty one.
        /// </summary>
        public virtual IceServer getServer()
        {
            return (IceServer)Utility.firstOrDefault((object[])__servers);
        }

        public virtual int getTcpConnectTimeout()
        {
            return __tcpConnectTimeout;
        }

        /// <summary>
        /// A policy-only call passes through the two-, three-, four-, five-, six- and
        /// seven-argument constructors before the full one applies every default.
        /// </summary>
        public IceGatherOptions(IceGatherPolicy policy)
            : this(policy, (IceServer[])null)
        {
        }

        /// <summary>
        /// The sentinel is set here, before any instance constructor can run, so the chained
        /// constructors all pass -1. An explicit -1 from a caller therefore also means "use the
        /// default".
        /// </summary>
        static IceGatherOptions()
        {
            __unset = -1;
        }

        private static int __unset;
    }
}
