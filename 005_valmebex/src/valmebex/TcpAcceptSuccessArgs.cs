/*
 * Accept success arguments: TcpOutputArgs plus the accepted TcpSocket, null until setAcceptSocket
 * is called.
 */
using java.lang;

namespace valmebex
{
    public class TcpAcceptSuccessArgs : TcpOutputArgs
    {
        private TcpSocket _acceptSocket;

        public virtual TcpSocket getAcceptSocket()
        {
            return _acceptSocket;
        }

        public virtual void setAcceptSocket(TcpSocket value)
        {
            _acceptSocket = value;
        }
    }
}
