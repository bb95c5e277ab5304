// Stand-in for the Java class library as IKVM exposes it to .NET: java.net.HttpURLConnection over System.Net.HttpWebRequest.
// The request is sent when the response is first asked for (getResponseCode, getInputStream, ...); the body written to
// getOutputStream is buffered until then. As in Java, getInputStream throws for a status of 400 or more and getErrorStream
// then gives the body.
namespace java.net
{
    public class HttpURLConnection : URLConnection
    {
        public const int HTTP_OK = 200;
        public const int HTTP_CREATED = 201;
        public const int HTTP_ACCEPTED = 202;
        public const int HTTP_NO_CONTENT = 204;
        public const int HTTP_BAD_REQUEST = 400;
        public const int HTTP_UNAUTHORIZED = 401;
        public const int HTTP_FORBIDDEN = 403;
        public const int HTTP_NOT_FOUND = 404;
        public const int HTTP_INTERNAL_ERROR = 500;

        private string method = "GET";
        private readonly global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>> requestProperties = new global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, string>>();
        private java.io.ByteArrayOutputStream body;
        private bool sent;
        private global::System.Exception failure;
        private int responseCode = -1;
        private string responseMessage;
        private byte[] responseBody;

        protected internal HttpURLConnection(URL url) : base(url)
        {
        }

        public virtual void setRequestMethod(string method)
        {
            if (sent)
            {
                throw new java.lang.IllegalStateException("Already connected");
            }
            switch (method)
            {
                case "GET": case "POST": case "HEAD": case "OPTIONS": case "PUT": case "DELETE": case "TRACE":
                    this.method = method;
                    break;
                default:
                    throw new ProtocolException("Invalid HTTP method: " + method);
            }
        }

        public virtual string getRequestMethod() => method;

        /// <summary>Sets a request header, replacing one of the same name (names compare without case).</summary>
        public override void setRequestProperty(string key, string value)
        {
            if (sent)
            {
                throw new java.lang.IllegalStateException("Already connected");
            }
            if (key == null)
            {
                throw new java.lang.NullPointerException("key is null");
            }
            requestProperties.RemoveAll(p => string.Equals(p.Key, key, global::System.StringComparison.OrdinalIgnoreCase));
            requestProperties.Add(new global::System.Collections.Generic.KeyValuePair<string, string>(key, value));
        }

        public override string getRequestProperty(string key)
        {
            foreach (var p in requestProperties)
            {
                if (string.Equals(p.Key, key, global::System.StringComparison.OrdinalIgnoreCase))
                {
                    return p.Value;
                }
            }
            return null;
        }

        public override java.io.OutputStream getOutputStream()
        {
            if (!doOutput)
            {
                throw new ProtocolException("cannot write to a URLConnection if doOutput=false - call setDoOutput(true)");
            }
            if (sent)
            {
                throw new ProtocolException("Cannot write output after reading input.");
            }
            if (method == "GET")
            {
                method = "POST";
            }
            if (body == null)
            {
                body = new java.io.ByteArrayOutputStream();
            }
            return body;
        }

        public virtual int getResponseCode()
        {
            Send();
            return responseCode;
        }

        public virtual string getResponseMessage()
        {
            Send();
            return responseMessage;
        }

        public override java.io.InputStream getInputStream()
        {
            Send();
            if (responseCode >= 400)
            {
                if (responseCode == HTTP_NOT_FOUND || responseCode == 410)
                {
                    throw new java.io.FileNotFoundException(url.toString());
                }
                throw new java.io.IOException("Server returned HTTP response code: " + responseCode + " for URL: " + url.toString());
            }
            return new java.io.ByteArrayInputStream(responseBody ?? new byte[0]);
        }

        private global::System.Net.WebHeaderCollection responseHeaders;
        private global::System.Version responseVersion;

        /// <summary>As in Java: field 0 is the status line (with a null key), then the response headers in order.</summary>
        public override string getHeaderField(int n)
        {
            Send();
            if (n == 0)
            {
                return "HTTP/" + responseVersion + " " + responseCode + " " + responseMessage;
            }
            return responseHeaders != null && n - 1 < responseHeaders.Count ? responseHeaders.Get(n - 1) : null;
        }

        public override string getHeaderFieldKey(int n)
        {
            Send();
            return n > 0 && responseHeaders != null && n - 1 < responseHeaders.Count ? responseHeaders.GetKey(n - 1) : null;
        }

        public override string getHeaderField(string name)
        {
            Send();
            return name == null ? getHeaderField(0) : responseHeaders?[name];
        }

        public virtual java.io.InputStream getErrorStream()
        {
            if (!sent || responseCode < 400)
            {
                return null;
            }
            return new java.io.ByteArrayInputStream(responseBody ?? new byte[0]);
        }

        public virtual void disconnect()
        {
        }

        private void Send()
        {
            if (sent)
            {
                if (failure != null)
                {
                    throw failure;
                }
                return;
            }
            sent = true;
            var request = (global::System.Net.HttpWebRequest)global::System.Net.WebRequest.Create(url.ToUri());
            request.Method = method;
            request.AllowAutoRedirect = true;
            request.KeepAlive = false;
            if (connectTimeout > 0)
            {
                request.Timeout = connectTimeout;
            }
            if (readTimeout > 0)
            {
                request.ReadWriteTimeout = readTimeout;
            }
            foreach (var p in requestProperties)
            {
                SetHeader(request, p.Key, p.Value ?? "");
            }
            try
            {
                if (body != null)
                {
                    byte[] bytes = body.toByteArray();
                    request.ContentLength = bytes.Length;
                    using (var rs = request.GetRequestStream())
                    {
                        rs.Write(bytes, 0, bytes.Length);
                    }
                }
                using (var response = (global::System.Net.HttpWebResponse)request.GetResponse())
                {
                    Read(response);
                }
            }
            catch (global::System.Net.WebException ex) when (ex.Response is global::System.Net.HttpWebResponse errorResponse)
            {
                using (errorResponse)
                {
                    Read(errorResponse);
                }
            }
            catch (global::System.Net.WebException ex)
            {
                switch (ex.Status)
                {
                    case global::System.Net.WebExceptionStatus.NameResolutionFailure:
                        failure = new UnknownHostException(url.getHost());
                        break;
                    case global::System.Net.WebExceptionStatus.Timeout:
                        failure = new SocketTimeoutException(ex.Message);
                        break;
                    case global::System.Net.WebExceptionStatus.ConnectFailure:
                        failure = new ConnectException("Connection refused: " + ex.Message);
                        break;
                    default:
                        failure = new java.io.IOException(ex.Message, ex);
                        break;
                }
                // as in Java, every later call fails the same way
                throw failure;
            }
        }

        private void Read(global::System.Net.HttpWebResponse response)
        {
            responseCode = (int)response.StatusCode;
            responseMessage = response.StatusDescription;
            responseHeaders = response.Headers;
            responseVersion = response.ProtocolVersion;
            using (var s = response.GetResponseStream())
            using (var ms = new global::System.IO.MemoryStream())
            {
                if (s != null)
                {
                    s.CopyTo(ms);
                }
                responseBody = ms.ToArray();
            }
        }

        private static void SetHeader(global::System.Net.HttpWebRequest request, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-type": request.ContentType = value; break;
                case "accept": request.Accept = value; break;
                case "user-agent": request.UserAgent = value; break;
                case "connection": break;
                case "content-length": break;
                case "host": request.Host = value; break;
                case "referer": request.Referer = value; break;
                case "expect": request.Expect = value; break;
                default: request.Headers[name] = value; break;
            }
        }
    }
}
