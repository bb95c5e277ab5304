using java.lang;

namespace valmebex
{
    /// <summary>
    /// Arguments of a finished WebSocket close. Written from its callers (WebSocket).
    /// </summary>
    public class WebSocketCloseCompleteArgs : Dynamic
    {
        private WebSocketStatusCode _statusCode;

        private string _reason;

        private WebSocketCloseArgs _closeArgs;

        public virtual WebSocketStatusCode getStatusCode()
        {
            return _statusCode;
        }

        public virtual void setStatusCode(WebSocketStatusCode value)
        {
            _statusCode = value;
        }

        public virtual string getReason()
        {
            return _reason;
        }

        public virtual void setReason(string value)
        {
            _reason = value;
        }

        public virtual WebSocketCloseArgs getCloseArgs()
        {
            return _closeArgs;
        }

        public virtual void setCloseArgs(WebSocketCloseArgs value)
        {
            _closeArgs = value;
        }

        public WebSocketCloseCompleteArgs()
        {
        }
    }
}
