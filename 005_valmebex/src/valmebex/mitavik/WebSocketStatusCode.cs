/*
 * Defines a Java-style enum of WebSocket close status codes, each carrying a numeric assigned
 * value separate from its ordinal. The static constructor builds every constant, fills the _values
 * array in declaration order, and then builds a HashMap from assigned value to constant, which
 * getByAssignedValue reads. Callers resolve a constant by name through valueOf, by number through
 * getByAssignedValue, or list all of them with values.
 */
using System;
using ikvm.runtime;
using java.lang;
using java.util;

namespace valmebex.mitavik
{
    [global::System.Serializable]
    public sealed class WebSocketStatusCode
        : java.lang.Enum
    {
        internal static WebSocketStatusCode _normal;
        internal static WebSocketStatusCode _goingAway;
        internal static WebSocketStatusCode _protocolError;
        internal static WebSocketStatusCode _invalidType;
        internal static WebSocketStatusCode _noStatus;
        internal static WebSocketStatusCode _abnormal;
        internal static WebSocketStatusCode _invalidData;
        internal static WebSocketStatusCode _policyViolation;
        internal static WebSocketStatusCode _messageTooLarge;
        internal static WebSocketStatusCode _unsupportedExtension;
        internal static WebSocketStatusCode _unexpectedCondition;
        internal static WebSocketStatusCode _secureHandshakeFailure;
        /// <summary>
        /// The numeric close code, e.g. 1001 for GoingAway, whose ordinal is 1; ordinals are
        /// contiguous while the codes skip 1004 and 1012 to 1014.
        /// </summary>
        private int value;
        /// <summary>
        /// Filled once in the static constructor; keys are boxed Integer codes, so lookups must box
        /// the int as well.
        /// </summary>
        private static Map lookup;
        /// <summary>
        /// Declaration-order array backing values(); kept private so callers only ever receive a
        /// copy.
        /// </summary>
        private static WebSocketStatusCode[] _values;

        public int getAssignedValue()
        {
            return value;
        }

        /// <summary>
        /// Returns null for any code not in the table, such as 1004 or 1012, because HashMap.get
        /// yields null on a missing key. Example: 1008 is boxed to an Integer and maps to
        /// PolicyViolation.
        /// </summary>
        public static WebSocketStatusCode getByAssignedValue(int value)
        {
            return (WebSocketStatusCode)lookup.get(Integer.valueOf(value));
        }

        /// <summary>
        /// The name and ordinal go to java.lang.Enum; value holds the separate close code.
        /// </summary>
        private WebSocketStatusCode(string str, int i, int value) : base(str, i)
        {
            this.value = value;
        }

        /// <summary>
        /// Returns a fresh clone on each call, so a caller that reorders or overwrites the array
        /// cannot change _values.
        /// </summary>
        public static WebSocketStatusCode[] values()
        {
            return (WebSocketStatusCode[])_values.Clone();
        }

        /// <summary>
        /// Matches the declared name exactly, e.g. "Normal"; Enum.valueOf throws
        /// IllegalArgumentException for an unknown name.
        /// </summary>
        public static WebSocketStatusCode valueOf(string name)
        {
            return (WebSocketStatusCode)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<WebSocketStatusCode>.Value, name);
        }

        static WebSocketStatusCode()
        {
            // Ordinals run 0 to 11 in the same order as _values; a new constant needs the next
            // ordinal, an entry in _values and a code not used by any other constant.
            _normal = new WebSocketStatusCode("Normal", 0, 1000);
            _goingAway = new WebSocketStatusCode("GoingAway", 1, 1001);
            _protocolError = new WebSocketStatusCode("ProtocolError", 2, 1002);
            _invalidType = new WebSocketStatusCode("InvalidType", 3, 1003);
            _noStatus = new WebSocketStatusCode("NoStatus", 4, 1005);
            _abnormal = new WebSocketStatusCode("Abnormal", 5, 1006);
            _invalidData = new WebSocketStatusCode("InvalidData", 6, 1007);
            _policyViolation = new WebSocketStatusCode("PolicyViolation", 7, 1008);
            _messageTooLarge = new WebSocketStatusCode("MessageTooLarge", 8, 1009);
            _unsupportedExtension = new WebSocketStatusCode("UnsupportedExtension", 9, 1010);
            _unexpectedCondition = new WebSocketStatusCode("UnexpectedCondition", 10, 1011);
            _secureHandshakeFailure = new WebSocketStatusCode("SecureHandshakeFailure", 11, 1015);
            _values = new WebSocketStatusCode[]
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
            // Built only after every constant exists, because EnumSet.allOf enumerates them; if
            // two constants shared a code, the later one would overwrite the earlier in the map.
            lookup = new HashMap();
            global::java.util.Iterator iterator = EnumSet.allOf(global::ikvm.@internal.ClassLiteral<WebSocketStatusCode>.Value).iterator();
            // The loop ends only through the return once the iterator is exhausted, which also
            // ends the static constructor.
            while (true)
            {
                if (!iterator.hasNext())
                {
                    return;
                }
                WebSocketStatusCode webSocketStatusCode2 = (WebSocketStatusCode)iterator.next();
                lookup.put(Integer.valueOf(webSocketStatusCode2.getAssignedValue()), webSocketStatusCode2);
            }
        }

        public static WebSocketStatusCode Normal
        {
            get
            {
                return _normal;
            }
        }

        public static WebSocketStatusCode GoingAway
        {
            get
            {
                return _goingAway;
            }
        }

        public static WebSocketStatusCode ProtocolError
        {
            get
            {
                return _protocolError;
            }
        }

        public static WebSocketStatusCode InvalidType
        {
            get
            {
                return _invalidType;
            }
        }

        public static WebSocketStatusCode NoStatus
        {
            get
            {
                return _noStatus;
            }
        }

        public static WebSocketStatusCode Abnormal
        {
            get
            {
                return _abnormal;
            }
        }

        public static WebSocketStatusCode InvalidData
        {
            get
            {
                return _invalidData;
            }
        }

        public static WebSocketStatusCode PolicyViolation
        {
            get
            {
                return _policyViolation;
            }
        }

        public static WebSocketStatusCode MessageTooLarge
        {
            get
            {
                return _messageTooLarge;
            }
        }

        public static WebSocketStatusCode UnsupportedExtension
        {
            get
            {
                return _unsupportedExtension;
            }
        }

        public static WebSocketStatusCode UnexpectedCondition
        {
            get
            {
                return _unexpectedCondition;
            }
        }

        public static WebSocketStatusCode SecureHandshakeFailure
        {
            get
            {
                return _secureHandshakeFailure;
            }
        }

        /// <summary>
        /// A plain .NET enum with the same names in the same order as the constants; nothing in
        /// this class converts between the two.
        /// </summary>
        [global::System.Serializable]
        public enum __Enum
        {
            Normal,
            GoingAway,
            ProtocolError,
            InvalidType,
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
