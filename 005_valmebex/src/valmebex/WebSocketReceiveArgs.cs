using java.lang;

namespace valmebex
{
    /// <summary>
    /// A message received on a WebSocket, as text or as bytes. Written from its callers (WebSocket, WebSocketWebRequestTransfer).
    /// </summary>
    public class WebSocketReceiveArgs : Dynamic
    {
        private string _textMessage;

        private byte[] _binaryMessage;

        private WebSocketOpenArgs _openArgs;

        public virtual string getTextMessage()
        {
            return _textMessage;
        }

        public virtual void setTextMessage(string value)
        {
            _textMessage = value;
        }

        public virtual byte[] getBinaryMessage()
        {
            return _binaryMessage;
        }

        public virtual void setBinaryMessage(byte[] value)
        {
            _binaryMessage = value;
        }

        public virtual WebSocketOpenArgs getOpenArgs()
        {
            return _openArgs;
        }

        public virtual void setOpenArgs(WebSocketOpenArgs value)
        {
            _openArgs = value;
        }

        public WebSocketReceiveArgs()
        {
        }
    }
}
