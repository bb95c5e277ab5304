/*
 * Names the thirteen SCTP error cause codes, 1 to 13, as public static integers assigned once in
 * the static constructor.
 */
namespace valmebex.mitavik {
    internal class SctpErrorCauseCode : java.lang.Object {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 138, 162, 105 })]
        public SctpErrorCauseCode() {
            return;
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {159, 141, 66, 104, 103, 103, 103, 104, 103, 104, 104, 103, 103, 103, 103})]
        static SctpErrorCauseCode() {
            _cookieReceivedWhileShuttingDown = 10;
            _invalidMandatoryParameter = 7;
            _invalidStreamIdentifier = 1;
            _missingMandatoryParameter = 2;
            _noUserData = 9;
            _outOfResource = 4;
            _protocolViolation = 13;
            _restartOfAnAssociationWithNewAddresses = 11;
            _staleCookieError = 3;
            _unrecognizedChunkType = 6;
            _unrecognizedParameters = 8;
            _unresolvableAddress = 5;
            _userInitiatedAbort = 12;
        }

        /// <summary>
        /// The fields are public and not readonly, so any code can reassign them at run time, and
        /// they cannot serve as constant switch labels.
        /// </summary>
        public static int _cookieReceivedWhileShuttingDown;
        public static int _invalidMandatoryParameter;
        public static int _invalidStreamIdentifier;
        public static int _missingMandatoryParameter;
        public static int _noUserData;
        public static int _outOfResource;
        public static int _protocolViolation;
        public static int _restartOfAnAssociationWithNewAddresses;
        public static int _staleCookieError;
        public static int _unrecognizedChunkType;
        public static int _unrecognizedParameters;
        public static int _unresolvableAddress;
        public static int _userInitiatedAbort;
    }
}
