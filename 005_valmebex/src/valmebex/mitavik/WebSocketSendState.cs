/*
 * Bundles a WebSocketSendArgs with a request byte array so both can be passed around as one
 * object; both fields stay null until their setters run.
 */
using System;
using ikvm.runtime;
using java.lang;

namespace valmebex.mitavik
{
    internal class WebSocketSendState
        : java.lang.Object
    {
        private byte[] _requestBytes;
        private WebSocketSendArgs _sendArgs;

        public virtual byte[] getRequestBytes()
        {
            return _requestBytes;
        }

        public virtual WebSocketSendArgs getSendArgs()
        {
            return _sendArgs;
        }

        public virtual void setSendArgs(WebSocketSendArgs value)
        {
            _sendArgs = value;
        }

        public virtual void setRequestBytes(byte[] value)
        {
            _requestBytes = value;
        }
    }
}
