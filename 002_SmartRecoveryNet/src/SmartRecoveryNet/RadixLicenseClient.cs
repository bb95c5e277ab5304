using System;
using Newtonsoft.Json.Linq;

namespace SmartRecoveryNet
{
    /// <summary>
    /// Property names are lowercase to match the JSON field names of the licence service.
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
        /// <summary>
        /// vendorCount is an int, so it comes out as 0 when the field is absent.
        /// </summary>
        public int vendorCount { get; set; }
        public string vendorDate { get; set; }
        public string serial { get; set; }
        public string registeredAt { get; set; }
    }


    /// <summary>
    /// Carries the service's error code separately from the message so callers can map it to
    /// support codes.
    /// </summary>
    public class RadixLicenseException : Exception
    {
        public string ErrorCode { get; private set; }
        /// <summary>
        /// errorCode is kept as given and may be null.
        /// </summary>
        public RadixLicenseException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
