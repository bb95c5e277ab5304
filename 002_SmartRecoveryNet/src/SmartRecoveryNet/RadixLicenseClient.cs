/*
 * The three public calls share Post<T>, which serialises a JObject to compact UTF-8 JSON, sends it
 * and maps either the reply or the failure, so the transport rules live in one place.
 * GetDeviceIdHashed is static and needs no instance; its value is what the calls send as deviceId.
 * The response classes are plain property bags whose property names match the JSON keys that
 * Json.NET fills.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SmartRecoveryNet
{
    /// <summary>
    /// HTTP+JSON client of the licence service at serverUrl: each call POSTs a JSON body to
    /// serverUrl/activate, /complete or /device and reads the reply into the DTO below. A reply with an
    /// error status and an errorCode in its body throws RadixLicenseException(errorCode, message); a
    /// certificate that isn't trusted throws RadixLicenseException("TLS_TRUST_ERROR"); other network
    /// failures throw WebException.
    /// </summary>
    public class RadixLicenseClient
    {
        private readonly string serverUrl;

        public RadixLicenseClient(string serverUrl)
        {
            // Trimming every trailing '/' means that appending a path such as /activate never
            // produces a double slash; serverUrl must not be null or this line throws.
            this.serverUrl = serverUrl.TrimEnd('/');
        }

        /// <summary>
        /// SHA-256 (lower-case hex) of the machine's id (Windows' MachineGuid; the machine name where
        /// there is none), so the raw id never leaves the machine.
        /// </summary>
        public static string GetDeviceIdHashed()
        {
            string id = null;
            try
            {
                // The 64-bit registry view is opened explicitly so that a 32-bit process reads the
                // real key instead of the redirected 32-bit view.
                using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                {
                    // A missing key gives null through ?., and a value that isn't a string gives
                    // null through as; both cases fall back below.
                    id = key?.GetValue("MachineGuid") as string;
                }
            }
            catch (Exception)
            {
            }
            // Registry errors were swallowed above, so a missing, unreadable or empty id ends here
            // with the machine name as the hash input.
            if (string.IsNullOrEmpty(id))
                id = Environment.MachineName;
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(id));
                // BitConverter yields 32 hyphen-separated byte pairs such as 3F-A0-…, and removing
                // the hyphens and lower-casing gives a 64-character string.
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        public ActivateResponse Activate(string serial, string deviceIdHashed, string machineName, string appVersion)
        {
            return Post<ActivateResponse>("/activate", new JObject
            {
                ["serial"] = serial, ["deviceId"] = deviceIdHashed, ["machineName"] = machineName, ["appVersion"] = appVersion,
            });
        }

        /// <param name="result">"SUCCESS" or "FAILURE" of the vendor registration</param>
        public CompleteResponse CompleteActivation(string activationToken, string serial, string deviceIdHashed, string result, string message)
        {
            return Post<CompleteResponse>("/complete", new JObject
            {
                ["activationToken"] = activationToken, ["serial"] = serial, ["deviceId"] = deviceIdHashed, ["result"] = result, ["message"] = message,
            });
        }

        public DeviceResponse ReportDeviceRegistration(string deviceIdHashed, string machineName, string appVersion,
            string vendorName, int vendorCount, string vendorDate, string srSerial, string serial)
        {
            return Post<DeviceResponse>("/device", new JObject
            {
                ["deviceId"] = deviceIdHashed, ["machineName"] = machineName, ["appVersion"] = appVersion, ["vendorName"] = vendorName,
                ["vendorCount"] = vendorCount, ["vendorDate"] = vendorDate, ["srSerial"] = srSerial, ["serial"] = serial,
            });
        }

        private T Post<T>(string path, JObject body)
        {
            // path must start with '/' because it is appended straight to the trimmed serverUrl.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(serverUrl + path);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Accept = "application/json";
            // The 30000 ms limit covers both getting the request stream and waiting for the
            // response; when it runs out, a WebException with status Timeout is raised and
            // rethrown unchanged.
            request.Timeout = 30000;
            byte[] data = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            try
            {
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
                // A body that isn't valid JSON for T throws a Json.NET exception, which the catch
                // below doesn't handle because it only takes WebException.
                using (WebResponse response = request.GetResponse())
                    return JsonConvert.DeserializeObject<T>(ReadBody(response));
            }
            catch (WebException wex)
            {
                // This check runs before any body parsing, so a certificate or handshake failure
                // always becomes TLS_TRUST_ERROR.
                if (wex.Status == WebExceptionStatus.TrustFailure || wex.Status == WebExceptionStatus.SecureChannelFailure)
                    throw new RadixLicenseException("TLS_TRUST_ERROR", wex.Message);
                // Error statuses such as 400 or 500 arrive here with a Response, because
                // GetResponse throws for them instead of returning.
                if (wex.Response != null)
                {
                    JObject error = null;
                    // A body that isn't JSON is ignored, which leaves error null so that the
                    // original WebException is rethrown.
                    try { error = JObject.Parse(ReadBody(wex.Response)); } catch (Exception) { }
                    string errorCode = (string)error?["errorCode"];
                    // Only a body with an errorCode becomes a RadixLicenseException; a missing
                    // message field casts to null and falls back to the WebException text.
                    if (errorCode != null)
                        throw new RadixLicenseException(errorCode, (string)error["message"] ?? wex.Message);
                }
                // A bare throw keeps the original stack trace; RadixActivation reports these
                // failures as NETWORK_ERROR.
                throw;
            }
        }

        private static string ReadBody(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }

    /// <summary>
    /// result is SUCCESS when the service approves; RadixActivation then uses srSerial and
    /// activationToken, and it uses errorCode when the service doesn't approve.
    /// </summary>
    public class ActivateResponse
    {
        public string result { get; set; }
        public string message { get; set; }
        public string srSerial { get; set; }
        public string activationToken { get; set; }
        public string errorCode { get; set; }
    }

    public class CompleteResponse
    {
        public string result { get; set; }
        public string message { get; set; }
    }

    public class DeviceResponse
    {
        public string result { get; set; }
        public string message { get; set; }
    }

    public class DeviceIdentifyResponse
    {
        public string result { get; set; }
        public string message { get; set; }
        public DeviceInfo device { get; set; }
    }

    public class DeviceInfo
    {
        public string deviceId { get; set; }
        public string registrationId { get; set; }
        public string machineName { get; set; }
        public string appVersion { get; set; }
        public string vendorName { get; set; }
        public int vendorCount { get; set; }
        public string vendorDate { get; set; }
        public string serial { get; set; }
        public string registeredAt { get; set; }
    }


    /// <summary>
    /// ErrorCode holds the service's code or TLS_TRUST_ERROR, and Message holds the human text;
    /// RadixActivation copies both into its result.
    /// </summary>
    public class RadixLicenseException : Exception
    {
        public string ErrorCode { get; private set; }
        public RadixLicenseException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
