/*
 * A URLConnection used only as a response record. It never connects; instead, setters store the
 * status code, content type, content length, headers and URL. The overridden getContentLength and
 * getContentType return the stored values rather than reading any stream. A new instance has a
 * null URL, an empty header map, zero length and status, and a null content type.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.net;
using java.util;

namespace valmebex.mitavik
{
	public class WebSocketMockResponse : URLConnection
	{
	    /// <summary>
	    /// Returned live by getHeaders; callers fill it by mutation.
	    /// </summary>
	    private HashMap _headers;
	    
	    private int _contentLength;
	    
	    private int _statusCode;
	    
	    private string _contentType;

        [MethodImpl(MethodImplOptions.NoInlining)]
	    public WebSocketMockResponse() : this((URL)null)
	    {
	    }
	    
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public virtual void setResponseUri(URI uri)
	    {
	        try
	        {
	            // A failed URI-to-URL conversion is swallowed, and the URL stays as it was.
	            url = uri.toURL();
	        }
	        catch (global::System.Exception)
	        {
	        }
	    }
	    
	    
	    public virtual void setStatusCode(int statusCode)
	    {
	        _statusCode = statusCode;
	    }
	    
	    
	    public virtual void setContentType(string contentType)
	    {
	        _contentType = contentType;
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
	    public virtual void setContentLength(long contentLength)
	    {
	        // The long is narrowed to int and keeps only its low 32 bits, so lengths above
	        // Integer.MAX_VALUE wrap. For example, 5,000,000,000 becomes 705,032,704, and
	        // 3,000,000,000 becomes negative.
	        _contentLength = new Long(contentLength).intValue();
	    }

        
        public virtual HashMap getHeaders()
        {
            return _headers;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal WebSocketMockResponse(URL url) : base(url)
        {
            _headers = new HashMap();
            // Zero stands for "not set" for both length and status, because the class has no
            // separate flag for them.
            _contentLength = 0;
            _statusCode = 0;
        }
        
        public override void connect()
        {
        }
        
        
        /// <summary>
        /// Overrides URLConnection so that the value from setContentLength is returned directly,
        /// not one taken from headers.
        /// </summary>
        public override int getContentLength()
        {
            return _contentLength;
        }
        
        
        public virtual int getStatusCode()
        {
            return _statusCode;
        }
        
        
        public override string getContentType()
        {
            return _contentType;
        }
	}
}
