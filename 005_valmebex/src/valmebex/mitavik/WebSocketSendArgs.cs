/*
 * Describes one outgoing WebSocket message, text or binary, plus a timeout that starts at 15000
 * and can be overridden through setTimeout.
 */
using ikvm.runtime;
using java.lang;

namespace valmebex.mitavik
{
    public class WebSocketSendArgs
        : Dynamic
    {
        private byte[] _binaryMessage;
        private string _textMessage;
        private int _timeout;

        public WebSocketSendArgs()
        {
            // The default goes through the virtual setter, so a subclass overriding setTimeout
            // sees this call during construction.
            setTimeout(15000);
        }

        public virtual void setBinaryMessage(byte[] value)
        {
            _binaryMessage = value;
        }

        public virtual byte[] getBinaryMessage()
        {
            return _binaryMessage;
        }

        /// <summary>
        /// Text takes precedence: a non-null text message marks the message as text regardless of
        /// any binary payload.
        /// </summary>
        internal virtual bool getIsText()
        {
            return (getTextMessage() != null);
        }

        public virtual string getTextMessage()
        {
            return _textMessage;
        }

        public virtual void setTextMessage(string value)
        {
            _textMessage = value;
        }

        public virtual int getTimeout()
        {
            return _timeout;
        }

        public virtual void setTimeout(int value)
        {
            _timeout = value;
        }
    }
}
