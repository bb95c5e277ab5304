using java.lang;

namespace valmebex
{
    /// <summary>
    /// Arguments of a WebSocket close: status code, reason and the completion callback. Written from its callers (WebSocket, BaseWebSocket).
    /// </summary>
    public class WebSocketCloseArgs : Dynamic
    {
        private WebSocketStatusCode _statusCode;

        private string _reason;

        private SingleAction _onComplete;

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

        public virtual SingleAction getOnComplete()
        {
            return _onComplete;
        }

        public virtual void setOnComplete(SingleAction value)
        {
            _onComplete = value;
        }

        public WebSocketCloseArgs()
        {
            setStatusCode(WebSocketStatusCode.Normal);
        }
    }
}
