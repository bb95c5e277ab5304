/*
 * Accept failure arguments: TcpOutputArgs plus an exception, which stays null until setException
 * is called.
 */
using System;
using java.lang;

namespace valmebex
{
    public class TcpAcceptFailureArgs : TcpOutputArgs
    {
        private java.lang.Exception _exception;

        public virtual java.lang.Exception getException()
        {
            return _exception;
        }

        public virtual void setException(java.lang.Exception value)
        {
            _exception = value;
        }
    }
}
