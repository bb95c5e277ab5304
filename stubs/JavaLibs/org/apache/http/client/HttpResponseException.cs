// Stand-in for Apache HttpClient (org.apache.http.client.HttpResponseException): an HTTP status carried as an IOException.
namespace org.apache.http.client
{
    public class HttpResponseException : global::java.io.IOException
    {
        private readonly int statusCode;
        private readonly string reasonPhrase;

        public HttpResponseException(int statusCode, string reasonPhrase)
            : base("status code: " + statusCode + (string.IsNullOrEmpty(reasonPhrase) ? "" : ", reason phrase: " + reasonPhrase))
        {
            this.statusCode = statusCode;
            this.reasonPhrase = reasonPhrase;
        }

        public virtual int getStatusCode() => statusCode;
        public virtual string getReasonPhrase() => reasonPhrase;
    }
}
