/*
 * Empty JsonObject message with no fields, only a parameterless constructor.
 */
using NamedPipeWrapper.Json;

namespace Evsazo.Agent.BL.UserProxy
{
    public class UserLock : JsonObject
    {
        public UserLock()
        {
        }
    }
}
