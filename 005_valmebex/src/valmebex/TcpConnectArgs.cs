/*
 * Describes one connect request: a target address string and port, the caller's state, an optional
 * timeout, and callbacks for success, failure and completion. The constructors assign every value
 * through the virtual setters, and the three-argument form uses a timeout of 0. The accessors only
 * store and return values, so address, port and timeout are not checked here, and the callbacks
 * stay null until set.
 */
using java.lang;

namespace valmebex
{
    public partial class TcpConnectArgs : Dynamic
    {
        private SingleAction _onSuccess;

        private SingleAction _onFailure;

        private SingleAction _onComplete;

        /// <summary>
        /// A timeout of 0 means getWillTimeout reports false for requests built this way.
        /// </summary>
        public TcpConnectArgs(string ipAddress, int port, object state)
            : this(ipAddress, port, state, 0)
        {
        }

        /// <summary>
        /// Assigns through the setters rather than the fields, so a subclass override of any setter
        /// also receives the constructor's values.
        /// </summary>
        public TcpConnectArgs(string ipAddress, int port, object state, int timeout)
        {
            setIPAddress(ipAddress);
            setPort(port);
            setState(state);
            setTimeout(timeout);
        }

        public virtual string getIPAddress()
        {
            return _ipAddress;
        }

        public virtual SingleAction/*<TcpConnectCompleteArgs>*/ getOnComplete()
        {
            return _onComplete;
        }

        public virtual SingleAction/*<TcpConnectFailureArgs>*/ getOnFailure()
        {
            return _onFailure;
        }

        public virtual SingleAction/*<TcpConnectSuccessArgs>*/ getOnSuccess()
        {
            return _onSuccess;
        }

        public virtual int getPort()
        {
            return _port;
        }

        public virtual object getState()
        {
            return _state;
        }

        public virtual int getTimeout()
        {
            return _timeout;
        }

        /// <summary>
        /// Only a positive timeout counts; 0 or any negative value, such as -1, reports false.
        /// </summary>
        public virtual bool getWillTimeout()
        {
            return getTimeout() > 0;
        }

        /// <summary>
        /// Stored as given, with no parsing or null check.
        /// </summary>
        public virtual void setIPAddress(string value)
        {
            _ipAddress = value;
        }

        public virtual void setOnComplete(SingleAction/*<TcpConnectCompleteArgs>*/ value)
        {
            _onComplete = value;
        }

        public virtual void setOnFailure(SingleAction/*<TcpConnectFailureArgs>*/ value)
        {
            _onFailure = value;
        }

        public virtual void setOnSuccess(SingleAction/*<TcpConnectSuccessArgs>*/ value)
        {
            _onSuccess = value;
        }

        public virtual void setPort(int value)
        {
            _port = value;
        }

        public virtual void setState(object value)
        {
            _state = value;
        }

        public virtual void setTimeout(int value)
        {
            _timeout = value;
        }

        private string _ipAddress;
        private int _port;
        private object _state;
        private int _timeout;
    }
}
