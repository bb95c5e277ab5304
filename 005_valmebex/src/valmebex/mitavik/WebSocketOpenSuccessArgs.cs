/*
 * Result handed to an open success callback; it wraps only the original WebSocketOpenArgs, which
 * WebSocketBase.raiseOpenSuccess sets before invoking the callback.
 */
using System.Runtime.CompilerServices;

namespace valmebex.mitavik
{
    public class WebSocketOpenSuccessArgs : Dynamic
    {
        private WebSocketOpenArgs _openArgs;
        
        
        public virtual void setOpenArgs(WebSocketOpenArgs value)
        {
            _openArgs = value;
        }
        
        
        public virtual WebSocketOpenArgs getOpenArgs()
        {
            return _openArgs;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSocketOpenSuccessArgs()
        {
        }
    }
}
