/*
 * Carries the details of a failed WebSocket stream: the exception, the open arguments the
 * connection was started with, and a status code. Each is held in a field, set by its setter and
 * returned by its getter with no checks.
 */
using IKVM.Attributes;
using java.lang;

namespace valmebex
{
    public class WebSocketStreamFailureArgs : Dynamic
    {
        private Exception _exception;

        private WebSocketOpenArgs _openArgs;

        /// <summary>
        /// The constructor sets nothing, so on a fresh instance each getter returns null until its
        /// setter is called.
        /// </summary>
        private WebSocketStatusCode _statusCode;

        [LineNumberTable(new byte[]
		{
			159, 129, 130, 105
		})]
        public WebSocketStreamFailureArgs()
        {
        }

        [LineNumberTable(new byte[]
		{
			159, 130, 130, 104
		})]
        public virtual void setStatusCode(WebSocketStatusCode value)
        {
            _statusCode = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 133, 66, 104
		})]
        public virtual void setException(Exception value)
        {
            _exception = value;
        }

        [LineNumberTable(new byte[]
		{
			159, 132, 162, 104
		})]
        public virtual void setOpenArgs(WebSocketOpenArgs value)
        {
            _openArgs = value;
        }

        [LineNumberTable(15)]
        public virtual Exception getException()
        {
            return _exception;
        }

        [LineNumberTable(22)]
        public virtual WebSocketOpenArgs getOpenArgs()
        {
            return _openArgs;
        }

        [LineNumberTable(29)]
        public virtual WebSocketStatusCode getStatusCode()
        {
            return _statusCode;
        }
    }
}
