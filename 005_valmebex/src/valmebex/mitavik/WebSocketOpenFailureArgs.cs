/*
 * Result handed to an open failure callback: the original WebSocketOpenArgs, a status code and the
 * exception that caused the failure. WebSocketBase.raiseOpenFailure fills all three before
 * invoking the callback. The exception is passed as given and may be null.
 */
using System.Runtime.CompilerServices;
using java.lang;

namespace valmebex.mitavik
{
    public class WebSocketOpenFailureArgs : Dynamic
    {
        /// <summary>
        /// A java.lang.Exception, not a System.Exception, because it is imported from java.lang.
        /// </summary>
        private Exception _exception;
        
        private WebSocketOpenArgs _openArgs;
        
        private WebSocketStatusCode _statusCode;
        
        
        public virtual void setOpenArgs(WebSocketOpenArgs value)
        {
            _openArgs = value;
        }
        
        public virtual void setStatusCode(WebSocketStatusCode value)
        {
            _statusCode = value;
        }
        
        public virtual void setException(Exception value)
        {
            _exception = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSocketOpenFailureArgs()
        {
        }
        
        public virtual Exception getException()
        {
            return _exception;
        }
        
        
        public virtual WebSocketOpenArgs getOpenArgs()
        {
            return _openArgs;
        }
        
        
        public virtual WebSocketStatusCode getStatusCode()
        {
            return _statusCode;
        }
    }
}
