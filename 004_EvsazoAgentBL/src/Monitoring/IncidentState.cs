/*
 * Integer codes for incident state: zero for good, one for bad.
 */
namespace Evsazo.Agent.BL.Monitoring
{
    public static class IncidentState
    {
        public const int Good = 0;
        public const int Bad = 1;
    }
}
