using java.lang;

namespace valmebex
{
    /// <summary>
    /// Arguments of a successful WebSocket open. Written from its callers (WebSocket, WebSocketWebRequestTransfer).
    /// </summary>
    public class WebSocketOpenSuccessArgs : Dynamic
    {
        private WebSocketOpenArgs _openArgs;

        public virtual WebSocketOpenArgs getOpenArgs()
        {
            return _openArgs;
        }

        public virtual void setOpenArgs(WebSocketOpenArgs value)
        {
            _openArgs = value;
        }

        public WebSocketOpenSuccessArgs()
        {
        }
    }
}
