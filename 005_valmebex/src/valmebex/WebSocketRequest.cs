using java.lang;

namespace valmebex
{
    /// <summary>
    /// A request in flight over a WebSocket transfer and the callback that gets its response. Written from its caller (WebSocketWebRequestTransfer).
    /// </summary>
    public class WebSocketRequest : java.lang.Object
    {
        private HttpRequestArgs _args;

        private SingleAction _callback;

        public virtual HttpRequestArgs getArgs()
        {
            return _args;
        }

        public virtual void setArgs(HttpRequestArgs value)
        {
            _args = value;
        }

        public virtual SingleAction getCallback()
        {
            return _callback;
        }

        public virtual void setCallback(SingleAction value)
        {
            _callback = value;
        }

        public WebSocketRequest()
        {
        }
    }
}
