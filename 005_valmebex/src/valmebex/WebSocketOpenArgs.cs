using java.lang;

namespace valmebex
{
    /// <summary>
    /// Options and callbacks for opening a WebSocket; any callback may stay null. Written from its callers (WebSocket, WebSocketWebRequestTransfer).
    /// </summary>
    public class WebSocketOpenArgs : Dynamic
    {
        private int _handshakeTimeout;

        private int _streamTimeout;

        private java.util.HashMap _headers;

        private object _sender;

        private SingleAction _onSuccess;

        private SingleAction _onFailure;

        private SingleAction _onReceive;

        private SingleAction _onStreamFailure;

        private SingleAction _onRequestCreated;

        private SingleAction _onResponseReceived;

        public virtual int getHandshakeTimeout()
        {
            return _handshakeTimeout;
        }

        public virtual void setHandshakeTimeout(int value)
        {
            _handshakeTimeout = value;
        }

        public virtual int getStreamTimeout()
        {
            return _streamTimeout;
        }

        public virtual void setStreamTimeout(int value)
        {
            _streamTimeout = value;
        }

        public virtual java.util.HashMap getHeaders()
        {
            return _headers;
        }

        public virtual void setHeaders(java.util.HashMap value)
        {
            _headers = value;
        }

        public virtual object getSender()
        {
            return _sender;
        }

        public virtual void setSender(object value)
        {
            _sender = value;
        }

        public virtual SingleAction getOnSuccess()
        {
            return _onSuccess;
        }

        public virtual void setOnSuccess(SingleAction value)
        {
            _onSuccess = value;
        }

        public virtual SingleAction getOnFailure()
        {
            return _onFailure;
        }

        public virtual void setOnFailure(SingleAction value)
        {
            _onFailure = value;
        }

        public virtual SingleAction getOnReceive()
        {
            return _onReceive;
        }

        public virtual void setOnReceive(SingleAction value)
        {
            _onReceive = value;
        }

        public virtual SingleAction getOnStreamFailure()
        {
            return _onStreamFailure;
        }

        public virtual void setOnStreamFailure(SingleAction value)
        {
            _onStreamFailure = value;
        }

        public virtual SingleAction getOnRequestCreated()
        {
            return _onRequestCreated;
        }

        public virtual void setOnRequestCreated(SingleAction value)
        {
            _onRequestCreated = value;
        }

        public virtual SingleAction getOnResponseReceived()
        {
            return _onResponseReceived;
        }

        public virtual void setOnResponseReceived(SingleAction value)
        {
            _onResponseReceived = value;
        }

        public WebSocketOpenArgs()
        {
            setHandshakeTimeout(15000);
            setStreamTimeout(40000);
        }
    }
}
