/*
 * Holds a close request: the status code, reason and completion callback that
 * WebSocketBase.raiseCloseComplete reads. A new instance starts as a normal close with an empty
 * reason and no callback.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class WebSocketCloseArgs : Dynamic
    {
        private IAction1 _onComplete;
        
        private string _reason;
        
        private WebSocketStatusCode _statusCode;
        
        
        public virtual IAction1 getOnComplete()
        {
            return _onComplete;
        }
        
        
        public virtual WebSocketStatusCode getStatusCode()
        {
            return _statusCode;
        }
        
        public virtual string getReason()
        {
            return _reason;
        }
        
        
        public virtual void setStatusCode(WebSocketStatusCode value)
        {
            _statusCode = value;
        }
        
        public virtual void setReason(string value)
        {
            _reason = value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSocketCloseArgs()
        {
            // The defaults go through the virtual setters, so a subclass override of setStatusCode
            // or setReason already runs during construction.
            setStatusCode(WebSocketStatusCode.Normal);
            setReason(StringExtensions.empty);
        }
        
        public virtual void setOnComplete(IAction1 value)
        {
            _onComplete = value;
        }
    }
}
