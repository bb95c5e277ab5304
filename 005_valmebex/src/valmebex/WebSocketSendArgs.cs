using java.lang;

namespace valmebex
{
    /// <summary>
    /// A message to send on a WebSocket, as text or as bytes, with a send timeout in milliseconds. Written from its callers (WebSocket, WebSocketWebRequestTransfer).
    /// </summary>
    public class WebSocketSendArgs : Dynamic
    {
        private string _textMessage;

        private byte[] _binaryMessage;

        private int _timeout;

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

        public virtual int getTimeout()
        {
            return _timeout;
        }

        public virtual void setTimeout(int value)
        {
            _timeout = value;
        }

        public WebSocketSendArgs()
        {
            setTimeout(15000);
        }
    }
}
