// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.URLConnection.
namespace java.net
{
    public abstract class URLConnection : java.lang.Object
    {
        protected URL url;
        protected bool doOutput;
        protected bool useCaches = true;
        protected int connectTimeout;
        protected int readTimeout;

        protected URLConnection(URL url)
        {
            this.url = url;
        }

        public URL getURL() => url;
        public virtual void setDoOutput(bool dooutput) => doOutput = dooutput;
        protected bool doInput = true;
        public virtual void setDoInput(bool doinput) => doInput = doinput;
        public virtual bool getDoInput() => doInput;
        public virtual bool getDoOutput() => doOutput;
        public virtual void setUseCaches(bool usecaches) => useCaches = usecaches;
        public virtual void setConnectTimeout(int timeout) => connectTimeout = timeout;
        public virtual int getConnectTimeout() => connectTimeout;
        public virtual void setReadTimeout(int timeout) => readTimeout = timeout;
        public virtual int getReadTimeout() => readTimeout;
        // As in Java: connect is the subclass's; the request properties are kept here; the streams are unsupported
        // unless a subclass provides them; the header getters read what getHeaderField gives (none here).
        public virtual void connect()
        {
        }
        private readonly global::System.Collections.Generic.Dictionary<string, string> requests = new global::System.Collections.Generic.Dictionary<string, string>(global::System.StringComparer.OrdinalIgnoreCase);
        public virtual void setRequestProperty(string key, string value)
        {
            if (key == null)
            {
                throw new java.lang.NullPointerException("key is null");
            }
            requests[key] = value;
        }
        public virtual string getRequestProperty(string key) => key != null && requests.TryGetValue(key, out var v) ? v : null;
        public virtual java.io.InputStream getInputStream() => throw new UnknownServiceException("protocol doesn't support input");
        public virtual java.io.OutputStream getOutputStream() => throw new UnknownServiceException("protocol doesn't support output");
        public virtual string getHeaderField(string name) => null;
        public virtual string getHeaderField(int n) => null;
        public virtual string getHeaderFieldKey(int n) => null;
        public virtual string getContentType() => getHeaderField("content-type");
        public virtual string getContentEncoding() => getHeaderField("content-encoding");
        public virtual long getContentLengthLong() => long.TryParse(getHeaderField("content-length"), out var n) ? n : -1;
        public virtual int getContentLength()
        {
            long n = getContentLengthLong();
            return n > int.MaxValue ? -1 : (int)n;
        }
    }
}
