// Stand-in for the Cassia library (not served): a terminal server whose sessions can be listed.
using System;
using System.Collections.Generic;

namespace Cassia
{
    public interface ITerminalServer : IDisposable
    {
        void Open();
        IList<ITerminalServicesSession> GetSessions();
    }
}
