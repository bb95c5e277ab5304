/*
 * A URLConnection used only as a request record. It never opens a connection and holds an
 * HTTP-style method name, a header map and a URL set later from a URI. The public constructor
 * starts with a null URL and an empty header map.
 */
using System.Runtime.CompilerServices;
using java.net;
using java.util;

namespace valmebex.mitavik
{
    public class WebSocketMockRequest : URLConnection
    {
        
        private HashMap _headers;
        
        private string _method;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebSocketMockRequest() : this((URL)null)
        {
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setRequestUri(URI uri)
        {
            try
            {
                // If the URI cannot be turned into a URL, for example because it is relative, the
                // exception is swallowed and url keeps its previous value, possibly null.
                url = uri.toURL();
            }
            catch (global::System.Exception)
            {
            }
        }
        
        public virtual void setMethod(string method)
        {
            _method = method;
        }

        
        /// <summary>
        /// Returns the live map, so headers are added by mutating it; there is no setter.
        /// </summary>
        public virtual HashMap getHeaders()
        {
            return _headers;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal WebSocketMockRequest(URL url) : base(url)
        {
            _headers = new HashMap();
        }
        
        /// <summary>
        /// Deliberately empty, so calling connect never touches the network.
        /// </summary>
        public override void connect()
        {
        }
        
        
        public virtual string getMethod()
        {
            return _method;
        }
    }
}
