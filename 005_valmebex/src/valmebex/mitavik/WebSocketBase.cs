/*
 * Turns connection events into calls to the callbacks a caller registered on close or open args
 * objects. Each protected raise method checks that the args object and the matching callback are
 * both non-null and otherwise does nothing. It then builds a fresh event-args object that links
 * back to the original args plus the event details, and invokes the callback on the calling
 * thread. The only shared state is a static logger, created once by the static constructor and
 * used to record stream failures.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.lang;

namespace valmebex.mitavik
{
    public class WebSocketBase : Object
    {
        /// <summary>
        /// Static and shared by every instance; assigned in the static constructor, so it is set
        /// before any raise method can run.
        /// </summary>
        private static ILog __log;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseCloseComplete(WebSocketCloseArgs closeArgs, WebSocketStatusCode statusCode, string reason)
        {
            // A null closeArgs or a missing onComplete callback makes this a silent no-op, so
            // callers need no null checks of their own.
            if (closeArgs != null && (closeArgs.getOnComplete() != null))
            {
                WebSocketCloseCompleteArgs wrapCloseCompleteArgs = new WebSocketCloseCompleteArgs();
                // The wrapper keeps the original closeArgs so the callback can reach what the
                // caller passed in. Status and reason come from the parameters, which may differ
                // from the values stored on closeArgs.
                wrapCloseCompleteArgs.setCloseArgs(closeArgs);
                wrapCloseCompleteArgs.setStatusCode(statusCode);
                wrapCloseCompleteArgs.setReason(reason);
                closeArgs.getOnComplete().invoke(wrapCloseCompleteArgs);
            }
            return;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseOpenFailure(WebSocketOpenArgs openArgs, WebSocketStatusCode statusCode, Exception exception)
        {
            if (openArgs != null && (openArgs.getOnFailure() != null))
            {
                WebSocketOpenFailureArgs wrapOpenFailureArgs = new WebSocketOpenFailureArgs();
                wrapOpenFailureArgs.setOpenArgs(openArgs);
                wrapOpenFailureArgs.setStatusCode(statusCode);
                wrapOpenFailureArgs.setException(exception);
                openArgs.getOnFailure().invoke(wrapOpenFailureArgs);
            }
            return;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseOpenSuccess(WebSocketOpenArgs openArgs)
        {
            // Only onSuccess is consulted; a failure callback on the same args is not called here.
            if ((openArgs != null) && (openArgs.getOnSuccess() != null))
            {
                WebSocketOpenSuccessArgs wrapOpenSuccessArgs = new WebSocketOpenSuccessArgs();
                wrapOpenSuccessArgs.setOpenArgs(openArgs);
                openArgs.getOnSuccess().invoke(wrapOpenSuccessArgs);
            }
            return;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseReceive(WebSocketOpenArgs openArgs, string textMessage, byte[] binaryMessage)
        {
            // textMessage and binaryMessage are passed through unchanged, so either may be null.
            // The callback must check which one carries the payload.
            if ((openArgs != null) && (openArgs.getOnReceive() != null))
            {
                WebSocketReceiveArgs wrapReceiveArgs = new WebSocketReceiveArgs();
                wrapReceiveArgs.setOpenArgs(openArgs);
                wrapReceiveArgs.setTextMessage(textMessage);
                wrapReceiveArgs.setBinaryMessage(binaryMessage);
                openArgs.getOnReceive().invoke(wrapReceiveArgs);
            }
            return;
        }
        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void raiseStreamFailure(WebSocketOpenArgs openArgs, WebSocketStatusCode statusCode, Exception exception)
        {
            // Logging comes before the null checks, so a stream failure is recorded even when
            // openArgs or its onStreamFailure callback is null.
            __log.error("Websocket Stream failure.", exception);
            if ((openArgs != null) && (openArgs.getOnStreamFailure() != null))
            {
                WebSocketStreamFailureArgs wrapStreamFailureArgs = new WebSocketStreamFailureArgs();
                wrapStreamFailureArgs.setOpenArgs(openArgs);
                wrapStreamFailureArgs.setStatusCode(statusCode);
                wrapStreamFailureArgs.setException(exception);
                openArgs.getOnStreamFailure().invoke(wrapStreamFailureArgs);
            }
            return;
        }
        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSocketBase()
        {
        }
        
        
        static WebSocketBase()
        {
            __log = Log.getLogger(ClassLiteral<WebSocketBase>.Value);
        }
    }
}
