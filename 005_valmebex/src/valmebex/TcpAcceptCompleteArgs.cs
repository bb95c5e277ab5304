/*
 * Completion arguments for an accept; they add nothing to TcpOutputArgs.
 */
using java.lang;

namespace valmebex
{
    public class TcpAcceptCompleteArgs : TcpOutputArgs
    {
    }
}
