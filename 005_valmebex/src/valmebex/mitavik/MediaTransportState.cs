/*
 * Defines a Java-style enumeration of six media transport states, each pairing a name and ordinal
 * with an assigned integer one above its ordinal, from New=1 to Failed=6. The static constructor
 * works in a fixed order: it creates the constants, then the array behind values(), then a hash
 * map from assigned value to constant. The map comes last because its loop reads each constant's
 * getAssignedValue. getByAssignedValue reads that map, valueOf resolves by name through the Java
 * enum base, and values hands out a copy of the array.
 */
namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/MediaTransportState;>;")]
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    [global::System.Serializable()]
    public sealed class MediaTransportState : global::java.lang.Enum
    {
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static readonly valmebex.mitavik.MediaTransportState New;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static readonly valmebex.mitavik.MediaTransportState Started;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static readonly valmebex.mitavik.MediaTransportState Starting;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static readonly valmebex.mitavik.MediaTransportState Stopped;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static readonly valmebex.mitavik.MediaTransportState Stopping;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static readonly valmebex.mitavik.MediaTransportState Failed;

        /// <summary>
        /// Integer fixed at construction and returned by getAssignedValue. It is the key of lookup
        /// and differs from ordinal() for every constant, so code that stores or compares states
        /// must not mix the two numbers.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;

        /// <summary>
        /// Filled once in the static constructor. The six assigned values are distinct, so no
        /// constant overwrites another, and a value with no entry makes getByAssignedValue return
        /// null.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/MediaTransportState;>;")]
        private static global::java.util.Map lookup;

        /// <summary>
        /// Holds the constants in ordinal order. values() returns a clone so callers cannot reorder
        /// or overwrite this shared array.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static valmebex.mitavik.MediaTransportState[] valuesArray;

        /// <summary>
        /// The body is empty, so a call only forces the static constructor to run first, which
        /// guarantees that every constant and lookup exist before other code reads them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        public static void ensureInitialized()
        {
        }

        /// <summary>
        /// str and i become the Java enum name and ordinal in the base class, and value is the
        /// separately assigned number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 98, 107, 104
        })]
        private MediaTransportState(string str, int i, int value) : base(str, i)
        {
            this.value = value;
            global::System.GC.KeepAlive(this);
        }

        [global::IKVM.Attributes.LineNumberTable(23)]
        public int getAssignedValue()
        {
            return value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(3)]
        public static valmebex.mitavik.MediaTransportState[] values()
        {
            return (valmebex.mitavik.MediaTransportState[])valuesArray.Clone();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(3)]
        public static valmebex.mitavik.MediaTransportState valueOf(string name)
        {
            // Matches the exact constant name, such as "Stopping". As with java.lang.Enum.valueOf,
            // an unknown name throws IllegalArgumentException and a null name throws
            // NullPointerException.
            return (valmebex.mitavik.MediaTransportState)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MediaTransportState>.Value, name);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(25)]
        public static valmebex.mitavik.MediaTransportState getByAssignedValue(int value)
        {
            // Boxes the int into an Integer key. For example, 4 returns Stopped, while 0 or 7
            // finds no entry and returns null, so callers must check the result.
            return (valmebex.mitavik.MediaTransportState)lookup.@get(java.lang.Integer.valueOf(value));
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 141, 66, 114, 114, 
        114, 114, 114, 242, 58, 
        255, 29, 79, 139, 127, 
        6, 122
        })]
        static MediaTransportState()
        {
            // The ordinals 0 to 5 follow this order of creation, and each assigned value is the
            // ordinal plus one.
            New = new valmebex.mitavik.MediaTransportState("New", 0, 1);
            Started = new valmebex.mitavik.MediaTransportState("Started", 1, 2);
            Starting = new valmebex.mitavik.MediaTransportState("Starting", 2, 3);
            Stopped = new valmebex.mitavik.MediaTransportState("Stopped", 3, 4);
            Stopping = new valmebex.mitavik.MediaTransportState("Stopping", 4, 5);
            Failed = new valmebex.mitavik.MediaTransportState("Failed", 5, 6);
            valuesArray = new valmebex.mitavik.MediaTransportState[] {
                New,
                Started,
                Starting,
                Stopped,
                Stopping,
                Failed
            };
            lookup = new java.util.HashMap();
            // EnumSet.allOf yields every constant of the type in ordinal order, and each one is
            // put under its assigned value.
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MediaTransportState>.Value)).iterator();
            for (; iterator.hasNext(); )
            {
                valmebex.mitavik.MediaTransportState mediaTransportState = (valmebex.mitavik.MediaTransportState)iterator.next();
                lookup.put(java.lang.Integer.valueOf(mediaTransportState.getAssignedValue()), mediaTransportState);
            }
        }
    }
}
