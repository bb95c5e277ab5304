/*
 * Defines the fixed set of twelve WebSocket close codes as a Java-style enum. Each instance pairs
 * its declaration position (its ordinal) with a numeric wire code. The static constructor creates
 * every instance and stores them in declaration order in _values. It then fills a map from wire
 * code to instance, so getByAssignedValue reverses getAssignedValue. The public properties and the
 * nested __Enum give .NET callers named access to the same instances and names.
 */
using System;
using ikvm.@internal;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace valmebex
{
    /// <summary>
    /// The class is sealed and its constructor is private, so the only instances the shown code
    /// creates are the twelve built in the static constructor. Comparing two constants by reference
    /// therefore gives the same answer as comparing their codes.
    /// </summary>
    [Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/WebSocketStatusCode;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
    public sealed class WebSocketStatusCode : java.lang.Enum
    {
        /// <summary>
        /// _normal carries wire code 1000. Like each constant field below it, it is assigned
        /// exactly once, in the static constructor, and read back by the matching property.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _normal;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _goingAway;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _protocolError;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _invalidType;

        /// <summary>
        /// Wire code 1005. Unset and NoStatus both return this same instance.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _noStatus;

        /// <summary>
        /// Wire code 1006. Under RFC 6455, this code, 1005 and 1015 report a condition locally and
        /// are not sent in a close frame.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _abnormal;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _invalidData;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _policyViolation;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _messageTooLarge;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _unsupportedExtension;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _unexpectedCondition;

        /// <summary>
        /// Wire code 1015, the last constant. Codes 1012 to 1014 have no constant here, so
        /// getByAssignedValue returns null for them.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static WebSocketStatusCode _secureHandshakeFailure;

        /// <summary>
        /// Wire code of this constant, set once by the constructor. It is separate from the
        /// ordinal, which counts 0 to 11 in declaration order.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;

        /// <summary>
        /// Reverse index from boxed wire code to constant, filled once when the type is
        /// initialized. Its keys are Integer objects, so a lookup must box the int the same way
        /// getByAssignedValue does.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/WebSocketStatusCode;>;")]
        private static Map lookup;

        /// <summary>
        /// Backing array of all constants in ordinal order. values() hands out copies, so this
        /// array is never changed by callers.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static WebSocketStatusCode[] _values;

        /// <summary>
        /// Returns the close code, for example 1008 for PolicyViolation. ordinal() would give 7 for
        /// the same constant.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(86)]
        public int getAssignedValue()
        {
            return value;
        }

        /// <summary>
        /// Looks the code up in lookup. For example, 1001 is boxed to an Integer that matches
        /// GoingAway's key by equals, not by identity, so the lookup works even when boxing
        /// produces a new object. A code with no constant, such as 1004 or 4000, gives null, and
        /// callers must handle that.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(88)]
        public static WebSocketStatusCode getByAssignedValue(int value)
        {
            return (WebSocketStatusCode)lookup.get(Integer.valueOf(value));
        }

        /// <summary>
        /// Only the static constructor calls this. name and ordinal go to java.lang.Enum, which
        /// provides name(), ordinal() and comparison order. value is kept in its own field.
        /// </summary>
        [global::IKVM.Attributes.Signature("(I)V")]
        [LineNumberTable(new byte[] {159, 123, 66, 107, 104})]
        private WebSocketStatusCode(string name, int ordinal, int value)
            : base(name, ordinal)
        {
            GC.KeepAlive(this);
            this.value = value;
        }

        /// <summary>
        /// Returns a fresh copy of the twelve constants on each call, so a caller that changes or
        /// reorders its array cannot affect _values or other callers.
        /// </summary>
        [LineNumberTable(6)]
        public static WebSocketStatusCode[] values()
        {
            return (WebSocketStatusCode[])_values.Clone();
        }

        /// <summary>
        /// Resolves a constant by its declared name, such as "MessageTooLarge", not by wire code.
        /// Java's Enum.valueOf throws IllegalArgumentException for an unknown name and
        /// NullPointerException for null.
        /// </summary>
        [LineNumberTable(6)]
        public static WebSocketStatusCode valueOf(string name)
        {
            return (WebSocketStatusCode)java.lang.Enum.valueOf(ClassLiteral<WebSocketStatusCode>.Value, name);
        }

        /// <summary>
        /// Runs once, before the type is first used. The steps must stay in order: every constant
        /// must exist before _values is built, and lookup is filled last from the full set of
        /// constants.
        /// </summary>
        [LineNumberTable(new byte[]
		{
			159, 140, 162, 246, 69, 246, 69, 246, 69, 246,
			69, 246, 69, 246, 70, 246, 69, 246, 70, 246,
			71, 247, 70, 247, 70, 247, 159, 190, 255, 81,
			160, 75, 139, 127, 6, 122
		})]
        static WebSocketStatusCode()
        {
            _normal = new WebSocketStatusCode("Normal", 0, 1000);
            _goingAway = new WebSocketStatusCode("GoingAway", 1, 1001);
            _protocolError = new WebSocketStatusCode("ProtocolError", 2, 1002);
            _invalidType = new WebSocketStatusCode("InvalidType", 3, 1003);
            // Ordinal 4 maps to 1005 because 1004 is skipped. From this constant on, ordinal plus
            // 1000 no longer equals the wire code.
            _noStatus = new WebSocketStatusCode("NoStatus", 4, 1005);
            _abnormal = new WebSocketStatusCode("Abnormal", 5, 1006);
            _invalidData = new WebSocketStatusCode("InvalidData", 6, 1007);
            _policyViolation = new WebSocketStatusCode("PolicyViolation", 7, 1008);
            _messageTooLarge = new WebSocketStatusCode("MessageTooLarge", 8, 1009);
            _unsupportedExtension = new WebSocketStatusCode("UnsupportedExtension", 9, 1010);
            _unexpectedCondition = new WebSocketStatusCode("UnexpectedCondition", 10, 1011);
            // Ordinal 11 jumps to 1015.
            _secureHandshakeFailure = new WebSocketStatusCode("SecureHandshakeFailure", 11, 1015);
            _values = new WebSocketStatusCode[12]
		{
			_normal,
			_goingAway,
			_protocolError,
			_invalidType,
			_noStatus,
			_abnormal,
			_invalidData,
			_policyViolation,
			_messageTooLarge,
			_unsupportedExtension,
			_unexpectedCondition,
			_secureHandshakeFailure
		};
            // The loop below fills this map in ordinal order. Every assigned value is distinct, so
            // each put adds a new key. If two constants ever shared a value, HashMap.put would
            // keep the later one, and the earlier one could no longer be found by code.
            lookup = new HashMap();
            // EnumSet.allOf yields every constant in ordinal order.
            Iterator iterator = EnumSet.allOf((ClassLiteral<WebSocketStatusCode>.Value)).iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }
                WebSocketStatusCode webSocketStatusCode = (WebSocketStatusCode)iterator.next();
                // The key is the boxed wire code, which matches the boxing used in
                // getByAssignedValue.
                lookup.put(Integer.valueOf(webSocketStatusCode.getAssignedValue()), webSocketStatusCode);
            }
        }

        /// <summary>
        /// No status code: the wire code 1005 that RFC 6455 reserves for "no status present".
        /// </summary>
        public static WebSocketStatusCode Unset => _noStatus;

        /// <summary>
        /// Each property returns a shared instance. For example, Normal, getByAssignedValue(1000)
        /// and valueOf("Normal") all give the same object.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode Normal
        {
            [HideFromJava]
            get
            {
                return _normal;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode GoingAway
        {
            [HideFromJava]
            get
            {
                return _goingAway;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode ProtocolError
        {
            [HideFromJava]
            get
            {
                return _protocolError;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode InvalidType
        {
            [HideFromJava]
            get
            {
                return _invalidType;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode NoStatus
        {
            [HideFromJava]
            get
            {
                return _noStatus;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode Abnormal
        {
            [HideFromJava]
            get
            {
                return _abnormal;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode InvalidData
        {
            [HideFromJava]
            get
            {
                return _invalidData;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode PolicyViolation
        {
            [HideFromJava]
            get
            {
                return _policyViolation;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode MessageTooLarge
        {
            [HideFromJava]
            get
            {
                return _messageTooLarge;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode UnsupportedExtension
        {
            [HideFromJava]
            get
            {
                return _unsupportedExtension;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode UnexpectedCondition
        {
            [HideFromJava]
            get
            {
                return _unexpectedCondition;
            }
        }

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static WebSocketStatusCode SecureHandshakeFailure
        {
            [HideFromJava]
            get
            {
                return _secureHandshakeFailure;
            }
        }

        /// <summary>
        /// A plain .NET enum with the same names in the same order. Each member's numeric value is
        /// therefore the ordinal, not the wire code: __Enum.NoStatus is 4, while
        /// NoStatus.getAssignedValue() is 1005. Converting between this enum and the class by
        /// number must go through ordinal().
        /// </summary>
        [Serializable]
        [HideFromJava]
        public enum __Enum
        {
            Normal,
            GoingAway,
            ProtocolError,
            InvalidType,
            /// <summary>
            /// Its value is 4, the ordinal, so casting 1005 to __Enum does not give this member.
            /// </summary>
            NoStatus,
            Abnormal,
            InvalidData,
            PolicyViolation,
            MessageTooLarge,
            UnsupportedExtension,
            UnexpectedCondition,
            SecureHandshakeFailure
        }
    }
}
