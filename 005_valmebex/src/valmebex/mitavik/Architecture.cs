/*
 * Defines a Java-style enumeration of processor architectures, each carrying an assigned integer
 * value separate from its ordinal. The static constructor creates the eight instances and stores
 * them in declaration order for values(). It also fills a map from assigned value to instance for
 * getByAssignedValue. The PascalCase properties expose the same instances to .NET callers, and the
 * nested __Enum mirrors the ordinals. Every lookup depends on the static constructor having run,
 * which C# guarantees before the first static member access.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@runtime;
namespace valmebex.mitavik
{
    [Serializable]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/Architecture;>;")]
    public sealed class Architecture : java.lang.Enum
    {
        /// <summary>
        /// Returns the same shared instance as the unknown field, so reference comparison holds
        /// between values obtained either way.
        /// </summary>
        public static Architecture Unknown
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.unknown;
            }
        }

        public static Architecture X86
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.x86;
            }
        }

        public static Architecture X64
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.x64;
            }
        }

        public static Architecture Armv7
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.armv7;
            }
        }

        public static Architecture Armv8
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.armv8;
            }
        }

        public static Architecture Arm64
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.arm64;
            }
        }

        public static Architecture Mips
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.mips;
            }
        }

        public static Architecture Mips64
        {
            [IKVM.Attributes.HideFromJava]
            get
            {
                return Architecture.mips64;
            }
        }

        /// <summary>
        /// Each field holds the single instance for its constant, assigned in the static
        /// constructor; the properties above return these same references.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture unknown;
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture x86;
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture x64;
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture armv7;
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture armv8;
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture arm64;
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture mips;
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static Architecture mips64;
        /// <summary>
        /// The assigned value, fixed per constant in the constructor; for every constant here it
        /// equals the ordinal plus one.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;
        /// <summary>
        /// Maps boxed Integer assigned values to instances; it is filled once in the static
        /// constructor and read by getByAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/Architecture;>;")]
        private static global::java.util.Map lookup;
        /// <summary>
        /// Master copy of all constants in ordinal order; values() hands out clones, so callers
        /// cannot reorder or replace the entries in it.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static global::valmebex.mitavik.Architecture[] allValues;

        [global::IKVM.Attributes.Signature("(I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 127, 66, 107, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Architecture(string str, int i, int value)
            : base(str, i)
        {
            GC.KeepAlive(this);
            this.value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(70)]
        public int getAssignedValue()
        {
            return this.value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(8)]
        public static global::valmebex.mitavik.Architecture[] values()
        {
            return (global::valmebex.mitavik.Architecture[])global::valmebex.mitavik.Architecture.allValues.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(8)]
        public static global::valmebex.mitavik.Architecture valueOf(string name)
        {
            return (global::valmebex.mitavik.Architecture)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.Architecture>.Value, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(72)]
        public static Architecture getByAssignedValue(int value)
        {
            return (global::valmebex.mitavik.Architecture)global::valmebex.mitavik.Architecture.lookup.get(global::java.lang.Integer.valueOf(value));
        }

        [LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 16, byte.MaxValue, 45, 121, 139, 127, 6, 122 })]
        static Architecture()
        {
            // Arguments are name, ordinal and assigned value; ordinals run 0 to 7 in the same
            // order as allValues and __Enum, and assigned values run 1 to 8.
            global::valmebex.mitavik.Architecture.unknown = new global::valmebex.mitavik.Architecture("Unknown", 0, 1);
            global::valmebex.mitavik.Architecture.x86 = new global::valmebex.mitavik.Architecture("X86", 1, 2);
            global::valmebex.mitavik.Architecture.x64 = new global::valmebex.mitavik.Architecture("X64", 2, 3);
            global::valmebex.mitavik.Architecture.armv7 = new global::valmebex.mitavik.Architecture("Armv7", 3, 4);
            global::valmebex.mitavik.Architecture.armv8 = new global::valmebex.mitavik.Architecture("Armv8", 4, 5);
            global::valmebex.mitavik.Architecture.arm64 = new global::valmebex.mitavik.Architecture("Arm64", 5, 6);
            global::valmebex.mitavik.Architecture.mips = new global::valmebex.mitavik.Architecture("Mips", 6, 7);
            global::valmebex.mitavik.Architecture.mips64 = new global::valmebex.mitavik.Architecture("Mips64", 7, 8);
            global::valmebex.mitavik.Architecture.allValues = new global::valmebex.mitavik.Architecture[8]
            {
            global::valmebex.mitavik.Architecture.unknown,
            global::valmebex.mitavik.Architecture.x86,
            global::valmebex.mitavik.Architecture.x64,
            global::valmebex.mitavik.Architecture.armv7,
            global::valmebex.mitavik.Architecture.armv8,
            global::valmebex.mitavik.Architecture.arm64,
            global::valmebex.mitavik.Architecture.mips,
            global::valmebex.mitavik.Architecture.mips64
            };
            // Built after every instance and allValues exist, since EnumSet.allOf enumerates the
            // constants. If two constants shared an assigned value, the later put would overwrite
            // the earlier entry.
            global::valmebex.mitavik.Architecture.lookup = new global::java.util.HashMap();
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.Architecture>.Value).iterator();
            while (iterator.hasNext())
            {
                global::valmebex.mitavik.Architecture architecture = (global::valmebex.mitavik.Architecture)iterator.next();
                global::valmebex.mitavik.Architecture.lookup.put(global::java.lang.Integer.valueOf(architecture.getAssignedValue()), architecture);
            }
        }

        /// <summary>
        /// Numbers follow ordinals, not assigned values: __Enum.X64 is 2 while
        /// X64.getAssignedValue() returns 3, so converting between the two goes through the
        /// ordinal.
        /// </summary>
        [Serializable]
        [IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            Unknown = 0,
            X86 = 1,
            X64 = 2,
            Armv7 = 3,
            Armv8 = 4,
            Arm64 = 5,
            Mips = 6,
            Mips64 = 7,
        }

    }
}
