using java.net;
using java.util;

namespace valmebex
{
    /// <summary>
    /// The WebSocket handshake response shown to OnResponseReceived as a URLConnection: response
    /// URI, status code, content type and length, and the other headers. Written from its caller
    /// (WebSocket).
    /// </summary>
    public class WebSocketMockResponse : URLConnection
    {
        private URI _responseUri;

        private int _statusCode;

        private string _contentType;

        private long _contentLength;

        private HashMap _headers;

        public WebSocketMockResponse() : base((URL)null)
        {
            _headers = new HashMap();
        }

        public virtual URI getResponseUri()
        {
            return _responseUri;
        }

        public virtual void setResponseUri(URI uri)
        {
            _responseUri = uri;
        }

        public virtual int getStatusCode()
        {
            return _statusCode;
        }

        public virtual void setStatusCode(int value)
        {
            _statusCode = value;
        }

        public override string getContentType()
        {
            return _contentType;
        }

        public virtual void setContentType(string value)
        {
            _contentType = value;
        }

        public override long getContentLengthLong()
        {
            return _contentLength;
        }

        public virtual void setContentLength(long value)
        {
            _contentLength = value;
        }

        public virtual HashMap getHeaders()
        {
            return _headers;
        }

        public override void connect()
        {
        }
    }
}
