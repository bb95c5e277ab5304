using java.lang;

namespace valmebex
{
    /// <summary>
    /// A queued WebSocket send: its arguments and the framed bytes. Written from its caller (WebSocket).
    /// </summary>
    public class WebSocketSendState : java.lang.Object
    {
        private WebSocketSendArgs _sendArgs;

        private byte[] _requestBytes;

        public virtual WebSocketSendArgs getSendArgs()
        {
            return _sendArgs;
        }

        public virtual void setSendArgs(WebSocketSendArgs value)
        {
            _sendArgs = value;
        }

        public virtual byte[] getRequestBytes()
        {
            return _requestBytes;
        }

        public virtual void setRequestBytes(byte[] value)
        {
            _requestBytes = value;
        }

        public WebSocketSendState()
        {
        }
    }
}
