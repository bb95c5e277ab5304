/*
 * Defines a fixed set of three pipe states, each carrying an assigned integer (Initialized 1,
 * Destroying 2, Destroyed 3) besides its ordinal (0, 1, 2). The static constructor creates the
 * three instances, collects them into the array that values() clones, and then builds a map from
 * assigned value to instance, which getByAssignedValue reads. Name-based lookup goes through
 * valueOf and value-based lookup through getByAssignedValue. The __Enum nested type mirrors the
 * names for .NET callers.
 */
namespace valmebex.mitavik {

    [System.Serializable]
    [IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/MediaPipeState;>;")]
    [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16433)]
    public sealed class MediaPipeState : java.lang.Enum
    {/*
        enum MediaPipeState*/

        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.MediaPipeState initializedValue;

        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.MediaPipeState destroyingValue;

        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        internal static global::valmebex.mitavik.MediaPipeState destroyedValue;

        /// <summary>
        /// The assigned integer given at construction. It is separate from the ordinal passed to
        /// the base class and is the key used in lookup.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)18)]
        private int value;

        /// <summary>
        /// Maps each assigned value, boxed as an Integer, to its state. It is filled once in the
        /// static constructor and only read afterwards.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)26)]
        [IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/MediaPipeState;>;")]
        private static global::java.util.Map lookup;

        /// <summary>
        /// Holds the three states in ordinal order. values() hands out copies, so callers cannot
        /// reorder or replace the entries in this array.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)4122)]
        private static global::valmebex.mitavik.MediaPipeState[] allValues;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public static void initializeClass()
        {/*
        name=<clinit>*/
        }

        /// <summary>
        /// The base constructor records the name and ordinal, and value is kept separately. For
        /// every state here the assigned value is one more than the ordinal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.SignatureAttribute("(I)V")]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 135, (byte) 130, (byte) 107, (byte) 104 })]
        private MediaPipeState(string str, int i, int value) : base(str, i)
        {/*
        name=<init>
        sig=(I)V*/

            this.value = value;
            System.GC.KeepAlive((object)this);
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)40)]
        public int getAssignedValue()
        {/*
        name=getAssignedValue
        sig=()I*/

            return value;
        }

        /// <summary>
        /// Returns a fresh clone on each call, so writing into the returned array does not affect
        /// later calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 8)]
        public static global::valmebex.mitavik.MediaPipeState[] values()
        {/*
        name=values
        sig=()[Lfm/mitavik/MediaPipeState;*/

            return (global::valmebex.mitavik.MediaPipeState[]) allValues.Clone();
        }

        /// <summary>
        /// Resolves by constant name, such as "Destroying", not by assigned value. Java's
        /// Enum.valueOf throws for a name that matches no state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 8)]
        public static global::valmebex.mitavik.MediaPipeState valueOf(string name)
        {/*
        name=valueOf
        sig=(Ljava/lang/String;)Lfm/mitavik/MediaPipeState;*/

            return (global::valmebex.mitavik.MediaPipeState) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<global::valmebex.mitavik.MediaPipeState>.Value, name);
        }

        /// <summary>
        /// Looks up the boxed value in the map. getByAssignedValue(3) yields Destroyed, while 0 or
        /// 4 match no key and the map's get returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort) 42)]
        public static global::valmebex.mitavik.MediaPipeState getByAssignedValue(int value)
        {/*
        name=getByAssignedValue
        sig=(I)Lfm/mitavik/MediaPipeState;*/

            return (global::valmebex.mitavik.MediaPipeState) lookup.@get((object) global::java.lang.Integer.valueOf(value));
        }

        /// <summary>
        /// Order matters here: the three instances must exist before allValues lists them, and the
        /// map is filled last by iterating over every state.
        /// </summary>
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte) 159, (byte) 139, (byte) 130, (byte) 242, (byte) 70, (byte) 242, (byte) 70, (byte) 242, (byte) 46, (byte) 255, (byte) 5, (byte) 91, (byte) 139, (byte) 127, (byte) 6, (byte) 122 })]
        static MediaPipeState()
        {/*
        name=<clinit>*/

            initializedValue = new global::valmebex.mitavik.MediaPipeState("Initialized", 0, 1);
            destroyingValue = new global::valmebex.mitavik.MediaPipeState("Destroying", 1, 2);
            destroyedValue = new global::valmebex.mitavik.MediaPipeState("Destroyed", 2, 3);
            allValues = new global::valmebex.mitavik.MediaPipeState[]
            {
                initializedValue,
                destroyingValue,
                destroyedValue
            };
            lookup = (global::java.util.Map) new global::java.util.HashMap();
            // EnumSet.allOf visits the states in ordinal order. Because the three assigned values
            // are distinct, no put replaces an earlier entry.
            global::java.util.Iterator iterator = ((global::java.util.AbstractCollection) global::java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<global::valmebex.mitavik.MediaPipeState>.Value)).iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }

                global::valmebex.mitavik.MediaPipeState state = (global::valmebex.mitavik.MediaPipeState) iterator.next();
                // Keys each state by its assigned value, giving the pairs 1 to Initialized, 2 to
                // Destroying and 3 to Destroyed.
                lookup.put((object) global::java.lang.Integer.valueOf(state.getAssignedValue()), (object) state);
            }
        }

        /// <summary>
        /// The static accessors return the same shared instances that the static constructor
        /// created, so states can be compared by reference.
        /// </summary>
        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.MediaPipeState Initialized
        {
            [IKVM.Attributes.HideFromJavaAttribute]
            get => initializedValue;
        }

        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.MediaPipeState Destroying
        {
            [IKVM.Attributes.HideFromJavaAttribute]
            get => destroyingValue;
        }

        [IKVM.Attributes.ModifiersAttribute((IKVM.Attributes.Modifiers)16409)]
        public static global::valmebex.mitavik.MediaPipeState Destroyed
        {
            [IKVM.Attributes.HideFromJavaAttribute]
            get => destroyedValue;
        }

        /// <summary>
        /// Mirror enum with the same names in the same order. Its underlying numbers are therefore
        /// 0, 1 and 2, which match the ordinals rather than the assigned values 1 to 3.
        /// </summary>
        [System.Serializable]
        [IKVM.Attributes.HideFromJavaAttribute]
        public enum __Enum
        {
            Initialized,
            Destroying,
            Destroyed,
        }
    }
}
