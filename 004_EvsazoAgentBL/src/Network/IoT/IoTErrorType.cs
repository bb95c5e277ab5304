/*
 * Categories of IoT errors, from initialization through configuration, valued zero to four.
 */
namespace Evsazo.Agent.BL.Network.IoT
{
    public enum IoTErrorType
    {
        Initialization,
        Connection,
        Certificate,
        Message,
        Configuration
    }
}
