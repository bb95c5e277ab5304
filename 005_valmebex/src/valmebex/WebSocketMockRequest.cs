using java.net;
using java.util;

namespace valmebex
{
    /// <summary>
    /// The WebSocket handshake request shown to OnRequestCreated as a URLConnection: request URI,
    /// method and headers (the headers are sent with the handshake). Written from its caller
    /// (WebSocket).
    /// </summary>
    public class WebSocketMockRequest : URLConnection
    {
        private URI _requestUri;

        private string _method;

        private HashMap _headers;

        public WebSocketMockRequest() : base((URL)null)
        {
            _headers = new HashMap();
        }

        public virtual URI getRequestUri()
        {
            return _requestUri;
        }

        public virtual void setRequestUri(URI uri)
        {
            _requestUri = uri;
        }

        public virtual string getMethod()
        {
            return _method;
        }

        public virtual void setMethod(string method)
        {
            _method = method;
        }

        public virtual HashMap getHeaders()
        {
            return _headers;
        }

        /// <summary>
        /// The handshake goes over WebSocket's own socket, so there is nothing to connect here.
        /// </summary>
        public override void connect()
        {
        }
    }
}
