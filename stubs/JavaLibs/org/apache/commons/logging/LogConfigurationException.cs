// Stand-in for Apache Commons Logging (org.apache.commons.logging.LogConfigurationException).
namespace org.apache.commons.logging
{
    public class LogConfigurationException : global::java.lang.RuntimeException
    {
        public LogConfigurationException(string message) : base(message) { }

        public LogConfigurationException(string message, System.Exception cause) : base(message, cause) { }
    }
}
