using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Evsazo.Agent.BL.Network.IoT
{
    /// <summary>
    /// AWS Signature Version 4 signer that puts the authorization into the query string
    /// (a presigned URL), as IoTWebSocketHelper uses it for the MQTT-over-websocket endpoint.
    /// </summary>
    public class AWS4SignerForQueryParameterAuth
    {
        public const string SCHEME = "AWS4";
        public const string ALGORITHM = "HMAC-SHA256";
        public const string TERMINATOR = "aws4_request";
        public const string ISO8601BasicFormat = "yyyyMMddTHHmmssZ";
        public const string DateStringFormat = "yyyyMMdd";
        public const string EMPTY_BODY_SHA256 = "e3b0c44298fc1c149afbf4c8996fb92427ae41e4649b934ca495991b7852b855";

        public const string X_Amz_Algorithm = "X-Amz-Algorithm";
        public const string X_Amz_Credential = "X-Amz-Credential";
        public const string X_Amz_Date = "X-Amz-Date";
        public const string X_Amz_Expires = "X-Amz-Expires";
        public const string X_Amz_SignedHeaders = "X-Amz-SignedHeaders";
        public const string X_Amz_Signature = "X-Amz-Signature";
        public const string X_Amz_Security_Token = "X-Amz-Security-Token";

        public Uri EndpointUri { get; set; }
        public string HttpMethod { get; set; }
        public string Service { get; set; }
        public string Region { get; set; }
        public DateTime RequestDateTimeUtc { get; set; }

        /// <summary>
        /// Builds the presigned URL: the signing parameters (plus queryParameters) are signed with
        /// the host header only and an empty body; the session token is appended after signing.
        /// </summary>
        public string ComputeSignedUrl(IDictionary<string, string> queryParameters, int expiresSeconds, string awsAccessKey,
            string awsSecretKey, string sessionToken, bool includePortInHost, string scheme)
        {
            DateTime requestDateTime = RequestDateTimeUtc == default(DateTime) ? DateTime.UtcNow : RequestDateTimeUtc.ToUniversalTime();
            string dateTimeStamp = requestDateTime.ToString(ISO8601BasicFormat, System.Globalization.CultureInfo.InvariantCulture);
            string dateStamp = requestDateTime.ToString(DateStringFormat, System.Globalization.CultureInfo.InvariantCulture);

            string host = includePortInHost ? EndpointUri.Host + ":" + EndpointUri.Port : EndpointUri.Host;
            var headers = new SortedDictionary<string, string>(StringComparer.Ordinal) { { "host", host } };
            string signedHeaders = string.Join(";", headers.Keys);
            string canonicalHeaders = string.Concat(headers.Select(h => h.Key + ":" + h.Value.Trim() + "\n"));

            string scope = string.Format("{0}/{1}/{2}/{3}", dateStamp, Region, Service, TERMINATOR);

            var parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);
            if (queryParameters != null)
            {
                foreach (var p in queryParameters)
                    parameters[p.Key] = p.Value;
            }
            parameters[X_Amz_Algorithm] = SCHEME + "-" + ALGORITHM;
            parameters[X_Amz_Credential] = awsAccessKey + "/" + scope;
            parameters[X_Amz_Date] = dateTimeStamp;
            parameters[X_Amz_Expires] = expiresSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
            parameters[X_Amz_SignedHeaders] = signedHeaders;

            string canonicalQueryString = string.Join("&", parameters.Select(p => UrlEncode(p.Key) + "=" + UrlEncode(p.Value)));
            string canonicalUri = CanonicalResourcePath(EndpointUri);

            string canonicalRequest = string.Join("\n", HttpMethod, canonicalUri, canonicalQueryString, canonicalHeaders,
                signedHeaders, EMPTY_BODY_SHA256);

            string stringToSign = SCHEME + "-" + ALGORITHM + "\n" + dateTimeStamp + "\n" + scope + "\n" + ToHex(Hash(canonicalRequest));

            byte[] key = Hmac(Encoding.UTF8.GetBytes(SCHEME + awsSecretKey), dateStamp);
            key = Hmac(key, Region);
            key = Hmac(key, Service);
            key = Hmac(key, TERMINATOR);
            string signature = ToHex(Hmac(key, stringToSign));

            string url = scheme + "://" + host + canonicalUri + "?" + canonicalQueryString + "&" + X_Amz_Signature + "=" + signature;
            if (!string.IsNullOrEmpty(sessionToken))
            {
                url += "&" + X_Amz_Security_Token + "=" + UrlEncode(sessionToken);
            }
            return url;
        }

        private static string CanonicalResourcePath(Uri endpointUri)
        {
            string path = endpointUri.AbsolutePath;
            if (string.IsNullOrEmpty(path))
                return "/";
            // Each segment is encoded on its own so the separators stay.
            return string.Join("/", path.Split('/').Select(s => UrlEncode(Uri.UnescapeDataString(s))));
        }

        /// <summary>
        /// RFC 3986 encoding: only unreserved characters stay as they are.
        /// </summary>
        public static string UrlEncode(string data)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(data ?? ""))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
                    sb.Append(c);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        private static byte[] Hash(string data)
        {
            using (var sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(data));
        }

        private static byte[] Hmac(byte[] key, string data)
        {
            using (var hmac = new HMACSHA256(key))
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
        }

        private static string ToHex(byte[] data)
        {
            var sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
