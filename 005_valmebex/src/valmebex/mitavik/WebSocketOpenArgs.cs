/*
 * Holds everything a caller supplies to open a connection: handshake and stream timeouts, extra
 * headers, an opaque sender object and six callbacks. WebSocketBase's raise methods read four of
 * them, onSuccess, onFailure, onReceive and onStreamFailure, and pass this object back inside each
 * event-args wrapper. onRequestCreated and onResponseReceived are stored here but not read by
 * WebSocketBase. The constructor sets the timeouts to 15000 and 40000; headers, the sender and
 * every callback start as null. The setters do no validation, so zero or negative timeouts are
 * stored as given.
 */
using System.Runtime.CompilerServices;
using java.util;

namespace valmebex.mitavik
{
    public class WebSocketOpenArgs : Dynamic
    {
        private int _handshakeTimeout;
        
        /// <summary>
        /// Null until setHeaders is called; code that reads it must handle null.
        /// </summary>
        private HashMap _headers;
        
        private IAction1 _onFailure;
        
        private IAction1 _onReceive;
        
        private IAction1 _onRequestCreated;
        
        
        private IAction1 _onResponseReceived;
        
        
        private IAction1 _onStreamFailure;
        
        
        private IAction1 _onSuccess;
        
        
        /// <summary>
        /// Opaque to this class and never inspected; it is carried along so callbacks can identify
        /// the object that began the open.
        /// </summary>
        private object _sender;
        
        private int _streamTimeout;
        
        
        public virtual IAction1 getOnFailure()
        {
            return _onFailure;
        }
        
        
        public virtual IAction1 getOnSuccess()
        {
            return _onSuccess;
        }
        
        
        public virtual IAction1 getOnReceive()
        {
            return _onReceive;
        }
        
        
        public virtual IAction1 getOnStreamFailure()
        {
            return _onStreamFailure;
        }
        
        public virtual int getHandshakeTimeout()
        {
            return _handshakeTimeout;
        }
        
        
        public virtual IAction1 getOnResponseReceived()
        {
            return _onResponseReceived;
        }
        
        
        public virtual object getSender()
        {
            return _sender;
        }
        
        public virtual HashMap getHeaders()
        {
            return _headers;
        }
        
        
        public virtual IAction1 getOnRequestCreated()
        {
            return _onRequestCreated;
        }
        
        public virtual int getStreamTimeout()
        {
            return _streamTimeout;
        }
        
        
        public virtual void setHandshakeTimeout(int value)
        {
            _handshakeTimeout = value;
        }
        
        
        
        public virtual void setStreamTimeout(int value)
        {
            _streamTimeout = value;
        }
        
        
        
        /// <summary>
        /// Stores the map reference itself, so later changes to the caller's map are visible here.
        /// </summary>
        public virtual void setHeaders(HashMap value)
        {
            _headers = value;
        }
        
        
        public virtual void setOnFailure(IAction1 value)
        {
            _onFailure = value;
        }
        
        
        
        public virtual void setOnReceive(IAction1 value)
        {
            _onReceive = value;
        }
        
        
        
        public virtual void setOnRequestCreated(IAction1 value)
        {
            _onRequestCreated = value;
        }
        
        
        
        
        public virtual void setOnResponseReceived(IAction1 value)
        {
            _onResponseReceived = value;
        }
        
        
        
        public virtual void setOnStreamFailure(IAction1 value)
        {
            _onStreamFailure = value;
        }
        
        
        
        public virtual void setOnSuccess(IAction1 value)
        {
            _onSuccess = value;
        }
        
        public virtual void setSender(object value)
        {
            _sender = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSocketOpenArgs()
        {
            // Defaults go through the virtual setters, so subclass overrides already run during
            // construction.
            setHandshakeTimeout(15000);
            setStreamTimeout(40000);
        }
    }
}
