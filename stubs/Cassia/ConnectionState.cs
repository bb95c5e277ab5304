// Stand-in for the Cassia library (not served): the session connection states, in wtsapi32's WTS_CONNECTSTATE_CLASS order.
namespace Cassia
{
    public enum ConnectionState
    {
        Active,
        Connected,
        ConnectQuery,
        Shadowing,
        Disconnected,
        Idle,
        Listening,
        Reset,
        Down,
        Initializing
    }
}
