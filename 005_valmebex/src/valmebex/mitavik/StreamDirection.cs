/*
 * Models a fixed set of stream directions as a Java-style enum object. Each instance carries a
 * name, an ordinal and a separate integer "assigned value". The static constructor creates the
 * five main instances with assigned values 1 to 5, one higher than their ordinals. It stores them
 * in an array that values() clones and fills a map from assigned value to instance, which
 * getByAssignedValue reads. valueOf resolves by constant name through java.lang.Enum instead. The
 * properties, getters and internal fields all hand out the same shared instances, so callers can
 * compare them by reference.
 */
using System;
namespace valmebex.mitavik
{
    [global::System.SerializableAttribute()]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/StreamDirection;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    public sealed class StreamDirection : global::java.lang.Enum
    {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly StreamDirection None = new StreamDirection("None", 6, 7);

        // The getter form callers use for the constants below.
        public static StreamDirection getSendReceive() => SendReceive;
        public static StreamDirection getSendOnly() => SendOnly;
        public static StreamDirection getReceiveOnly() => ReceiveOnly;
        public static StreamDirection getInactive() => Inactive;
        public static StreamDirection getUnset() => Unset;

        [global::System.SerializableAttribute()]
        [global::IKVM.Attributes.HideFromJavaAttribute()]
        public enum __Enum
        {
            /// <summary>
            /// These numbers match the ordinals passed to the constructor (0 to 4), not the
            /// assigned values (1 to 5). For example, Unset is 4 here but its getAssignedValue()
            /// returns 5.
            /// </summary>
            SendReceive = 0,
            SendOnly = 1,
            ReceiveOnly = 2,
            Inactive = 3,
            Unset = 4,
        }
        
        /// <summary>
        /// Reading this property runs the static constructor first if it has not yet run, so the
        /// field behind it is already assigned when the getter returns.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.StreamDirection SendReceive { [global::IKVM.Attributes.HideFromJavaAttribute()]get { return valmebex.mitavik.StreamDirection.sendReceive; } }
        
        /// <summary>
        /// Assigned once in the static constructor. It is internal so StreamDirectionHelper can
        /// compare against it directly, and both the field and the property yield the same
        /// instance.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.StreamDirection sendReceive;
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.StreamDirection SendOnly { [global::IKVM.Attributes.HideFromJavaAttribute()]get { return valmebex.mitavik.StreamDirection.sendOnly; } }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.StreamDirection sendOnly;
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.StreamDirection ReceiveOnly { [global::IKVM.Attributes.HideFromJavaAttribute()]get { return valmebex.mitavik.StreamDirection.receiveOnly; } }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.StreamDirection receiveOnly;
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.StreamDirection Inactive { [global::IKVM.Attributes.HideFromJavaAttribute()]get { return valmebex.mitavik.StreamDirection.inactive; } }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.StreamDirection inactive;
        
        /// <summary>
        /// Unset is what StreamDirectionHelper returns for unrecognized strings and for toggles of
        /// a direction it does not handle.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.StreamDirection Unset { [global::IKVM.Attributes.HideFromJavaAttribute()]get { return valmebex.mitavik.StreamDirection.unset; } }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.StreamDirection unset;
        
        /// <summary>
        /// Keys are boxed assigned values, not ordinals. A key with no entry makes get return null.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/StreamDirection;>;")]
        private static global::java.util.Map lookup;
        
        /// <summary>
        /// The assigned value, kept apart from the ordinal that java.lang.Enum stores.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Holds the five main constants in ordinal order. None is not in it, so values() does not
        /// return None.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static valmebex.mitavik.StreamDirection[] allValues;
        
        /// <summary>
        /// The order matters here: every instance must exist before the array and the map are built
        /// from them.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 70, 242, 34, 255, 21, 103, 139, 127, 6, 122 })]
        static StreamDirection()
        {
            // The arguments are name, ordinal and assigned value; SendReceive gets ordinal 0 and
            // assigned value 1.
            valmebex.mitavik.StreamDirection.sendReceive = new valmebex.mitavik.StreamDirection("SendReceive", 0, 1);
            valmebex.mitavik.StreamDirection.sendOnly = new valmebex.mitavik.StreamDirection("SendOnly", 1, 2);
            valmebex.mitavik.StreamDirection.receiveOnly = new valmebex.mitavik.StreamDirection("ReceiveOnly", 2, 3);
            valmebex.mitavik.StreamDirection.inactive = new valmebex.mitavik.StreamDirection("Inactive", 3, 4);
            valmebex.mitavik.StreamDirection.unset = new valmebex.mitavik.StreamDirection("Unset", 4, 5);
            // The array order follows the ordinals 0 to 4, so values()[i] has ordinal i.
            valmebex.mitavik.StreamDirection.allValues = new valmebex.mitavik.StreamDirection[] {valmebex.mitavik.StreamDirection.sendReceive, valmebex.mitavik.StreamDirection.sendOnly, valmebex.mitavik.StreamDirection.receiveOnly, valmebex.mitavik.StreamDirection.inactive, valmebex.mitavik.StreamDirection.unset};
            valmebex.mitavik.StreamDirection.lookup = new global::java.util.HashMap();
            // Each constant that EnumSet.allOf yields for this class is keyed by its assigned
            // value, giving entries such as 1 to SendReceive and 5 to Unset.
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.StreamDirection>.Value).iterator();
            while (iterator.hasNext())
            {
                valmebex.mitavik.StreamDirection value = (valmebex.mitavik.StreamDirection)iterator.next();
                // put replaces an earlier entry with the same key, so if two constants shared an
                // assigned value, only the last one iterated would be found.
                valmebex.mitavik.StreamDirection.lookup.put(global::java.lang.Integer.valueOf(value.getAssignedValue()), value);
            }
        }
        
        /// <summary>
        /// str and i go to java.lang.Enum as the name and the ordinal. value is kept separately for
        /// getAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 130, 107, 104 })]
        [global::IKVM.Attributes.SignatureAttribute("(I)V")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private StreamDirection(string str, int i, int value) : 
                base(str, i)
        {
            this.value = value;
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Returns the third constructor argument. For ReceiveOnly this is 3, while its ordinal is
        /// 2.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(52)]
        public int getAssignedValue()
        {
            return this.value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection[] values()
        {
            // Each call returns a new shallow copy, so changing the returned array leaves
            // allValues and later values() results unaffected.
            return (valmebex.mitavik.StreamDirection[])valmebex.mitavik.StreamDirection.allValues.Clone();
        }
        
        [global::IKVM.Attributes.LineNumberTable(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection valueOf(string name)
        {
            // The name must match the constant name exactly, such as "SendReceive", not
            // "sendrecv". java.lang.Enum.valueOf throws IllegalArgumentException for an unknown
            // name.
            return (valmebex.mitavik.StreamDirection)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.StreamDirection>.Value, name);
        }
        
        [global::IKVM.Attributes.LineNumberTable(54)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static valmebex.mitavik.StreamDirection getByAssignedValue(int value)
        {
            // Boxes the int and reads the map built in the static constructor. For example, 3
            // gives ReceiveOnly, while 0 or 6 have no entry and give null.
            return (valmebex.mitavik.StreamDirection)valmebex.mitavik.StreamDirection.lookup.get(global::java.lang.Integer.valueOf(value));
        }
    }
}
