// Stand-in for the nv-websocket-client library (com.neovisionaries.ws.client.WebSocketFactory).
namespace com.neovisionaries.ws.client
{
    public class WebSocketFactory
    {
        private int connectionTimeout;

        public virtual WebSocketFactory setConnectionTimeout(int timeout) { connectionTimeout = timeout; return this; }
        public virtual int getConnectionTimeout() => connectionTimeout;

        public virtual WebSocket createSocket(string uri)
        {
            if (uri == null) throw new global::java.lang.IllegalArgumentException("The given URI is null.");
            return new WebSocket(uri, connectionTimeout);
        }
    }
}
