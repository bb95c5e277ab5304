/*
 * The serial the user entered goes to the licence service, which returns an SR serial and a token;
 * the SR serial goes to the vendor library through SmartRecovery11Net, and the token goes back
 * with the outcome. On success the device's registration details are also reported. Every failure
 * ends in an ActivationResult carrying an error code rather than an exception: codes with the AS_
 * prefix mark the vendor step, and the rest come from the service, TLS or the network. The static
 * helpers below turn those codes into user text and support codes.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartRecoveryNet.V11;
using SmartRecoveryNet.Exceptions;
using log4net;

namespace SmartRecoveryNet
{
    /// <summary>
    /// Orchestrates the full activation: service handshake, vendor library
    /// activation, and confirmation back to the service.
    /// </summary>
    public static class RadixActivation
    {
        static readonly ILog log = LogManager.GetLogger(typeof(RadixActivation));

        /// <summary>
        /// skipVendor bypasses the vendor library and simulateVendorFailure then picks the dummy
        /// outcome; without skipVendor the second flag has no effect.
        /// </summary>
        public static ActivationResult Activate(string enteredSerial, string serverUrl,
            bool skipVendor = false, bool simulateVendorFailure = false)
        {
            // These three values go both to the activate call and to the device report, so they
            // are read once up front.
            string deviceIdHashed = RadixLicenseClient.GetDeviceIdHashed();
            string machineName    = Environment.MachineName;
            string appVersion     = SmartRecovery11Net.Instance.GetVersionString();

            RadixLicenseClient client = new RadixLicenseClient(serverUrl);

            // 1. Request the activation server code from the service
            ActivateResponse resp;
            try
            {
                resp = client.Activate(enteredSerial, deviceIdHashed, machineName, appVersion);
            }
            catch (RadixLicenseException rlex)
            {
                log.ErrorFormat("Radix license error: [{0}] {1}", rlex.ErrorCode, rlex.Message);
                // The service's own code, e.g. INVALID_SERIAL, passes through unchanged, so
                // ErrorSupportCode maps it to E-102.
                return new ActivationResult { Success = false, ErrorCode = rlex.ErrorCode, Message = rlex.Message };
            }
            catch (Exception ex)
            {
                log.Error("Failed to contact Radix server", ex);
                return new ActivationResult { Success = false, ErrorCode = "NETWORK_ERROR", Message = ex.Message };
            }

            if (resp.result != "SUCCESS")
            {
                log.WarnFormat("Radix rejected: {0} ({1})", resp.message, resp.errorCode);
                // A reply that came back without an HTTP error but with a result other than
                // SUCCESS still fails here, using the reply's errorCode and a default message when
                // it has none.
                return new ActivationResult { Success = false, ErrorCode = resp.errorCode, Message = resp.message ?? "Activation not approved" };
            }

            string srSerial        = resp.srSerial;
            string activationToken = resp.activationToken;

            // 2. Register with the vendor library (passing the SR serial WITHOUT hyphens)
            bool vendorSuccess = false;
            string vendorMessage = "";
            // AS_FAILED is the default so that a simulated test-mode failure, which sets no code
            // of its own, still reports as a vendor-step error.
            string vendorErrorCode = "AS_FAILED";

            if (skipVendor)
            {
                vendorSuccess = !simulateVendorFailure;
                vendorMessage = simulateVendorFailure ? "TEST MODE: Simulated activation failure" : "";
                log.InfoFormat("TEST MODE: Skipping activation server (dummy {0})",
                    vendorSuccess ? "success" : "failure");
            }
            else
            {
                try
                {
                    // For example, an srSerial of AB-12-CD is passed as AB12CD.
                    SmartRecovery11Net.Instance.Register(srSerial.Replace("-", ""));
                    vendorSuccess = true;
                }
                catch (Exception ex)
                {
                    vendorSuccess = false;
                    vendorMessage = ex.Message;
                    vendorErrorCode = ClassifyVendorError(ex);
                    log.ErrorFormat("Activation server registration failed [{0}]: {1}", vendorErrorCode, ex.Message);
                }
            }

            // 3. Report result back to the service (non-fatal)
            try
            {
                // The report runs whether or not the vendor step succeeded, as long as the service
                // approved the serial; its failure never changes the returned result.
                string result = vendorSuccess ? "SUCCESS" : "FAILURE";
                client.CompleteActivation(activationToken, enteredSerial, deviceIdHashed, result, vendorMessage);
            }
            catch (Exception ex)
            {
                log.Warn("Failed to report to Radix (non-fatal): " + ex.Message);
            }

            // 4. Report device registration to the server (non-fatal)
            if (vendorSuccess)
            {
                try
                {
                    var regInfo = SmartRecovery11Net.Instance.GetRegisterInfo();
                    client.ReportDeviceRegistration(
                        deviceIdHashed, machineName, appVersion,
                        regInfo.name ?? "", regInfo.count,
                        regInfo.registeredDate ?? "",
                        srSerial, enteredSerial);
                }
                catch (Exception ex)
                {
                    log.Warn("Failed to report device registration (non-fatal): " + ex.Message);
                }

                // Success depends only on the vendor step, even if either report above failed.
                return new ActivationResult { Success = true, Message = "Activation completed successfully" };
            }

            // With a simulated test-mode failure this yields AS_FAILED with the TEST MODE text.
            return new ActivationResult { Success = false, ErrorCode = vendorErrorCode, Message = vendorMessage };
        }

        /// <summary>Map an activation-server exception to a stable error code.</summary>
        public static string ClassifyVendorError(Exception ex)
        {
            // The checks use is, so subclasses match too; any other exception, including a null
            // ex, yields AS_FAILED.
            if (ex is RefetNetExceptionRegistrationCantConnectToServer) return "AS_CANT_CONNECT";
            if (ex is RefetNetExceptionRegistrationNoMoreActivations) return "AS_NO_ACTIVATIONS";
            if (ex is RefetNetExceptionRegistrationSerialNotFound) return "AS_SERIAL_NOT_FOUND";
            return "AS_FAILED";
        }

        public static bool IsActivationServerError(string errorCode)
        {
            // Relies on every vendor-step code starting with AS_, as ClassifyVendorError's codes
            // and the AS_FAILED default do; null gives false.
            return errorCode != null && errorCode.StartsWith("AS_");
        }

        /// <summary>Human-readable message based on the error code.</summary>
        public static string ErrorMessageText(string errorCode, string fallbackMessage)
        {
            // Only network, TLS and vendor-step codes get fixed text; service codes such as
            // INVALID_SERIAL fall through to the message passed in.
            switch (errorCode)
            {
                case "NETWORK_ERROR":      return "Cannot reach the license server";
                case "TLS_TRUST_ERROR":    return "Cannot establish a secure connection to the license server";
                case "AS_CANT_CONNECT":    return "Cannot reach the activation server";
                case "AS_NO_ACTIVATIONS":  return "No activations remaining for this license";
                case "AS_SERIAL_NOT_FOUND":return "The serial was not found on the activation server";
                case "AS_FAILED":          return "Activation failed";
            }

            if (!string.IsNullOrEmpty(fallbackMessage)) return fallbackMessage;
            // Reached for unknown codes, including null, when the fallback is null or empty.
            return "Activation failed";
        }

        /// <summary>Map error codes to user support codes.</summary>
        public static string ErrorSupportCode(string errorCode)
        {
            // Service-side codes map to E-1xx and vendor-step codes to E-2xx.
            switch (errorCode)
            {
                case "NETWORK_ERROR":      return "E-101";
                case "INVALID_SERIAL":     return "E-102";
                case "SERIAL_BLOCKED":     return "E-103";
                case "NO_FREE_LICENSES":   return "E-104";
                case "RATE_LIMITED":       return "E-105";
                case "INTERNAL_ERROR":     return "E-106";
                case "VALIDATION_ERROR":   return "E-107";
                case "TLS_TRUST_ERROR":    return "E-108";
                case "AS_FAILED":          return "E-200";
                case "AS_CANT_CONNECT":    return "E-201";
                case "AS_NO_ACTIVATIONS":  return "E-202";
                case "AS_SERIAL_NOT_FOUND":return "E-203";
            }

            // Unlisted codes still land in the right range: a new AS_TIMEOUT gives E-200, while
            // null or an unlisted service code gives E-100.
            if (!IsActivationServerError(errorCode)) return "E-100";
            return "E-200";
        }
    }
}
