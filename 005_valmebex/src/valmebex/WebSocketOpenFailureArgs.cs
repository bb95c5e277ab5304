using java.lang;

namespace valmebex
{
    /// <summary>
    /// Arguments of a failed WebSocket open. Written from its callers (WebSocket, WebSocketWebRequestTransfer).
    /// </summary>
    public class WebSocketOpenFailureArgs : Dynamic
    {
        private Exception _exception;

        private WebSocketStatusCode _statusCode;

        private WebSocketOpenArgs _openArgs;

        public virtual Exception getException()
        {
            return _exception;
        }

        public virtual void setException(Exception value)
        {
            _exception = value;
        }

        public virtual WebSocketStatusCode getStatusCode()
        {
            return _statusCode;
        }

        public virtual void setStatusCode(WebSocketStatusCode value)
        {
            _statusCode = value;
        }

        public virtual WebSocketOpenArgs getOpenArgs()
        {
            return _openArgs;
        }

        public virtual void setOpenArgs(WebSocketOpenArgs value)
        {
            _openArgs = value;
        }

        public WebSocketOpenFailureArgs()
        {
        }
    }
}
