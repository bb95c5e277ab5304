/*
 * Holds one received WebSocket message, either text or binary, together with the open arguments of
 * the connection it arrived on; getIsText decides which kind it is by whether a text message is
 * set.
 */
using ikvm.runtime;
using java.lang;

namespace valmebex.mitavik
{
    public class WebSocketReceiveArgs
        : Dynamic
    {
        private byte[] _binaryMessage;
        private WebSocketOpenArgs _openArgs;
        private string _textMessage;

        public virtual void setOpenArgs(WebSocketOpenArgs value)
        {
            _openArgs = value;
        }

        public virtual string getTextMessage()
        {
            return _textMessage;
        }

        public virtual void setTextMessage(string value)
        {
            _textMessage = value;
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
        /// Reports text whenever the text message is non-null, even if a binary message is also
        /// set; an empty string still counts as text.
        /// </summary>
        public virtual bool getIsText()
        {
            return (getTextMessage() != null);
        }

        public virtual WebSocketOpenArgs getOpenArgs()
        {
            return _openArgs;
        }
    }
}
