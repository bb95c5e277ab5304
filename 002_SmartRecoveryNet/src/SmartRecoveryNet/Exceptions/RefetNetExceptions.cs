/*
 * Declares the exceptions the SmartRecoveryNet wrapper throws for driver, login, password,
 * registration and snapshot failures. Most carry no message or inner exception. The registration
 * family shares a base type, so callers can catch any registration failure at once. The
 * snapshot-not-found type can wrap the COM error that caused it.
 */
using System;

namespace SmartRecoveryNet.Exceptions
{
    /// <summary>
    /// In SmartRecovery 11 it means driver (comobject with smart recovery functionality) is not registered, probably the app is not correctly installed
    /// </summary>
    public class RefetNetExceptionNotInstalled : Exception
    {
        public RefetNetExceptionNotInstalled() { }
    }

    /// <summary>
    /// Has only a parameterless constructor, so the exception carries the runtime's default message
    /// and callers tell failures apart by type, not by text.
    /// </summary>
    public class RefetNetExceptionInitRefetClassIterationExceeded : Exception
    {
        public RefetNetExceptionInitRefetClassIterationExceeded() { }
    }

    public class RefetNetExceptionEmptyOrganizationName : Exception
    {
        public RefetNetExceptionEmptyOrganizationName() { }
    }

    public class RefetNetExceptionEmptySerialCode : Exception
    {
        public RefetNetExceptionEmptySerialCode() { }
    }

    public class RefetNetExceptionInvalidNullReAutoType : Exception
    {
        public RefetNetExceptionInvalidNullReAutoType() { }
    }


    public class RefetNetExceptionLoginFailed : Exception
    {
        public RefetNetExceptionLoginFailed() { }
    }


    public class RefetNetExceptionNotRegistered : Exception
    {
        public RefetNetExceptionNotRegistered() { }
    }


    /// <summary>
    /// Base of the registration family. The parameterless form supplies "Registration failed!", and
    /// the other two pass the caller's message and cause through unchanged.
    /// </summary>
    public class RefetNetExceptionRegistration : Exception
    {
        public RefetNetExceptionRegistration() : base("Registration failed!") { }
        public RefetNetExceptionRegistration(string message) : base(message) { }
        public RefetNetExceptionRegistration(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal, and code outside this assembly can
    /// only catch it as RefetNetExceptionRegistration.
    /// </summary>
    class RefetNetExceptionRegistrationSerialNotFound : RefetNetExceptionRegistration
    {
        public RefetNetExceptionRegistrationSerialNotFound() : base("Serial not found!") { }
        public RefetNetExceptionRegistrationSerialNotFound(Exception innerException) : base("Serial not found!", innerException) { }
    }

    class RefetNetExceptionRegistrationNoMoreActivations : RefetNetExceptionRegistration
    {
        public RefetNetExceptionRegistrationNoMoreActivations() : base("No more activations left!") { }
        public RefetNetExceptionRegistrationNoMoreActivations(Exception innerException) : base("No more activations left!", innerException) { }
    }

    class RefetNetExceptionRegistrationCantConnectToServer : RefetNetExceptionRegistration
    {
        public RefetNetExceptionRegistrationCantConnectToServer() : base("Can't connect to the server") { }
        public RefetNetExceptionRegistrationCantConnectToServer(Exception innerException) : base("Can't connect to the server", innerException) { }
    }

    /// <summary>
    /// RefetNetExceptionSnapshotNotFound - throws when no snapshot found for an input RPName and or GUID
    /// </summary>
    public class RefetNetExceptionSnapshotNotFound : Exception
    {
        /// <summary>
        /// The rpName object is concatenated into the message, so a null name yields "Snapshot not
        /// found: " with nothing after it, and the COM exception becomes InnerException.
        /// </summary>
        public RefetNetExceptionSnapshotNotFound(System.Runtime.InteropServices.COMException comException, Object rpName)
            : base("Snapshot not found: " + rpName, comException) { }

        /// <summary>
        /// Leaves Message at the default and InnerException null, unlike the wrapping form above.
        /// </summary>
        public RefetNetExceptionSnapshotNotFound() { }
    }

    public class RefetNetExceptionWrongPassword : Exception
    {
        public RefetNetExceptionWrongPassword() { }
    }

    /// <summary>
    /// Internal by default and derived straight from Exception rather than from any RefetNet type,
    /// so only a catch of this exact type or of Exception handles it.
    /// </summary>
    class SnapshotAlreadyExists : Exception
    {
        public SnapshotAlreadyExists() { }
        public SnapshotAlreadyExists(string message) : base(message) { }
    }
}
