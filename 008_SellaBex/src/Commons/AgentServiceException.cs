using System;

namespace Evsazo.Agent.Commons
{
    /// <summary>
    /// The agent service can't do what was asked (it is not running, or it failed); the message
    /// is a translation key or a text for the user.
    /// </summary>
    [Serializable]
    public class AgentServiceException : Exception
    {
        public AgentServiceException()
        {
        }

        public AgentServiceException(string message) : base(message)
        {
        }

        public AgentServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected AgentServiceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
