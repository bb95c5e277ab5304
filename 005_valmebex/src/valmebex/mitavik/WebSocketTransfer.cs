/*
 * Abstract base for a WebSocket transport that stores the target URL, handshake and stream
 * timeouts, an opaque sender object and five callbacks, while subclasses implement open,
 * synchronous and asynchronous send, and shutdown. The constructor routes the URL through setUrl,
 * so HTTP schemes are rewritten to WebSocket schemes from the start.
 */
using System;
using ikvm.runtime;
using java.util;

namespace valmebex.mitavik
{
    public abstract class WebSocketTransfer
        : java.lang.Object
    {
        private string __url;
        /// <summary>
        /// Both timeouts start at 0, since neither the constructor nor any method here assigns
        /// them.
        /// </summary>
        private int _handshakeTimeout;
        private IAction1 _onOpenFailure;
        private IAction1 _onOpenSuccess;
        private IAction1 _onRequestCreated;
        private IAction1 _onResponseReceived;
        private IAction1 _onStreamFailure;
        private object _sender;
        private int _streamTimeout;

        /// <summary>
        /// A null url throws NullReferenceException inside setUrl, because Replace is called on the
        /// value.
        /// </summary>
        public WebSocketTransfer(string url)
        {
            setUrl(url);
        }

        public virtual int getHandshakeTimeout()
        {
            return _handshakeTimeout;
        }

        public virtual IAction1 getOnOpenFailure()
        {
            return _onOpenFailure;
        }

        public virtual IAction1 getOnOpenSuccess()
        {
            return _onOpenSuccess;
        }

        public virtual IAction1 getOnRequestCreated()
        {
            return _onRequestCreated;
        }

        public virtual IAction1 getOnResponseReceived()
        {
            return _onResponseReceived;
        }

        public virtual IAction1 getOnStreamFailure()
        {
            return _onStreamFailure;
        }

        public virtual object getSender()
        {
            return _sender;
        }

        public virtual int getStreamTimeout()
        {
            return _streamTimeout;
        }

        public virtual string getUrl()
        {
            return __url;
        }

        public virtual void setHandshakeTimeout(int value)
        {
            _handshakeTimeout = value;
        }

        public virtual void setOnOpenFailure(IAction1 value)
        {
            _onOpenFailure = value;
        }

        public virtual void setOnOpenSuccess(IAction1 value)
        {
            _onOpenSuccess = value;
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

        public virtual void setSender(object value)
        {
            _sender = value;
        }

        public virtual void setStreamTimeout(int value)
        {
            _streamTimeout = value;
        }

        public virtual void setUrl(string value)
        {
            value = value.Replace("https://", "wss://");
            value = value.Replace("http://", "ws://");
            __url = value;
        }

        public abstract void open(HashMap hm);

        public abstract HttpResponseArgs send(HttpRequestArgs hra);

        public abstract void sendAsync(HttpRequestArgs hra, IAction1 ia);

        public abstract void shutdown();
    }
}
