// Stand-in for Jackson (com.fasterxml.jackson.core.JsonProcessingException, thrown by ObjectMapper): an IOException.
namespace com.fasterxml.jackson.databind
{
    public class JsonProcessingException : global::java.io.IOException
    {
        public JsonProcessingException(string message) : base(message) { }

        public JsonProcessingException(string message, System.Exception cause) : base(message, cause) { }
    }
}
