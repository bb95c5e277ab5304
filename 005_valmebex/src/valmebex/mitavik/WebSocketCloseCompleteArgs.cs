/*
 * Result handed to a close completion callback: the original WebSocketCloseArgs plus the status
 * code and reason of the finished close. WebSocketBase.raiseCloseComplete fills every field
 * through the setters before invoking the callback; nothing is validated.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class WebSocketCloseCompleteArgs : Dynamic
    {
        /// <summary>
        /// Refers back to the caller's request so the callback can compare the requested close with
        /// the actual status and reason.
        /// </summary>
        private WebSocketCloseArgs _closeArgs;
        
        private string _reason;
        
        private WebSocketStatusCode _statusCode;
        
        
        public virtual void setCloseArgs(WebSocketCloseArgs value)
        {
            _closeArgs = value;
        }
        
        public virtual void setStatusCode(WebSocketStatusCode value)
        {
            _statusCode = value;
        }
        
        public virtual void setReason(string value)
        {
            _reason = value;
        }
        
        
        public virtual WebSocketStatusCode getStatusCode()
        {
            return _statusCode;
        }
        
        public virtual WebSocketCloseArgs getCloseArgs()
        {
            return _closeArgs;
        }
        
        public virtual string getReason()
        {
            return _reason;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSocketCloseCompleteArgs()
        {
        }
    }
}
