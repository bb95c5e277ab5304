// Stand-in for the Cassia library (not served): entry point that hands out the local terminal server.
namespace Cassia
{
    public class TerminalServicesManager
    {
        public ITerminalServer GetLocalServer()
        {
            return new LocalTerminalServer();
        }
    }
}
