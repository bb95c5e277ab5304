using System;

namespace valmebex.mitavik
{
    /// <summary>
    /// Gathers the local ICE candidates of one component: one UDP socket manager per host address (the
    /// configured private addresses, or else the machine's adapters), each bound within the port range and
    /// started with the gather options; server-reflexive and relayed candidates come from the servers whose
    /// addresses are known. It hands the candidates, the data and the STUN requests its sockets receive to
    /// its listeners, and owns the ICE username fragment and password of its stream.
    /// </summary>
    internal class IceGatherer : java.lang.Object
    {
        private static ILog __log = Log.getLogger(typeof(IceGatherer));

        private readonly object __lock;
        private readonly Scheduler __scheduler;
        private readonly IceGatherOptions _options;
        private readonly string _id;
        private IceGatheringState _state;
        private Error _error;
        private IceComponent _component;
        private IceParameters _localParameters;
        private IceTransactionManager _transactionManager;
        private bool _closingShouldNotTriggerGlobalNonGracefulShutdown;
        private IceGatherer _relatedRtcpGatherer;

        private readonly java.util.ArrayList __socketManagers = new java.util.ArrayList();
        private readonly java.util.ArrayList __localCandidates = new java.util.ArrayList();
        private readonly java.util.List __onStateChange = new java.util.ArrayList();
        private readonly java.util.List __onLocalCandidate = new java.util.ArrayList();
        private readonly java.util.List __onIncomingApplicationData = new java.util.ArrayList();
        private IAction3 _onStunRequest;

        public IceGatherer(object lockObject, Scheduler scheduler, IceGatherOptions options)
        {
            __lock = lockObject;
            __scheduler = scheduler;
            _options = options ?? new IceGatherOptions(IceGatherPolicy.All);
            _id = Guid.newGuid().toString().Replace("-", "");
            _state = IceGatheringState.New;
            _component = IceComponent.Rtp;
            // RFC 8445 5.3: at least 24 bits of randomness in the fragment and 128 bits in the password.
            _localParameters = new IceParameters(LockedRandomizer.randomString(8), LockedRandomizer.randomString(24));
        }

        public virtual string getId() { return _id; }
        public virtual IceGatherOptions getOptions() { return _options; }
        public virtual IceGatheringState getState() { return _state; }
        public virtual Error getError() { return _error; }
        public virtual IceComponent getComponent() { return _component; }
        public virtual IceParameters getLocalParameters() { return _localParameters; }
        public virtual void setLocalParameters(IceParameters value) { _localParameters = value; }
        public virtual IceGatherer getRelatedRtcpGatherer() { return _relatedRtcpGatherer; }
        public virtual bool getClosingShouldNotTriggerGlobalNonGracefulShutdown() { return _closingShouldNotTriggerGlobalNonGracefulShutdown; }
        public virtual void setClosingShouldNotTriggerGlobalNonGracefulShutdown(bool value) { _closingShouldNotTriggerGlobalNonGracefulShutdown = value; }

        public virtual IceTransactionManager getTransactionManager()
        {
            lock (__lock)
            {
                if (_transactionManager == null)
                {
                    _transactionManager = new IceTransactionManager(__lock, __scheduler);
                }
                return _transactionManager;
            }
        }

        public virtual IceCandidate[] getLocalCandidates()
        {
            lock (__lock)
            {
                return (IceCandidate[])__localCandidates.toArray(new IceCandidate[0]);
            }
        }

        /// <summary>
        /// The candidate a transport uses when ICE is off: the first host candidate, or else the first candidate.
        /// </summary>
        public virtual IceCandidate getDefaultLocalCandidate()
        {
            IceCandidate[] candidates = getLocalCandidates();
            foreach (IceCandidate candidate in candidates)
            {
                if (Global.equals(candidate.getType(), CandidateType.Host))
                {
                    return candidate;
                }
            }
            return candidates.Length > 0 ? candidates[0] : null;
        }

        public virtual IceCandidate findMatchingLocalCandidate(string ipAddress, int port)
        {
            foreach (IceCandidate candidate in getLocalCandidates())
            {
                if (Global.equals(candidate.getIPAddress(), ipAddress) && candidate.getPort() == port)
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// Registers a peer-reflexive candidate learned from a check with the socket manager that owns its base.
        /// Returns the candidate already known under the same address, or the new one.
        /// </summary>
        public virtual IceCandidate registerLocalPeerReflexiveCandidate(IceLocalReflexiveCandidate candidate)
        {
            IceCandidate baseCandidate = candidate.getLocalHostBaseCandidate();
            IceSocketManager owner = null;
            lock (__lock)
            {
                foreach (IceSocketManager manager in __socketManagers.toArray())
                {
                    if (baseCandidate != null && Global.equals(manager.getLocalIpAddress(), baseCandidate.getIPAddress()) && manager.getLocalPort() == baseCandidate.getPort())
                    {
                        owner = manager;
                        break;
                    }
                }
            }
            if (owner == null)
            {
                addLocalCandidate(candidate);
                return candidate;
            }
            return owner.registerLocalPeerReflexiveCandidate(candidate);
        }

        public virtual IceGatherer createRtcpGatherer()
        {
            lock (__lock)
            {
                if (_relatedRtcpGatherer == null)
                {
                    IceGatherer rtcp = new IceGatherer(__lock, __scheduler, _options);
                    rtcp._component = IceComponent.Rtcp;
                    // All components of a stream answer checks with the same credentials.
                    rtcp._localParameters = _localParameters;
                    _relatedRtcpGatherer = rtcp;
                }
                return _relatedRtcpGatherer;
            }
        }

        public virtual void removeRtcpGatherer()
        {
            lock (__lock)
            {
                _relatedRtcpGatherer = null;
            }
        }

        public virtual void addOnStateChange(IAction1 value) { add(__onStateChange, value); }
        public virtual void removeOnStateChange(IAction1 value) { remove(__onStateChange, value, value is IActionDelegate1 d ? Global.findIActionDelegate1WithId(__onStateChange, d.getId()) : null); }
        public virtual void addOnLocalCandidate(IAction2 value) { add(__onLocalCandidate, value); }
        public virtual void removeOnLocalCandidate(IAction2 value) { remove(__onLocalCandidate, value, value is IActionDelegate2 d ? Global.findIActionDelegate2WithId(__onLocalCandidate, d.getId()) : null); }
        public virtual void addOnIncomingApplicationData(IAction3 value) { add(__onIncomingApplicationData, value); }
        public virtual void removeOnIncomingApplicationData(IAction3 value) { remove(__onIncomingApplicationData, value, value is IActionDelegate3 d ? Global.findIActionDelegate3WithId(__onIncomingApplicationData, d.getId()) : null); }
        public virtual void setOnStunRequest(IAction3 value) { _onStunRequest = value; }

        private void add(java.util.List list, object value)
        {
            if (value != null)
            {
                lock (list)
                {
                    list.add(value);
                }
            }
        }

        private void remove(java.util.List list, object value, object sameId)
        {
            lock (list)
            {
                list.remove(sameId ?? value);
            }
        }

        private static object[] snapshot(java.util.List list)
        {
            lock (list)
            {
                return list.toArray();
            }
        }

        /// <summary>
        /// Binds a socket on every host address and starts its manager. Returns false unless the gatherer was New.
        /// </summary>
        public virtual bool start()
        {
            lock (__lock)
            {
                if (!Global.equals(_state, IceGatheringState.New))
                {
                    return false;
                }
                setState(IceGatheringState.Gathering);
                getTransactionManager().start();
                foreach (string ipAddress in getHostAddresses())
                {
                    DatagramSocket socket = bindSocket(ipAddress);
                    if (socket == null)
                    {
                        continue;
                    }
                    IceDatagramSocketManager manager = new IceDatagramSocketManager(__lock, socket, getTransactionManager());
                    manager.setOnLocalCandidate(new ManagerLocalCandidate(this, manager));
                    manager.setOnStateChange(new ManagerStateChange(this));
                    manager.setOnIncomingData(new ManagerIncomingData(this));
                    manager.setOnStunRequest(new ManagerStunRequest(this));
                    manager.setLocalPreference(65535 - __socketManagers.size());
                    __socketManagers.add(manager);
                    try
                    {
                        manager.start(_options);
                    }
                    catch (System.Exception ex)
                    {
                        if (!(ikvm.runtime.Util.mapException(ex) is java.lang.Exception))
                        {
                            throw;
                        }
                        __log.warn(StringExtensions.format("Gatherer {0} could not start the socket on {1}.", _id, ipAddress));
                        __socketManagers.remove(manager);
                    }
                }
                if (__socketManagers.size() == 0)
                {
                    _error = new Error(ErrorCode.SocketSendError, new java.lang.Exception("ICE gatherer could not bind a socket on any local address."));
                    setState(IceGatheringState.Failed);
                    return true;
                }
                foreach (IceServer server in _options.getServers() ?? new IceServer[0])
                {
                    if (server.getIPAddresses() == null || server.getIPAddresses().Length == 0)
                    {
                        __log.debug(StringExtensions.format("Gatherer {0} skips server {1}: its address is not resolved.", _id, server.getUrl()));
                        continue;
                    }
                    foreach (IceDatagramSocketManager manager in __socketManagers.toArray())
                    {
                        manager.gatherLocalNonHostCandidates(server, _options.getPolicy());
                    }
                }
                updateState();
                return true;
            }
        }

        public virtual bool stop()
        {
            lock (__lock)
            {
                if (Global.equals(_state, IceGatheringState.Closing) || Global.equals(_state, IceGatheringState.Closed) || Global.equals(_state, IceGatheringState.Failed))
                {
                    return false;
                }
                setState(IceGatheringState.Closing);
                foreach (IceSocketManager manager in __socketManagers.toArray())
                {
                    manager.stop();
                }
                __socketManagers.clear();
                setState(IceGatheringState.Closed);
                return true;
            }
        }

        private string[] getHostAddresses()
        {
            string[] configured = _options.getPrivateIPAddresses();
            if (configured != null && configured.Length > 0)
            {
                return configured;
            }
            return LocalNetwork.getIPAddresses(_options.getAddressTypes());
        }

        /// <summary>
        /// Binds a UDP socket on the address at the first free port of the range. Null when none is free.
        /// </summary>
        private DatagramSocket bindSocket(string ipAddress)
        {
            bool ipv6 = Global.equals(LocalNetwork.getAddressType(ipAddress), AddressType.IPv6);
            IcePortRange range = _options.getPortRange();
            int minimum = range == null ? 0 : range.getMinimum();
            int maximum = range == null ? 0 : range.getMaximum();
            for (int port = minimum; port <= maximum; port++)
            {
                DatagramSocket socket = null;
                if (_options.getCreateDatagramSocket() != null)
                {
                    socket = (DatagramSocket)_options.getCreateDatagramSocket().invoke(new DatagramSocketCreateArgs(ipv6));
                }
                if (socket == null)
                {
                    socket = new UdpSocket(ipv6);
                }
                BooleanHolder addressInUse = new BooleanHolder(false);
                if (socket.bind(ipAddress, port, addressInUse))
                {
                    return socket;
                }
                socket.close();
                if (!addressInUse.getValue())
                {
                    break;
                }
            }
            __log.warn(StringExtensions.format("Gatherer {0} could not bind a socket on {1}.", _id, ipAddress));
            return null;
        }

        private void setState(IceGatheringState state)
        {
            lock (__lock)
            {
                if (Global.equals(_state, state))
                {
                    return;
                }
                _state = state;
            }
            foreach (IAction1 handler in snapshot(__onStateChange))
            {
                handler.invoke(this);
            }
        }

        /// <summary>
        /// Complete once no socket manager is still gathering; Failed once every manager is down.
        /// </summary>
        private void updateState()
        {
            lock (__lock)
            {
                if (!Global.equals(_state, IceGatheringState.Gathering))
                {
                    return;
                }
                int up = 0;
                int gathering = 0;
                foreach (IceSocketManager manager in __socketManagers.toArray())
                {
                    IceGatheringState s = manager.getState();
                    if (Global.equals(s, IceGatheringState.Failed) || Global.equals(s, IceGatheringState.Closed))
                    {
                        continue;
                    }
                    up++;
                    if (Global.equals(s, IceGatheringState.New) || Global.equals(s, IceGatheringState.Gathering))
                    {
                        gathering++;
                    }
                }
                if (up == 0)
                {
                    setState(IceGatheringState.Failed);
                }
                else if (gathering == 0)
                {
                    setState(IceGatheringState.Complete);
                }
            }
        }

        private void addLocalCandidate(IceCandidate candidate)
        {
            lock (__lock)
            {
                if (__localCandidates.contains(candidate))
                {
                    return;
                }
                __localCandidates.add(candidate);
            }
            foreach (IAction2 handler in snapshot(__onLocalCandidate))
            {
                handler.invoke(this, candidate);
            }
        }

        internal sealed class ManagerLocalCandidate : java.lang.Object, IAction1
        {
            private readonly IceGatherer _gatherer;
            private readonly IceSocketManager _manager;
            public ManagerLocalCandidate(IceGatherer gatherer, IceSocketManager manager) { _gatherer = gatherer; _manager = manager; }
            public void invoke(object obj)
            {
                IceCandidate candidate = (IceCandidate)obj;
                // RFC 8445 5.1.2: the priority comes from the type, the socket's local preference and the component.
                if (candidate.getPriority() <= 0)
                {
                    candidate.setPriority(IceCandidate.calculatePriority(candidate.getType(), _manager.getLocalPreference(), _gatherer._component, candidate.getDiscoverProtocol()));
                }
                _gatherer.addLocalCandidate(candidate);
            }
        }

        internal sealed class ManagerStateChange : java.lang.Object, IAction1
        {
            private readonly IceGatherer _gatherer;
            public ManagerStateChange(IceGatherer gatherer) { _gatherer = gatherer; }
            public void invoke(object manager) { _gatherer.updateState(); }
        }

        internal sealed class ManagerIncomingData : java.lang.Object, IAction3
        {
            private readonly IceGatherer _gatherer;
            public ManagerIncomingData(IceGatherer gatherer) { _gatherer = gatherer; }
            public void invoke(object buffer, object candidate, object remoteAddress)
            {
                foreach (IAction3 handler in snapshot(_gatherer.__onIncomingApplicationData))
                {
                    handler.invoke(buffer, candidate, remoteAddress);
                }
            }
        }

        internal sealed class ManagerStunRequest : java.lang.Object, IAction3
        {
            private readonly IceGatherer _gatherer;
            public ManagerStunRequest(IceGatherer gatherer) { _gatherer = gatherer; }
            public void invoke(object message, object candidate, object remoteAddress)
            {
                IAction3 handler = _gatherer._onStunRequest;
                if (handler != null)
                {
                    handler.invoke(message, candidate, remoteAddress);
                }
            }
        }

        /// <summary>
        /// A state-change listener made from a delegate.
        /// </summary>
        internal sealed class StateChange : java.lang.Object, IAction1
        {
            private readonly Action<IceGatherer> _action;
            public StateChange(Action<IceGatherer> action) { _action = action; }
            public void invoke(object gatherer) { _action((IceGatherer)gatherer); }
        }

        /// <summary>
        /// A local-candidate listener made from a delegate.
        /// </summary>
        internal sealed class LocalCandidate : java.lang.Object, IAction2
        {
            private readonly Action<IceGatherer, IceCandidate> _action;
            public LocalCandidate(Action<IceGatherer, IceCandidate> action) { _action = action; }
            public void invoke(object gatherer, object candidate) { _action((IceGatherer)gatherer, (IceCandidate)candidate); }
        }
    }
}
