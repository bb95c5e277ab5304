/*
 * Reports a failure on an open WebSocket stream: the exception raised, a close status code and the
 * open arguments of the affected connection. Each field stays null until its setter runs, so a
 * handler reading them must allow for null.
 */
using System;
using ikvm.runtime;

namespace valmebex.mitavik
{
    public class WebSocketStreamFailureArgs
        : Dynamic
    {
        private java.lang.Exception _exception;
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

        public virtual void setException(java.lang.Exception value)
        {
            _exception = value;
        }

        public virtual java.lang.Exception getException()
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
