/*
 * Java-style enum of seven frame kinds. Each constant carries an assigned integer that differs
 * from its ordinal: Unknown is ordinal 0 with value 1, up to Pong at ordinal 6 with value 7. The
 * static constructor creates the constants, then the values array, then a map from assigned value
 * to constant. getByAssignedValue reads that map and falls back to Unknown, so it depends on the
 * static constructor having finished.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.lang;
using java.util;
using Enum = java.lang.Enum;

namespace valmebex.mitavik
{
    [Serializable]
    internal sealed class WebSocketFrameType : Enum
    {
        
        public static WebSocketFrameType Unknown;
        
        
        public static WebSocketFrameType Continuation;
        
        
        public static WebSocketFrameType Text;
        
        
        public static WebSocketFrameType Binary;
        
        
        public static WebSocketFrameType Close;
        
        
        public static WebSocketFrameType Ping;
        
        
        public static WebSocketFrameType Pong;
        
        /// <summary>
        /// Assigned integer, fixed at construction and separate from the ordinal that Enum keeps.
        /// </summary>
        private int value;
        
        /// <summary>
        /// Maps Integer assigned value to constant and is filled once in the static constructor.
        /// Two constants with the same value would leave only the later one in the map.
        /// </summary>
        private static Map lookup;
        
        private static WebSocketFrameType[] valuesArray;
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private WebSocketFrameType(string str, int i, int value) : base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }
        
        
        public int getAssignedValue()
        {
            return value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WebSocketFrameType[] values()
        {
            // Returns a clone, so callers can reorder or overwrite their array without affecting
            // valuesArray.
            var objArray = (WebSocketFrameType[]) valuesArray.Clone();
            return objArray;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static WebSocketFrameType valueOf(string name)
        {
            var socketFrameType = (WebSocketFrameType) valueOf(ClassLiteral<WebSocketFrameType>.Value, name);
            return socketFrameType;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static WebSocketFrameType()
        {
            // Ordinals 0 to 6 follow the declaration order, and the assigned values run one
            // higher, 1 to 7.
            Unknown = new WebSocketFrameType("Unknown", 0, 1);
            Continuation = new WebSocketFrameType("Continuation", 1, 2);
            Text = new WebSocketFrameType("Text", 2, 3);
            Binary = new WebSocketFrameType("Binary", 3, 4);
            Close = new WebSocketFrameType("Close", 4, 5);
            Ping = new WebSocketFrameType("Ping", 5, 6);
            Pong = new WebSocketFrameType("Pong", 6, 7);
            valuesArray = new WebSocketFrameType[7]
                      {
                          Unknown, Continuation, Text, Binary, Close, Ping,
                          Pong
                      };
            lookup = new HashMap();
            // EnumSet.allOf goes through the constants in ordinal order, so the map is built only
            // after all seven exist.
            Iterator iterator = EnumSet.allOf(ClassLiteral<WebSocketFrameType>.Value).iterator();
            while (true)
            {
                if (!iterator.hasNext())
                    break;
                WebSocketFrameType socketFrameType = (WebSocketFrameType) iterator.next();
                lookup.put(Integer.valueOf(socketFrameType.getAssignedValue()),
                    socketFrameType);
            }
        }
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static WebSocketFrameType getByAssignedValue(int value)
        {
            WebSocketFrameType webSocketFrameType =
                (WebSocketFrameType)
                    lookup.get((object) Integer.valueOf(value));
            // Any value without an entry maps to Unknown: 3 gives Text, but 0 and 8 give Unknown.
            // Callers therefore cannot tell an unrecognized value from a real Unknown frame (value
            // 1).
            if (webSocketFrameType == null)
            {
                webSocketFrameType = Unknown;
            }
            return webSocketFrameType;
        }
    }
}
