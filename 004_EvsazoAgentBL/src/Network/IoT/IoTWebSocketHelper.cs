/*
 * Gets a device onto AWS IoT over WebSockets on port 443 in two steps. GetX509Credentials presents
 * the device certificate over mutual TLS to the IoT credential provider for a role alias, then
 * turns the JSON reply into a Credentials object holding an access key, secret, session token and
 * expiration. BuildWebSocketUrl uses those credentials to compute an AWS Signature Version 4
 * presigned wss URL for /mqtt by hand, through the private SHA-256 and HMAC helpers.
 * BuildWebSocketUrlWithAwsSigner returns the same kind of URL through
 * AWS4SignerForQueryParameterAuth instead.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net.Http;
using System.Net.WebSockets;
using System.Threading.Tasks;
using log4net;
using Newtonsoft.Json;

namespace Evsazo.Agent.BL.Network.IoT
{
    /// <summary>
    /// Helper class for AWS IoT WebSocket authentication over port 443
    /// </summary>
    public class IoTWebSocketHelper
    {
        /// <summary>
        /// Used in both the credential scope and the signing-key derivation; the signature only
        /// verifies if the same name appears in both.
        /// </summary>
        private const string AWS_IOT_SERVICE_NAME = "iotdevicegateway";
        private const string AWS_SIGNING_ALGORITHM = "AWS4-HMAC-SHA256";
        private static readonly ILog log = LogManager.GetLogger(typeof(IoTWebSocketHelper));

        /// <summary>
        /// Get temporary AWS credentials using X509 certificate
        /// </summary>
        public static async Task<Credentials> GetX509Credentials(
            string certificatePem,
            string privateKeyPem,
            string credentialProviderEndpoint,
            string roleAlias,
            string thingName,
            string region)
        {
            try
            {
                log.Info($"[IOT_WS] Getting X509 credentials for thing: {thingName}");

                // Create X509 certificate from PEM strings
                X509Certificate2 cert = IoTCertificateHelper.CreateCertificateFromPem(certificatePem, privateKeyPem);

                // Build credential provider URL
                string credentialUrl = $"https://{credentialProviderEndpoint}/role-aliases/{roleAlias}/credentials";
                log.Debug($"[IOT_WS] Credential provider URL: {credentialUrl}");

                // Create HTTP client with client certificate
                using (HttpClientHandler handler = new HttpClientHandler())
                {
                    // Manual mode makes the handler send the certificate added below, which the
                    // credential provider uses to identify the device.
                    handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    handler.ClientCertificates.Add(cert);

                    // The server certificate is accepted only when the platform reports no SSL
                    // policy errors.
                    handler.ServerCertificateCustomValidationCallback =
                        (httpRequestMessage, x509Certificate, x509Chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;

                    using (HttpClient httpClient = new HttpClient(handler))
                    {
                        // Each request gets 30 seconds before HttpClient cancels it.
                        httpClient.Timeout = TimeSpan.FromSeconds(30);
                        // Records whether the thing-name header was sent, so the retry below
                        // happens only when removing it could change the result.
                        bool addedThingHeader = false;

                        // Add thing name header
                        if (!string.IsNullOrWhiteSpace(thingName))
                        {
                            // Sent trimmed; a null, empty or whitespace thingName sends no header
                            // at all.
                            httpClient.DefaultRequestHeaders.Add("x-amzn-iot-thingname", thingName.Trim());
                            addedThingHeader = true;
                            log.Debug($"[IOT_WS] Added x-amzn-iot-thingname header: '{thingName.Trim()}'");
                        }

                        log.Debug($"[IOT_WS] Requesting credentials from: {credentialUrl}");

                        // Request credentials
                        HttpResponseMessage response = await httpClient.GetAsync(credentialUrl);

                        // There is at most one retry. It happens only when the header was sent and
                        // the body contains "Invalid thing name" (case-insensitive), and then the
                        // request is repeated without the header. Any other failure, or a failed
                        // retry, throws with the status code and body.
                        if (!response.IsSuccessStatusCode)
                        {
                            string errorContent = await response.Content.ReadAsStringAsync();

                            // If provider explicitly complains about invalid thing name, retry without the header
                            if (addedThingHeader && !string.IsNullOrEmpty(errorContent) &&
                                errorContent.IndexOf("Invalid thing name", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                log.Warn("[IOT_WS] Credential provider reported 'Invalid thing name'. Retrying without x-amzn-iot-thingname header...");
                                try
                                {
                                    httpClient.DefaultRequestHeaders.Remove("x-amzn-iot-thingname");
                                }
                                catch
                                {
                                }

                                response = await httpClient.GetAsync(credentialUrl);

                                if (!response.IsSuccessStatusCode)
                                {
                                    string retryErrorContent = await response.Content.ReadAsStringAsync();
                                    throw new Exception($"Failed to get credentials. Status: {response.StatusCode}, Body: {retryErrorContent}");
                                }
                            }
                            else
                            {
                                throw new Exception($"Failed to get credentials. Status: {response.StatusCode}, Body: {errorContent}");
                            }
                        }

                        // Reached with either the first successful response or the successful
                        // retry, since response is reassigned by the retry.
                        string responseBody = await response.Content.ReadAsStringAsync();
                        log.Debug("[IOT_WS] Received credentials response");

                        // Parse response
                        var credentialsResponse = JsonConvert.DeserializeObject<CredentialsResponse>(responseBody);

                        // A body that deserializes to null or lacks a credentials object is
                        // rejected rather than turned into empty credentials.
                        if (credentialsResponse?.credentials == null)
                        {
                            throw new Exception("Invalid credentials response format");
                        }

                        log.Info($"[IOT_WS] Successfully obtained temporary credentials, expiration: {credentialsResponse.credentials.expiration}");

                        // Fields are copied one to one; Expiration is parsed from the provider's
                        // string with DateTime.Parse under the current culture.
                        return new Credentials
                        {
                            AccessKeyId = credentialsResponse.credentials.accessKeyId,
                            SecretAccessKey = credentialsResponse.credentials.secretAccessKey,
                            SessionToken = credentialsResponse.credentials.sessionToken,
                            Expiration = DateTime.Parse(credentialsResponse.credentials.expiration)
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("[IOT_WS] Failed to get X509 credentials", ex);
                // Logged and rethrown, so callers receive the original exception.
                throw;
            }
        }

        /// <summary>
        /// Build presigned WebSocket URL with SigV4 signature
        /// </summary>
        public static string BuildWebSocketUrl(string endpoint, string region, Credentials credentials)
        {
            // Signs the bare endpoint, without a port in the host.
            return BuildWebSocketUrl(endpoint, region, credentials, false);
        }

        /// <summary>
        /// Build presigned WebSocket URL with SigV4 signature
        /// </summary>
        /// <param name="includePortInHost">Whether to include :443 in the host used for signing</param>
        public static string BuildWebSocketUrl(string endpoint, string region, Credentials credentials, bool includePortInHost)
        {
            try
            {
                log.Debug($"[IOT_WS] Building WebSocket URL for endpoint: {endpoint}");

                // Both timestamps come from one UtcNow reading, so the date in the credential
                // scope and X-Amz-Date cannot fall on different days.
                DateTime now = DateTime.UtcNow;
                string dateStamp = now.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                string amzDate = now.ToString("yyyyMMddTHHmmssZ", System.Globalization.CultureInfo.InvariantCulture);

                // HTTP method
                string method = "GET";

                // Canonical URI
                string canonicalUri = "/mqtt";

                // Query string parameters (must be sorted)
                var queryParams = new System.Collections.Generic.SortedDictionary<string, string>(StringComparer.Ordinal)
                {
                    { "X-Amz-Algorithm", AWS_SIGNING_ALGORITHM },
                    { "X-Amz-Credential", $"{credentials.AccessKeyId}/{dateStamp}/{region}/{AWS_IOT_SERVICE_NAME}/aws4_request" },
                    { "X-Amz-Date", amzDate },
                    { "X-Amz-Expires", "900" }, // 15 minutes
                    { "X-Amz-SignedHeaders", "host" }
                };

                // Build canonical query string
                string canonicalQueryString = string.Join("&", System.Linq.Enumerable.Select(System.Linq.Enumerable.OrderBy(queryParams, kvp => kvp.Key),
                    kvp => $"{Uri.EscapeDataString(kvp.Key)}={Uri.EscapeDataString(kvp.Value)}"));

                // Host header
                string host = includePortInHost ? $"{endpoint}:443" : endpoint;

                // Canonical headers
                string canonicalHeaders = $"host:{host}\n";
                // Only host is signed, matching X-Amz-SignedHeaders in the query. canonicalHeaders
                // already ends in a newline, so the canonical request has a blank line between the
                // header block and this list, as SigV4 expects.
                string signedHeaders = "host";

                // Payload hash (empty for GET request)
                string payloadHash = ComputeSHA256Hash("");

                // Create canonical request
                string canonicalRequest = $"{method}\n{canonicalUri}\n{canonicalQueryString}\n{canonicalHeaders}\n{signedHeaders}\n{payloadHash}";
                // The query part is sorted ordinally by key (Algorithm, Credential, Date, Expires,
                // SignedHeaders), and each key and value is escaped with Uri.EscapeDataString, so
                // the slashes in X-Amz-Credential appear as %2F; the server rebuilds this exact
                // string to check the signature.
                log.Debug($"[IOT_WS] Canonical request:\n{canonicalRequest}");
                log.Debug($"[IOT_WS] Date stamp: {dateStamp}, AMZ Date: {amzDate}");

                // Create string to sign
                string credentialScope = $"{dateStamp}/{region}/{AWS_IOT_SERVICE_NAME}/aws4_request";
                // The string to sign is the algorithm, X-Amz-Date, the credential scope and the
                // hex SHA-256 of the canonical request, one per line; the scope must equal the one
                // inside X-Amz-Credential.
                string canonicalRequestHash = ComputeSHA256Hash(canonicalRequest);
                string stringToSign = $"AWS4-HMAC-SHA256\n{amzDate}\n{credentialScope}\n{canonicalRequestHash}";
                log.Debug($"[IOT_WS] String to sign:\n{stringToSign}");

                // Calculate signing key
                byte[] signingKey = GetSignatureKey(credentials.SecretAccessKey, dateStamp, region, AWS_IOT_SERVICE_NAME);

                // Calculate signature
                string signature = BytesToHex(HmacSHA256(signingKey, stringToSign));
                // The signature is the lowercase hex HMAC-SHA256 of the string to sign under the
                // key derived from the secret, date, region and service.
                log.Debug($"[IOT_WS] Generated signature: {signature}");

                // Build final WebSocket URL
                string finalHost = includePortInHost ? $"{endpoint}:443" : endpoint;
                // The URL host equals the signed host, so with includePortInHost the :443 appears
                // in both; X-Amz-Signature is appended after the signed query string and is not
                // part of it.
                string wsUrl = $"wss://{finalHost}{canonicalUri}?{canonicalQueryString}&X-Amz-Signature={signature}";

                // Add session token if available (required for temporary credentials)
                if (!string.IsNullOrEmpty(credentials.SessionToken))
                {
                    // The session token is appended after signing and is absent from
                    // canonicalQueryString, so it is sent but not covered by the signature; it is
                    // skipped when the credentials carry none.
                    wsUrl += $"&X-Amz-Security-Token={Uri.EscapeDataString(credentials.SessionToken)}";
                }

                log.Info("[IOT_WS] WebSocket URL generated successfully");
                log.Debug($"[IOT_WS] WebSocket URL length: {wsUrl.Length}");
                log.Debug($"[IOT_WS] Endpoint: {endpoint}, Region: {region}, HostSigned: {finalHost}");
                log.Debug($"[IOT_WS] Method: {method}");
                log.Debug($"[IOT_WS] Canonical URI: {canonicalUri}");
                log.Debug($"[IOT_WS] Credential Scope: {credentialScope}");

                // Log the URL without showing sensitive session token
                int tokenIndex = wsUrl.IndexOf("X-Amz-Security-Token");
                // The debug copy is cut before the token when one is present, and otherwise before
                // the signature, so the logged URL never includes the session token.
                if (tokenIndex > 0)
                {
                    log.Debug($"[IOT_WS] WebSocket URL (truncated): {wsUrl.Substring(0, tokenIndex)}...");
                }
                else
                {
                    int signatureIndex = wsUrl.IndexOf("X-Amz-Signature");
                    if (signatureIndex > 0)
                    {
                        log.Debug($"[IOT_WS] WebSocket URL (without signature): {wsUrl.Substring(0, signatureIndex)}");
                    }
                }

                return wsUrl;
            }
            catch (Exception ex)
            {
                log.Error("[IOT_WS] Failed to build WebSocket URL", ex);
                throw;
            }
        }

        /// <summary>
        /// Build presigned WebSocket URL using the AWS query-parameter signer
        /// </summary>
        public static string BuildWebSocketUrlWithAwsSigner(string endpoint, string region, Credentials credentials, bool includePortInHost, int expiresSeconds = 299)
        {
            // EndpointUri gets an https scheme while "wss" is passed as the last argument to
            // ComputeSignedUrl; the default expiry here is 299 seconds, against the fixed 900 in
            // BuildWebSocketUrl.
            var signer = new AWS4SignerForQueryParameterAuth
            {
                EndpointUri = new Uri($"https://{endpoint}/mqtt"),
                HttpMethod = "GET",
                Service = AWS_IOT_SERVICE_NAME,
                Region = region,
                RequestDateTimeUtc = DateTime.UtcNow
            };

            string wsUrl = signer.ComputeSignedUrl(null, expiresSeconds, credentials.AccessKeyId, credentials.SecretAccessKey, credentials.SessionToken, includePortInHost, "wss");

            log.Info("[IOT_WS] WebSocket URL (AWS signer) generated successfully");
            log.Debug($"[IOT_WS] Endpoint: {endpoint}, Region: {region}, HostSigned: {(includePortInHost ? $"{endpoint}:443" : endpoint)}");

            return wsUrl;
        }

        /// <summary>
        /// Lowercase hex SHA-256 of the UTF-8 bytes; the empty input gives the payload hash used in
        /// every GET canonical request here.
        /// </summary>
        private static string ComputeSHA256Hash(string data)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(data);
                byte[] hash = sha256.ComputeHash(bytes);
                return BytesToHex(hash);
            }
        }

        /// <summary>
        /// SigV4 key chain: the secret prefixed with "AWS4" keys an HMAC over the date stamp, and
        /// each result keys the next HMAC over region, service and finally "aws4_request", so a
        /// derived key is tied to one day, region and service.
        /// </summary>
        private static byte[] GetSignatureKey(string key, string dateStamp, string regionName, string serviceName)
        {
            byte[] kDate = HmacSHA256(Encoding.UTF8.GetBytes("AWS4" + key), dateStamp);
            byte[] kRegion = HmacSHA256(kDate, regionName);
            byte[] kService = HmacSHA256(kRegion, serviceName);
            byte[] kSigning = HmacSHA256(kService, "aws4_request");
            return kSigning;
        }

        /// <summary>
        /// The data is UTF-8 encoded before hashing, while the key is used as raw bytes, which lets
        /// each derived key feed the next step.
        /// </summary>
        private static byte[] HmacSHA256(byte[] key, string data)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
            }
        }

        private static string BytesToHex(byte[] bytes)
        {
            // BitConverter gives "AB-01" for the bytes 0xAB, 0x01; removing the dashes and
            // lowercasing gives "ab01", the hex form SigV4 uses.
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        // Helper classes for JSON deserialization
        private class CredentialsResponse
        {
            /// <summary>
            /// Property names match the field names in the provider's JSON reply.
            /// </summary>
            public CredentialDetails credentials { get; set; }
        }

        private class CredentialDetails
        {
            public string accessKeyId { get; set; }
            public string secretAccessKey { get; set; }
            public string sessionToken { get; set; }
            /// <summary>
            /// Kept as text here and parsed into a DateTime only when Credentials is built.
            /// </summary>
            public string expiration { get; set; }
        }
    }

    /// <summary>
    /// Temporary AWS credentials
    /// </summary>
    public class Credentials
    {
        /// <summary>
        /// Produced by GetX509Credentials and consumed by the URL builders; SessionToken goes into
        /// the URL as X-Amz-Security-Token when it is non-empty.
        /// </summary>
        public string AccessKeyId { get; set; }
        public string SecretAccessKey { get; set; }
        public string SessionToken { get; set; }
        public DateTime Expiration { get; set; }
    }
}
