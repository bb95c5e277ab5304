/*
 * Holds a fixed set of error-code constants as a sealed java.lang.Enum subclass. Each constant
 * pairs the name and ordinal kept by the base class with a separate integer assigned value. The
 * static constructor creates seventy core constants with ordinals 0 to 69, copies them into
 * allValues in that order, and then fills the lookup map from assigned value to constant, which
 * getByAssignedValue reads. Forty-three further constants come from static field initializers,
 * which C# runs before the static constructor body, and they stay out of allValues and out of
 * __Enum.
 */
#pragma warning disable 109
#pragma warning disable 108
namespace valmebex.mitavik {
    /// <summary>
    /// The class is sealed and its only constructor is private, so every instance that can exist is
    /// one of the constants this class builds itself.
    /// </summary>
    [global::System.Serializable]
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/ErrorCode;>;")]
    [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16433)]
    public sealed class ErrorCode : global::java.lang.Enum {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly ErrorCode stt = new ErrorCode("stt", 107, 115039);
        /// <summary>
        /// From here to TransportShutdownFailed the ordinals run from 117 to 158 and the assigned
        /// values from 115049 to 115090, one step each. So assigned value minus ordinal is 114932
        /// for every field in this run, and for stt as well (115039 − 107). StaleNonce is a
        /// different object from the core stunStaleNonce (ordinal 14, value 114010). Enum constants
        /// compare by reference, so a check against one never matches the other.
        /// </summary>
        public static readonly ErrorCode StaleNonce = new ErrorCode("StaleNonce", 117, 115049);
        /// <summary>
        /// CreatePermissionFailedAfterSeveralAttempts (118, 115050) and CreatePermissionFailed
        /// further down (135, 115067) are two constants, so code that branches on one of them does
        /// not see the other.
        /// </summary>
        public static readonly ErrorCode CreatePermissionFailedAfterSeveralAttempts = new ErrorCode("CreatePermissionFailedAfterSeveralAttempts", 118, 115050);
        /// <summary>
        /// AllocationMismatch (119, 115051), TurnAllocationMismatch (123, 115055) and the core
        /// stunTurnAllocationMismatch (13, 114009) are three separate constants with three
        /// different assigned values.
        /// </summary>
        public static readonly ErrorCode AllocationMismatch = new ErrorCode("AllocationMismatch", 119, 115051);
        public static readonly ErrorCode UnexpectedNonce = new ErrorCode("UnexpectedNonce", 120, 115052);
        /// <summary>
        /// getAssignedValue on this constant returns 115053, while ordinal() returns 121; the two
        /// numbers must not be swapped when storing or comparing codes.
        /// </summary>
        public static readonly ErrorCode TurnServerConnectFailure = new ErrorCode("TurnServerConnectFailure", 121, 115053);
        public static readonly ErrorCode TurnResponseProcessingError = new ErrorCode("TurnResponseProcessingError", 122, 115054);
        public static readonly ErrorCode TurnAllocationMismatch = new ErrorCode("TurnAllocationMismatch", 123, 115055);
        /// <summary>
        /// TransactionTimeout (124, 115056) and ResponseTimeout (130, 115062) are distinct from the
        /// core iceRefreshTimeout and iceCreatePermissionTimeout, whose values lie in the 103000
        /// and 104000 groups.
        /// </summary>
        public static readonly ErrorCode TransactionTimeout = new ErrorCode("TransactionTimeout", 124, 115056);
        /// <summary>
        /// StunUnknownErrorCode (125, 115057) is not the core stunUnknownStunErrorCode (28,
        /// 114024). The names differ by one word, so an equality or name check must use the exact
        /// constant.
        /// </summary>
        public static readonly ErrorCode StunUnknownErrorCode = new ErrorCode("StunUnknownErrorCode", 125, 115057);
        public static readonly ErrorCode StunUnexpectedResponseType = new ErrorCode("StunUnexpectedResponseType", 126, 115058);
        /// <summary>
        /// StunTransactionIdMismatch, value 115059, is a different constant from the core
        /// stunInvalidTransactionId, value 114023.
        /// </summary>
        public static readonly ErrorCode StunTransactionIdMismatch = new ErrorCode("StunTransactionIdMismatch", 127, 115059);
        public static readonly ErrorCode StunMissingErrorCode = new ErrorCode("StunMissingErrorCode", 128, 115060);
        /// <summary>
        /// StunInsufficientCapacity (129, 115061) and the core stunTurnInsufficientCapacity (24,
        /// 114020) are separate constants.
        /// </summary>
        public static readonly ErrorCode StunInsufficientCapacity = new ErrorCode("StunInsufficientCapacity", 129, 115061);
        public static readonly ErrorCode ResponseTimeout = new ErrorCode("ResponseTimeout", 130, 115062);
        public static readonly ErrorCode InvalidTurnServer = new ErrorCode("InvalidTurnServer", 131, 115063);
        public static readonly ErrorCode IPVersionMismatch = new ErrorCode("IPVersionMismatch", 132, 115064);
        public static readonly ErrorCode FailedToSend = new ErrorCode("FailedToSend", 133, 115065);
        /// <summary>
        /// DeadStreamTimeout (134, 115066) is separate from the core connectionDeadStream (59,
        /// 110004).
        /// </summary>
        public static readonly ErrorCode DeadStreamTimeout = new ErrorCode("DeadStreamTimeout", 134, 115066);
        public static readonly ErrorCode CreatePermissionFailed = new ErrorCode("CreatePermissionFailed", 135, 115067);
        public static readonly ErrorCode AllocationFailure = new ErrorCode("AllocationFailure", 136, 115068);
        /// <summary>
        /// Like the rest of this run, AgentProtocol (137, 115069) is itself a public field, with no
        /// property pair and no __Enum member.
        /// </summary>
        public static readonly ErrorCode AgentProtocol = new ErrorCode("AgentProtocol", 137, 115069);
        public static readonly ErrorCode ConnectionEstablishmentFailure = new ErrorCode("ConnectionEstablishmentFailure", 138, 115070);
        public static readonly ErrorCode NotSupported = new ErrorCode("NotSupported", 139, 115071);
        /// <summary>
        /// StreamDirectionInvalid (140, 115072) is not the core streamDirectionMismatch (63,
        /// 111002) nor invalidStreamDirectionChange (65, 111004).
        /// </summary>
        public static readonly ErrorCode StreamDirectionInvalid = new ErrorCode("StreamDirectionInvalid", 140, 115072);
        public static readonly ErrorCode TransportNotInitialized = new ErrorCode("TransportNotInitialized", 141, 115073);
        public static readonly ErrorCode IceNotSupported = new ErrorCode("IceNotSupported", 142, 115074);
        public static readonly ErrorCode EncryptionNotSupported = new ErrorCode("EncryptionNotSupported", 143, 115075);
        public static readonly ErrorCode InvalidSessionDescription = new ErrorCode("InvalidSessionDescription", 144, 115076);
        /// <summary>
        /// The name strings are stored exactly as written, so name() returns "InsuffientMedia" and
        /// "InsuffientCryptographicSupport" letter for letter, and a search by name must match that
        /// spelling.
        /// </summary>
        public static readonly ErrorCode InsuffientMedia = new ErrorCode("InsuffientMedia", 145, 115077);
        public static readonly ErrorCode InsuffientCryptographicSupport = new ErrorCode("InsuffientCryptographicSupport", 146, 115078);
        public static readonly ErrorCode InvalidRemoteSsrc = new ErrorCode("InvalidRemoteSsrc", 147, 115079);
        public static readonly ErrorCode InvalidLocalMapAttributes = new ErrorCode("InvalidLocalMapAttributes", 148, 115080);
        public static readonly ErrorCode CoreTransportNotPrepared = new ErrorCode("CoreTransportNotPrepared", 149, 115081);
        public static readonly ErrorCode CoreTransportPrepareFailed = new ErrorCode("CoreTransportPrepareFailed", 150, 115082);
        public static readonly ErrorCode EstablishingMediaTransportsFailed = new ErrorCode("EstablishingMediaTransportsFailed", 151, 115083);
        public static readonly ErrorCode IceTransportStartError = new ErrorCode("IceTransportStartError", 152, 115084);
        public static readonly ErrorCode NegotiatingMediaDevicesFailed = new ErrorCode("NegotiatingMediaDevicesFailed", 153, 115085);
        public static readonly ErrorCode NegotiationFailed = new ErrorCode("NegotiationFailed", 154, 115086);
        /// <summary>
        /// NoSctpTransport (155, 115087) and SCTP_MISSING (156, 115088) are two constants with two
        /// values. Neither is one of the core sctp constants in the 107000 group.
        /// </summary>
        public static readonly ErrorCode NoSctpTransport = new ErrorCode("NoSctpTransport", 155, 115087);
        public static readonly ErrorCode SCTP_MISSING = new ErrorCode("SCTP_MISSING", 156, 115088);
        /// <summary>
        /// The name string keeps its upper-case, underscored form, so name() and toString() both
        /// return "SERVICE_STACK_FAILURE".
        /// </summary>
        public static readonly ErrorCode SERVICE_STACK_FAILURE = new ErrorCode("SERVICE_STACK_FAILURE", 157, 115089);
        /// <summary>
        /// TransportShutdownFailed ends the run at ordinal 158 and value 115090. A constant added
        /// after it needs both numbers chosen by hand, since the constructor accepts them without
        /// checking.
        /// </summary>
        public static readonly ErrorCode TransportShutdownFailed = new ErrorCode("TransportShutdownFailed", 158, 115090);

        /// <summary>
        /// The seventy core constants live in these internal static fields. They are not readonly
        /// and stay null until the static constructor assigns them. Callers outside the assembly
        /// reach them through the properties further down, each named like its field with the first
        /// letter upper-cased.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode socketSendError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode socketReceiveError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode socketClosed;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode socketSendBufferFull;
        /// <summary>
        /// Begins the twenty-six stun fields, which the static constructor gives ordinals 4 to 29
        /// and assigned values 114000 to 114025.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTryAlternate;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunBadRequest;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunUnauthorized;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnForbidden;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnMobilityForbidden;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunUnknownAttribute;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunStaleCredentials;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunIntegrityCheckFailure;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunMissingUsername;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnAllocationMismatch;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunStaleNonce;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunAddressFamilyNotSupported;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnWrongCredentials;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnUnsupportedTransportProtocol;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnPeerAddressFamilyMismatch;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnConnectionAlreadyExists;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnConnectionTimeoutOrFailure;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnAllocationQuotaReached;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunIceRoleConflict;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunServerError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunTurnInsufficientCapacity;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunInvalidResponseType;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunInvalidErrorCode;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunInvalidTransactionId;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunUnknownStunErrorCode;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode stunInvalidMessageIntegrity;
        /// <summary>
        /// Declared after the stun block, so it takes ordinal 30, although its name groups it with
        /// the socket fields at ordinals 0 to 3.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode socketIPError;
        /// <summary>
        /// From this field on, the ice, dtls, sctp and later groups each get their own thousand of
        /// assigned values, starting at 101000, with the last digits counting from 000 inside each
        /// group.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceLocalRelayedDatagramCandidateError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceLocalServerReflexiveCandidateError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceStartError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceUnsuitableSocketAssignment;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceAllPortsInUse;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceLocalAddressUnavailable;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceGenericGathererError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceRefreshTimeout;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceRefreshError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceCreatePermissionTimeout;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceCreatePermissionError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceSendError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode icePeerReflexiveError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode incompatibleIceSetup;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode dtlsInternalError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode dtlsKeyExchangeFailed;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode dtlsNotReady;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode sctpNoPayloadData;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode sctpUnsupportedStream;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode sctpInvalidState;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode sctpInternalError;
        /// <summary>
        /// The only core constant in the 108000 group.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode mediaTransportFailed;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode reliableDataChannelOpenError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode reliableDataChannelSendError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode connectionInvalidArchitecture;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode connectionInternalError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode connectionTransportStartError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode connectionTransportClosed;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode connectionDeadStream;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode connectionNotEstablished;
        /// <summary>
        /// Begins the stream group, assigned values 111000 to 111004.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode streamDisabled;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode streamEncryptionMismatch;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode streamDirectionMismatch;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode dataStreamDirectionCannotBeChanged;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode invalidStreamDirectionChange;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode localDescriptionError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode remoteDescriptionError;
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceLocalRelayedStreamCandidateError;
        /// <summary>
        /// The last core constant: ordinal 69, assigned value 113001.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.ErrorCode iceInvalidServerAssignmentError;
        /// <summary>
        /// Assigned value from the third constructor argument. It never changes after construction,
        /// and lookup stores each constant under it, independent of the ordinal held by
        /// java.lang.Enum.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)18)]
        private int value;
        /// <summary>
        /// Maps a boxed Integer assigned value to its constant. The static constructor creates it
        /// as a HashMap and fills it once, and getByAssignedValue only reads it, so a number with
        /// no constant behind it reads back as null.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)26)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ErrorCode;>;")]
        private static global::java.util.Map lookup;
        /// <summary>
        /// The seventy core constants in ordinal order. values() hands out only clones, so this
        /// array never leaves the class and keeps the order the static constructor set.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)4122)]
        private static global::valmebex.mitavik.ErrorCode[] allValues;
        /// <summary>
        /// The body is empty; calling it triggers the static constructor if that has not run yet,
        /// because C# runs an explicit static constructor before the first access to any static
        /// member. The method is marked NoInlining (option 8), so the call stays a real call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute((global::System.Runtime.CompilerServices.MethodImplOptions)8)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ensureInitialized() {
        }
        /// <summary>
        /// Boxes value with Integer.valueOf and reads lookup. A HashMap compares Integer keys by
        /// equals, so the fresh box matches the stored one even outside the small Integer cache.
        /// For example, getByAssignedValue(102002) returns iceAllPortsInUse, but
        /// getByAssignedValue(35), its ordinal, returns null, as does any number with no constant,
        /// so callers have to check for null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute((global::System.Runtime.CompilerServices.MethodImplOptions)8)]
        [global::IKVM.Attributes.LineNumberTableAttribute((ushort)480)]
        public static global::valmebex.mitavik.ErrorCode getByAssignedValue(int value) {
            // The cast holds because the static constructor puts only ErrorCode instances into
            // lookup.
            return (global::valmebex.mitavik.ErrorCode)lookup.@get((object)global::java.lang.Integer.valueOf(value));
        }
        /// <summary>
        /// base(str, i) hands the name and ordinal to java.lang.Enum, where name() and ordinal()
        /// return them, and value becomes the assigned value. Neither number is checked for
        /// uniqueness. If two constants shared an assigned value, lookup would keep only the one
        /// put last, since HashMap.put replaces the entry for an existing key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute((global::System.Runtime.CompilerServices.MethodImplOptions)8)]
        [global::IKVM.Attributes.SignatureAttribute("(I)V")]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 25, 66, 107, 104
        })]
        private ErrorCode(string str, int i, int value) : base(str, i) {
            this.value = value;
            // Keeps the new instance reachable up to this point of the constructor; it changes no
            // state.
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns the stored number, for example 114010 for stunStaleNonce, whose ordinal is 14.
        /// lookup and getByAssignedValue use this number, not the ordinal.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute((ushort)478)]
        public int getAssignedValue() {
            return value;
        }
        /// <summary>
        /// Each call returns a fresh clone of allValues: seventy entries, with entry i holding the
        /// constant whose ordinal is i. A caller that overwrites slots in its copy changes nothing
        /// for the next caller. Constants from the field initializers, such as stt, are not in it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute((global::System.Runtime.CompilerServices.MethodImplOptions)8)]
        [global::IKVM.Attributes.LineNumberTableAttribute((ushort)8)]
        public static global::valmebex.mitavik.ErrorCode[] values() {
            return (global::valmebex.mitavik.ErrorCode[])allValues.Clone();
        }
        /// <summary>
        /// Searches by the name string passed to the constructor, which for core constants is
        /// capitalised: the call needs "SocketSendError", not the field name socketSendError.
        /// java.lang.Enum.valueOf throws IllegalArgumentException when no constant has that name
        /// and NullPointerException for a null name, unlike getByAssignedValue, which returns null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute((global::System.Runtime.CompilerServices.MethodImplOptions)8)]
        [global::IKVM.Attributes.LineNumberTableAttribute((ushort)8)]
        public static global::valmebex.mitavik.ErrorCode valueOf(string name) {
            return (global::valmebex.mitavik.ErrorCode)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.ErrorCode>.Value, name);
        }
        /// <summary>
        /// The body depends on its order. All seventy core constants are built first, then
        /// allValues is filled from them, and lookup is filled last, once every assigned value is
        /// set. The field initializers that create stt and the constants after it have already run
        /// before this body starts. The lookup loop needs the constants it stores, so it has to
        /// stay at the end.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 139, 130, 246, 70, 246, 70, 246, 70, 246, 
            75, 246, 73, 246, 71, 246, 73, 246, 73, 246, 
            72, 247, 70, 247, 70, 247, 70, 247, 75, 247, 
            71, 247, 70, 247, 72, 247, 72, 247, 70, 247, 
            72, 247, 71, 247, 71, 247, 71, 247, 70, 247, 
            73, 247, 70, 247, 71, 247, 70, 247, 70, 247, 
            70, 247, 70, 247, 70, 247, 70, 247, 70, 247, 
            70, 247, 70, 247, 70, 247, 70, 247, 70, 247, 
            70, 247, 70, 247, 70, 247, 70, 247, 70, 247, 
            70, 247, 70, 247, 70, 247, 70, 247, 70, 247, 
            70, 247, 70, 247, 70, 247, 70, 247, 70, 247, 
            70, 247, 70, 247, 70, 247, 70, 247, 70, 247, 
            70, 247, 70, 247, 70, 247, 70, 247, 70, 247, 
            70, 247, 158, 56, 255, 162, 27, 161, 209, 139, 
            127, 6, 122
        })]
        static ErrorCode() {
            // Socket block: ordinals 0 to 3 get assigned values 100000 to 100003, so here the
            // assigned value is 100000 plus the ordinal.
            global::valmebex.mitavik.ErrorCode.socketSendError = new global::valmebex.mitavik.ErrorCode("SocketSendError", 0, 100000);
            global::valmebex.mitavik.ErrorCode.socketReceiveError = new global::valmebex.mitavik.ErrorCode("SocketReceiveError", 1, 100001);
            global::valmebex.mitavik.ErrorCode.socketClosed = new global::valmebex.mitavik.ErrorCode("SocketClosed", 2, 100002);
            global::valmebex.mitavik.ErrorCode.socketSendBufferFull = new global::valmebex.mitavik.ErrorCode("SocketSendBufferFull", 3, 100003);
            // Stun constants use 114000 plus their place in the block. StunTryAlternate at ordinal
            // 4 gets 114000, and StunStaleNonce at ordinal 14 gets 114000 + (14 − 4) = 114010. The
            // last, StunInvalidMessageIntegrity at ordinal 29, gets 114025.
            global::valmebex.mitavik.ErrorCode.stunTryAlternate = new global::valmebex.mitavik.ErrorCode("StunTryAlternate", 4, 114000);
            global::valmebex.mitavik.ErrorCode.stunBadRequest = new global::valmebex.mitavik.ErrorCode("StunBadRequest", 5, 114001);
            global::valmebex.mitavik.ErrorCode.stunUnauthorized = new global::valmebex.mitavik.ErrorCode("StunUnauthorized", 6, 114002);
            global::valmebex.mitavik.ErrorCode.stunTurnForbidden = new global::valmebex.mitavik.ErrorCode("StunTurnForbidden", 7, 114003);
            global::valmebex.mitavik.ErrorCode.stunTurnMobilityForbidden = new global::valmebex.mitavik.ErrorCode("StunTurnMobilityForbidden", 8, 114004);
            global::valmebex.mitavik.ErrorCode.stunUnknownAttribute = new global::valmebex.mitavik.ErrorCode("StunUnknownAttribute", 9, 114005);
            global::valmebex.mitavik.ErrorCode.stunStaleCredentials = new global::valmebex.mitavik.ErrorCode("StunStaleCredentials", 10, 114006);
            global::valmebex.mitavik.ErrorCode.stunIntegrityCheckFailure = new global::valmebex.mitavik.ErrorCode("StunIntegrityCheckFailure", 11, 114007);
            global::valmebex.mitavik.ErrorCode.stunMissingUsername = new global::valmebex.mitavik.ErrorCode("StunMissingUsername", 12, 114008);
            global::valmebex.mitavik.ErrorCode.stunTurnAllocationMismatch = new global::valmebex.mitavik.ErrorCode("StunTurnAllocationMismatch", 13, 114009);
            global::valmebex.mitavik.ErrorCode.stunStaleNonce = new global::valmebex.mitavik.ErrorCode("StunStaleNonce", 14, 114010);
            global::valmebex.mitavik.ErrorCode.stunAddressFamilyNotSupported = new global::valmebex.mitavik.ErrorCode("StunAddressFamilyNotSupported", 15, 114011);
            global::valmebex.mitavik.ErrorCode.stunTurnWrongCredentials = new global::valmebex.mitavik.ErrorCode("StunTurnWrongCredentials", 16, 114012);
            global::valmebex.mitavik.ErrorCode.stunTurnUnsupportedTransportProtocol = new global::valmebex.mitavik.ErrorCode("StunTurnUnsupportedTransportProtocol", 17, 114013);
            global::valmebex.mitavik.ErrorCode.stunTurnPeerAddressFamilyMismatch = new global::valmebex.mitavik.ErrorCode("StunTurnPeerAddressFamilyMismatch", 18, 114014);
            global::valmebex.mitavik.ErrorCode.stunTurnConnectionAlreadyExists = new global::valmebex.mitavik.ErrorCode("StunTurnConnectionAlreadyExists", 19, 114015);
            global::valmebex.mitavik.ErrorCode.stunTurnConnectionTimeoutOrFailure = new global::valmebex.mitavik.ErrorCode("StunTurnConnectionTimeoutOrFailure", 20, 114016);
            global::valmebex.mitavik.ErrorCode.stunTurnAllocationQuotaReached = new global::valmebex.mitavik.ErrorCode("StunTurnAllocationQuotaReached", 21, 114017);
            global::valmebex.mitavik.ErrorCode.stunIceRoleConflict = new global::valmebex.mitavik.ErrorCode("StunIceRoleConflict", 22, 114018);
            global::valmebex.mitavik.ErrorCode.stunServerError = new global::valmebex.mitavik.ErrorCode("StunServerError", 23, 114019);
            global::valmebex.mitavik.ErrorCode.stunTurnInsufficientCapacity = new global::valmebex.mitavik.ErrorCode("StunTurnInsufficientCapacity", 24, 114020);
            global::valmebex.mitavik.ErrorCode.stunInvalidResponseType = new global::valmebex.mitavik.ErrorCode("StunInvalidResponseType", 25, 114021);
            global::valmebex.mitavik.ErrorCode.stunInvalidErrorCode = new global::valmebex.mitavik.ErrorCode("StunInvalidErrorCode", 26, 114022);
            global::valmebex.mitavik.ErrorCode.stunInvalidTransactionId = new global::valmebex.mitavik.ErrorCode("StunInvalidTransactionId", 27, 114023);
            global::valmebex.mitavik.ErrorCode.stunUnknownStunErrorCode = new global::valmebex.mitavik.ErrorCode("StunUnknownStunErrorCode", 28, 114024);
            global::valmebex.mitavik.ErrorCode.stunInvalidMessageIntegrity = new global::valmebex.mitavik.ErrorCode("StunInvalidMessageIntegrity", 29, 114025);
            // SocketIPError takes 115001, outside the 100000 block of the other socket codes. So
            // getByAssignedValue(100004) finds nothing, while getByAssignedValue(115001) returns
            // this constant.
            global::valmebex.mitavik.ErrorCode.socketIPError = new global::valmebex.mitavik.ErrorCode("SocketIPError", 30, 115001);
            // Assigned values start a new numbering at 101000 while ordinals continue at 31. From
            // here on, each group has its own thousand, and the last three digits count from 000
            // within the group.
            global::valmebex.mitavik.ErrorCode.iceLocalRelayedDatagramCandidateError = new global::valmebex.mitavik.ErrorCode("IceLocalRelayedDatagramCandidateError", 31, 101000);
            global::valmebex.mitavik.ErrorCode.iceLocalServerReflexiveCandidateError = new global::valmebex.mitavik.ErrorCode("IceLocalServerReflexiveCandidateError", 32, 101001);
            // This group runs from 102000 to 102004 for ordinals 33 to 37; IceAllPortsInUse at
            // ordinal 35 gets 102002.
            global::valmebex.mitavik.ErrorCode.iceStartError = new global::valmebex.mitavik.ErrorCode("IceStartError", 33, 102000);
            global::valmebex.mitavik.ErrorCode.iceUnsuitableSocketAssignment = new global::valmebex.mitavik.ErrorCode("IceUnsuitableSocketAssignment", 34, 102001);
            global::valmebex.mitavik.ErrorCode.iceAllPortsInUse = new global::valmebex.mitavik.ErrorCode("IceAllPortsInUse", 35, 102002);
            global::valmebex.mitavik.ErrorCode.iceLocalAddressUnavailable = new global::valmebex.mitavik.ErrorCode("IceLocalAddressUnavailable", 36, 102003);
            global::valmebex.mitavik.ErrorCode.iceGenericGathererError = new global::valmebex.mitavik.ErrorCode("IceGenericGathererError", 37, 102004);
            // 103000 and 103001 go to ordinals 38 and 39, and the next group, 104000 and 104001,
            // to ordinals 40 and 41.
            global::valmebex.mitavik.ErrorCode.iceRefreshTimeout = new global::valmebex.mitavik.ErrorCode("IceRefreshTimeout", 38, 103000);
            global::valmebex.mitavik.ErrorCode.iceRefreshError = new global::valmebex.mitavik.ErrorCode("IceRefreshError", 39, 103001);
            global::valmebex.mitavik.ErrorCode.iceCreatePermissionTimeout = new global::valmebex.mitavik.ErrorCode("IceCreatePermissionTimeout", 40, 104000);
            global::valmebex.mitavik.ErrorCode.iceCreatePermissionError = new global::valmebex.mitavik.ErrorCode("IceCreatePermissionError", 41, 104001);
            // 105000 to 105002 cover ordinals 42 to 44. IncompatibleIceSetup falls in this group
            // by value, though its name does not start with Ice.
            global::valmebex.mitavik.ErrorCode.iceSendError = new global::valmebex.mitavik.ErrorCode("IceSendError", 42, 105000);
            global::valmebex.mitavik.ErrorCode.icePeerReflexiveError = new global::valmebex.mitavik.ErrorCode("IcePeerReflexiveError", 43, 105001);
            global::valmebex.mitavik.ErrorCode.incompatibleIceSetup = new global::valmebex.mitavik.ErrorCode("IncompatibleIceSetup", 44, 105002);
            // The dtls group is 106000 to 106002 for ordinals 45 to 47, and the sctp group below
            // is 107000 to 107003 for ordinals 48 to 51.
            global::valmebex.mitavik.ErrorCode.dtlsInternalError = new global::valmebex.mitavik.ErrorCode("DtlsInternalError", 45, 106000);
            global::valmebex.mitavik.ErrorCode.dtlsKeyExchangeFailed = new global::valmebex.mitavik.ErrorCode("DtlsKeyExchangeFailed", 46, 106001);
            global::valmebex.mitavik.ErrorCode.dtlsNotReady = new global::valmebex.mitavik.ErrorCode("DtlsNotReady", 47, 106002);
            global::valmebex.mitavik.ErrorCode.sctpNoPayloadData = new global::valmebex.mitavik.ErrorCode("SctpNoPayloadData", 48, 107000);
            global::valmebex.mitavik.ErrorCode.sctpUnsupportedStream = new global::valmebex.mitavik.ErrorCode("SctpUnsupportedStream", 49, 107001);
            global::valmebex.mitavik.ErrorCode.sctpInvalidState = new global::valmebex.mitavik.ErrorCode("SctpInvalidState", 50, 107002);
            global::valmebex.mitavik.ErrorCode.sctpInternalError = new global::valmebex.mitavik.ErrorCode("SctpInternalError", 51, 107003);
            // MediaTransportFailed is alone at 108000. The two constants after it share the 109000
            // group as 109000 and 109001.
            global::valmebex.mitavik.ErrorCode.mediaTransportFailed = new global::valmebex.mitavik.ErrorCode("MediaTransportFailed", 52, 108000);
            global::valmebex.mitavik.ErrorCode.reliableDataChannelOpenError = new global::valmebex.mitavik.ErrorCode("ReliableDataChannelOpenError", 53, 109000);
            global::valmebex.mitavik.ErrorCode.reliableDataChannelSendError = new global::valmebex.mitavik.ErrorCode("ReliableDataChannelSendError", 54, 109001);
            // The connection group is the largest after stun: six codes, 110000 to 110005, for
            // ordinals 55 to 60.
            global::valmebex.mitavik.ErrorCode.connectionInvalidArchitecture = new global::valmebex.mitavik.ErrorCode("ConnectionInvalidArchitecture", 55, 110000);
            global::valmebex.mitavik.ErrorCode.connectionInternalError = new global::valmebex.mitavik.ErrorCode("ConnectionInternalError", 56, 110001);
            global::valmebex.mitavik.ErrorCode.connectionTransportStartError = new global::valmebex.mitavik.ErrorCode("ConnectionTransportStartError", 57, 110002);
            global::valmebex.mitavik.ErrorCode.connectionTransportClosed = new global::valmebex.mitavik.ErrorCode("ConnectionTransportClosed", 58, 110003);
            global::valmebex.mitavik.ErrorCode.connectionDeadStream = new global::valmebex.mitavik.ErrorCode("ConnectionDeadStream", 59, 110004);
            global::valmebex.mitavik.ErrorCode.connectionNotEstablished = new global::valmebex.mitavik.ErrorCode("ConnectionNotEstablished", 60, 110005);
            // The stream group takes 111000 to 111004 for ordinals 61 to 65, and the two
            // description codes after it take 112000 and 112001.
            global::valmebex.mitavik.ErrorCode.streamDisabled = new global::valmebex.mitavik.ErrorCode("StreamDisabled", 61, 111000);
            global::valmebex.mitavik.ErrorCode.streamEncryptionMismatch = new global::valmebex.mitavik.ErrorCode("StreamEncryptionMismatch", 62, 111001);
            global::valmebex.mitavik.ErrorCode.streamDirectionMismatch = new global::valmebex.mitavik.ErrorCode("StreamDirectionMismatch", 63, 111002);
            global::valmebex.mitavik.ErrorCode.dataStreamDirectionCannotBeChanged = new global::valmebex.mitavik.ErrorCode("DataStreamDirectionCannotBeChanged", 64, 111003);
            global::valmebex.mitavik.ErrorCode.invalidStreamDirectionChange = new global::valmebex.mitavik.ErrorCode("InvalidStreamDirectionChange", 65, 111004);
            global::valmebex.mitavik.ErrorCode.localDescriptionError = new global::valmebex.mitavik.ErrorCode("LocalDescriptionError", 66, 112000);
            global::valmebex.mitavik.ErrorCode.remoteDescriptionError = new global::valmebex.mitavik.ErrorCode("RemoteDescriptionError", 67, 112001);
            // The last two core constants use 113000 and 113001.
            // IceLocalRelayedStreamCandidateError sits in this group, not with
            // IceLocalRelayedDatagramCandidateError at 101000.
            global::valmebex.mitavik.ErrorCode.iceLocalRelayedStreamCandidateError = new global::valmebex.mitavik.ErrorCode("IceLocalRelayedStreamCandidateError", 68, 113000);
            global::valmebex.mitavik.ErrorCode.iceInvalidServerAssignmentError = new global::valmebex.mitavik.ErrorCode("IceInvalidServerAssignmentError", 69, 113001);
            // Lists the core constants in ordinal order, so allValues[i].ordinal() equals i for
            // every i from 0 to 69, and values() inherits that order. A new core constant needs an
            // ordinal equal to its position here and a member at the same place in __Enum.
            global::valmebex.mitavik.ErrorCode.allValues = new global::valmebex.mitavik.ErrorCode[] {
                global::valmebex.mitavik.ErrorCode.socketSendError,
                    global::valmebex.mitavik.ErrorCode.socketReceiveError,
                    global::valmebex.mitavik.ErrorCode.socketClosed,
                    global::valmebex.mitavik.ErrorCode.socketSendBufferFull,
                    global::valmebex.mitavik.ErrorCode.stunTryAlternate,
                    global::valmebex.mitavik.ErrorCode.stunBadRequest,
                    global::valmebex.mitavik.ErrorCode.stunUnauthorized,
                    global::valmebex.mitavik.ErrorCode.stunTurnForbidden,
                    global::valmebex.mitavik.ErrorCode.stunTurnMobilityForbidden,
                    global::valmebex.mitavik.ErrorCode.stunUnknownAttribute,
                    global::valmebex.mitavik.ErrorCode.stunStaleCredentials,
                    global::valmebex.mitavik.ErrorCode.stunIntegrityCheckFailure,
                    global::valmebex.mitavik.ErrorCode.stunMissingUsername,
                    global::valmebex.mitavik.ErrorCode.stunTurnAllocationMismatch,
                    global::valmebex.mitavik.ErrorCode.stunStaleNonce,
                    global::valmebex.mitavik.ErrorCode.stunAddressFamilyNotSupported,
                    global::valmebex.mitavik.ErrorCode.stunTurnWrongCredentials,
                    global::valmebex.mitavik.ErrorCode.stunTurnUnsupportedTransportProtocol,
                    global::valmebex.mitavik.ErrorCode.stunTurnPeerAddressFamilyMismatch,
                    global::valmebex.mitavik.ErrorCode.stunTurnConnectionAlreadyExists,
                    global::valmebex.mitavik.ErrorCode.stunTurnConnectionTimeoutOrFailure,
                    global::valmebex.mitavik.ErrorCode.stunTurnAllocationQuotaReached,
                    global::valmebex.mitavik.ErrorCode.stunIceRoleConflict,
                    global::valmebex.mitavik.ErrorCode.stunServerError,
                    global::valmebex.mitavik.ErrorCode.stunTurnInsufficientCapacity,
                    global::valmebex.mitavik.ErrorCode.stunInvalidResponseType,
                    global::valmebex.mitavik.ErrorCode.stunInvalidErrorCode,
                    global::valmebex.mitavik.ErrorCode.stunInvalidTransactionId,
                    global::valmebex.mitavik.ErrorCode.stunUnknownStunErrorCode,
                    global::valmebex.mitavik.ErrorCode.stunInvalidMessageIntegrity,
                    global::valmebex.mitavik.ErrorCode.socketIPError,
                    global::valmebex.mitavik.ErrorCode.iceLocalRelayedDatagramCandidateError,
                    global::valmebex.mitavik.ErrorCode.iceLocalServerReflexiveCandidateError,
                    global::valmebex.mitavik.ErrorCode.iceStartError,
                    global::valmebex.mitavik.ErrorCode.iceUnsuitableSocketAssignment,
                    global::valmebex.mitavik.ErrorCode.iceAllPortsInUse,
                    global::valmebex.mitavik.ErrorCode.iceLocalAddressUnavailable,
                    global::valmebex.mitavik.ErrorCode.iceGenericGathererError,
                    global::valmebex.mitavik.ErrorCode.iceRefreshTimeout,
                    global::valmebex.mitavik.ErrorCode.iceRefreshError,
                    global::valmebex.mitavik.ErrorCode.iceCreatePermissionTimeout,
                    global::valmebex.mitavik.ErrorCode.iceCreatePermissionError,
                    global::valmebex.mitavik.ErrorCode.iceSendError,
                    global::valmebex.mitavik.ErrorCode.icePeerReflexiveError,
                    global::valmebex.mitavik.ErrorCode.incompatibleIceSetup,
                    global::valmebex.mitavik.ErrorCode.dtlsInternalError,
                    global::valmebex.mitavik.ErrorCode.dtlsKeyExchangeFailed,
                    global::valmebex.mitavik.ErrorCode.dtlsNotReady,
                    global::valmebex.mitavik.ErrorCode.sctpNoPayloadData,
                    global::valmebex.mitavik.ErrorCode.sctpUnsupportedStream,
                    global::valmebex.mitavik.ErrorCode.sctpInvalidState,
                    global::valmebex.mitavik.ErrorCode.sctpInternalError,
                    global::valmebex.mitavik.ErrorCode.mediaTransportFailed,
                    global::valmebex.mitavik.ErrorCode.reliableDataChannelOpenError,
                    global::valmebex.mitavik.ErrorCode.reliableDataChannelSendError,
                    global::valmebex.mitavik.ErrorCode.connectionInvalidArchitecture,
                    global::valmebex.mitavik.ErrorCode.connectionInternalError,
                    global::valmebex.mitavik.ErrorCode.connectionTransportStartError,
                    global::valmebex.mitavik.ErrorCode.connectionTransportClosed,
                    global::valmebex.mitavik.ErrorCode.connectionDeadStream,
                    global::valmebex.mitavik.ErrorCode.connectionNotEstablished,
                    global::valmebex.mitavik.ErrorCode.streamDisabled,
                    global::valmebex.mitavik.ErrorCode.streamEncryptionMismatch,
                    global::valmebex.mitavik.ErrorCode.streamDirectionMismatch,
                    global::valmebex.mitavik.ErrorCode.dataStreamDirectionCannotBeChanged,
                    global::valmebex.mitavik.ErrorCode.invalidStreamDirectionChange,
                    global::valmebex.mitavik.ErrorCode.localDescriptionError,
                    global::valmebex.mitavik.ErrorCode.remoteDescriptionError,
                    global::valmebex.mitavik.ErrorCode.iceLocalRelayedStreamCandidateError,
                    global::valmebex.mitavik.ErrorCode.iceInvalidServerAssignmentError,
            };
            // Created only after every core constant exists. Until this assignment,
            // getByAssignedValue has no map to read.
            global::valmebex.mitavik.ErrorCode.lookup = new global::java.util.HashMap();
            // EnumSet.allOf collects the constants that the Java enum machinery reports for
            // ErrorCode, and the loop walks them with an explicit iterator, storing each under its
            // boxed assigned value.
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.ErrorCode>.Value)).iterator();
            // The only exit is running out of constants: the loop breaks when hasNext() is false,
            // so an empty set would leave lookup empty without failing.
            while(true) {
                if (!iterator.hasNext()) {
                    break;
                }
                global::valmebex.mitavik.ErrorCode code = (global::valmebex.mitavik.ErrorCode)iterator.next();
                // put replaces any entry already under the same key, so each constant keeps its
                // own entry only while assigned values stay distinct. For example, 100000 maps to
                // socketSendError and 114010 to stunStaleNonce.
                global::valmebex.mitavik.ErrorCode.lookup.put((object)global::java.lang.Integer.valueOf(code.getAssignedValue()), (object)code);
            }
        }
        /// <summary>
        /// Each property name equals the name string given to the constructor, so
        /// ErrorCode.valueOf(nameof(ErrorCode.SocketSendError)) returns the same object as this
        /// property. Reading any property first runs the static constructor, so once initialization
        /// completes the value is not null.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SocketSendError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return socketSendError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SocketReceiveError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return socketReceiveError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SocketClosed {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return socketClosed; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SocketSendBufferFull {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return socketSendBufferFull; }
        }
        /// <summary>
        /// Returns the first stun constant: ordinal 4, assigned value 114000.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTryAlternate {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTryAlternate; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunBadRequest {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunBadRequest; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunUnauthorized {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunUnauthorized; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnForbidden {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnForbidden; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnMobilityForbidden {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnMobilityForbidden; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunUnknownAttribute {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunUnknownAttribute; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunStaleCredentials {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunStaleCredentials; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunIntegrityCheckFailure {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunIntegrityCheckFailure; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunMissingUsername {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunMissingUsername; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnAllocationMismatch {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnAllocationMismatch; }
        }
        /// <summary>
        /// Returns the core constant with value 114010. The public field StaleNonce near the top of
        /// the class is another object, with value 115049.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunStaleNonce {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunStaleNonce; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunAddressFamilyNotSupported {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunAddressFamilyNotSupported; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnWrongCredentials {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnWrongCredentials; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnUnsupportedTransportProtocol {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnUnsupportedTransportProtocol; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnPeerAddressFamilyMismatch {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnPeerAddressFamilyMismatch; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnConnectionAlreadyExists {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnConnectionAlreadyExists; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnConnectionTimeoutOrFailure {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnConnectionTimeoutOrFailure; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnAllocationQuotaReached {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnAllocationQuotaReached; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunIceRoleConflict {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunIceRoleConflict; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunServerError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunServerError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunTurnInsufficientCapacity {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunTurnInsufficientCapacity; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunInvalidResponseType {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunInvalidResponseType; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunInvalidErrorCode {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunInvalidErrorCode; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunInvalidTransactionId {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunInvalidTransactionId; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunUnknownStunErrorCode {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunUnknownStunErrorCode; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StunInvalidMessageIntegrity {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return stunInvalidMessageIntegrity; }
        }
        /// <summary>
        /// Returns ordinal 30, value 115001, although it sits between the stun and ice properties
        /// rather than with the other socket ones.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SocketIPError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return socketIPError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceLocalRelayedDatagramCandidateError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceLocalRelayedDatagramCandidateError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceLocalServerReflexiveCandidateError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceLocalServerReflexiveCandidateError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceStartError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceStartError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceUnsuitableSocketAssignment {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceUnsuitableSocketAssignment; }
        }
        /// <summary>
        /// Ordinal 35, assigned value 102002: the two numbers come from different schemes, and only
        /// the assigned value works with getByAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceAllPortsInUse {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceAllPortsInUse; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceLocalAddressUnavailable {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceLocalAddressUnavailable; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceGenericGathererError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceGenericGathererError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceRefreshTimeout {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceRefreshTimeout; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceRefreshError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceRefreshError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceCreatePermissionTimeout {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceCreatePermissionTimeout; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceCreatePermissionError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceCreatePermissionError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceSendError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceSendError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IcePeerReflexiveError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return icePeerReflexiveError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IncompatibleIceSetup {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return incompatibleIceSetup; }
        }
        /// <summary>
        /// Begins the dtls properties, values 106000 to 106002.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode DtlsInternalError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return dtlsInternalError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode DtlsKeyExchangeFailed {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return dtlsKeyExchangeFailed; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode DtlsNotReady {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return dtlsNotReady; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SctpNoPayloadData {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return sctpNoPayloadData; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SctpUnsupportedStream {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return sctpUnsupportedStream; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SctpInvalidState {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return sctpInvalidState; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode SctpInternalError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return sctpInternalError; }
        }
        /// <summary>
        /// Returns the only constant with value 108000.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode MediaTransportFailed {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return mediaTransportFailed; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ReliableDataChannelOpenError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return reliableDataChannelOpenError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ReliableDataChannelSendError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return reliableDataChannelSendError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ConnectionInvalidArchitecture {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return connectionInvalidArchitecture; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ConnectionInternalError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return connectionInternalError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ConnectionTransportStartError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return connectionTransportStartError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ConnectionTransportClosed {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return connectionTransportClosed; }
        }
        /// <summary>
        /// Returns value 110004. The public field DeadStreamTimeout near the top of the class,
        /// value 115066, is a separate constant.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ConnectionDeadStream {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return connectionDeadStream; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode ConnectionNotEstablished {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return connectionNotEstablished; }
        }
        /// <summary>
        /// Begins the stream group at 111000. StreamDirectionMismatch below is not the field
        /// StreamDirectionInvalid (115072).
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StreamDisabled {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return streamDisabled; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StreamEncryptionMismatch {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return streamEncryptionMismatch; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode StreamDirectionMismatch {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return streamDirectionMismatch; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode DataStreamDirectionCannotBeChanged {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return dataStreamDirectionCannotBeChanged; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode InvalidStreamDirectionChange {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return invalidStreamDirectionChange; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode LocalDescriptionError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return localDescriptionError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode RemoteDescriptionError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return remoteDescriptionError; }
        }
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceLocalRelayedStreamCandidateError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceLocalRelayedStreamCandidateError; }
        }
        /// <summary>
        /// Returns the last core constant, ordinal 69 and value 113001. The public field
        /// InvalidTurnServer near the top of the class, value 115063, is separate.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.ErrorCode IceInvalidServerAssignmentError {
            [global::IKVM.Attributes.HideFromJavaAttribute]
            get { return iceInvalidServerAssignmentError; }
        }
        /// <summary>
        /// A plain C# enum with seventy members in the same order as allValues, so each member's
        /// underlying int equals its constant's ordinal: IceAllPortsInUse is 35 here, not 102002.
        /// Casting a member to int and passing it to getByAssignedValue therefore returns null. The
        /// forty-three constants created by field initializers have no member here.
        /// </summary>
        [global::System.Serializable]
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public enum __Enum {
            /// <summary>
            /// 0, matching socketSendError's ordinal; that constant's assigned value is 100000.
            /// </summary>
            SocketSendError,
            SocketReceiveError,
            SocketClosed,
            SocketSendBufferFull,
            /// <summary>
            /// 4; the stun members run from 4 to 29, exactly as in allValues.
            /// </summary>
            StunTryAlternate,
            StunBadRequest,
            StunUnauthorized,
            StunTurnForbidden,
            StunTurnMobilityForbidden,
            StunUnknownAttribute,
            StunStaleCredentials,
            StunIntegrityCheckFailure,
            StunMissingUsername,
            StunTurnAllocationMismatch,
            StunStaleNonce,
            StunAddressFamilyNotSupported,
            StunTurnWrongCredentials,
            StunTurnUnsupportedTransportProtocol,
            StunTurnPeerAddressFamilyMismatch,
            StunTurnConnectionAlreadyExists,
            StunTurnConnectionTimeoutOrFailure,
            StunTurnAllocationQuotaReached,
            StunIceRoleConflict,
            StunServerError,
            StunTurnInsufficientCapacity,
            StunInvalidResponseType,
            StunInvalidErrorCode,
            StunInvalidTransactionId,
            StunUnknownStunErrorCode,
            StunInvalidMessageIntegrity,
            /// <summary>
            /// 30, the same position SocketIPError has in allValues.
            /// </summary>
            SocketIPError,
            /// <summary>
            /// 31. From here the position no longer gives the assigned value by a single offset: 31
            /// maps to 101000 and 33 to 102000.
            /// </summary>
            IceLocalRelayedDatagramCandidateError,
            IceLocalServerReflexiveCandidateError,
            IceStartError,
            IceUnsuitableSocketAssignment,
            IceAllPortsInUse,
            IceLocalAddressUnavailable,
            IceGenericGathererError,
            IceRefreshTimeout,
            IceRefreshError,
            IceCreatePermissionTimeout,
            IceCreatePermissionError,
            IceSendError,
            IcePeerReflexiveError,
            IncompatibleIceSetup,
            DtlsInternalError,
            DtlsKeyExchangeFailed,
            DtlsNotReady,
            SctpNoPayloadData,
            SctpUnsupportedStream,
            SctpInvalidState,
            SctpInternalError,
            /// <summary>
            /// 52, matching mediaTransportFailed, whose assigned value is 108000.
            /// </summary>
            MediaTransportFailed,
            ReliableDataChannelOpenError,
            ReliableDataChannelSendError,
            ConnectionInvalidArchitecture,
            ConnectionInternalError,
            ConnectionTransportStartError,
            ConnectionTransportClosed,
            ConnectionDeadStream,
            ConnectionNotEstablished,
            StreamDisabled,
            StreamEncryptionMismatch,
            StreamDirectionMismatch,
            DataStreamDirectionCannotBeChanged,
            InvalidStreamDirectionChange,
            LocalDescriptionError,
            RemoteDescriptionError,
            IceLocalRelayedStreamCandidateError,
            /// <summary>
            /// 69, the last member. Members take implicit values, so a member inserted anywhere but
            /// the end would shift every later underlying value away from its constant's ordinal.
            /// </summary>
            IceInvalidServerAssignmentError,
        }
    }
}
#pragma warning restore 1591
