// Stand-in for the nv-websocket-client library (com.neovisionaries.ws.client.WebSocketException).
namespace com.neovisionaries.ws.client
{
    public class WebSocketException : global::java.lang.Exception
    {
        public WebSocketException(string message) : base(message) { }

        public WebSocketException(string message, System.Exception cause) : base(message, cause) { }
    }
}
