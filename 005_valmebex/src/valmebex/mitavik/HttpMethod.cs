/*
 * Defines a closed set of six HTTP method constants. Each constant carries a name, a zero-based
 * ordinal and a separate integer assigned value. The static constructor builds the six instances,
 * then a snapshot array for values(), then a hash map from assigned value to constant that
 * getByAssignedValue reads. Callers reach constants through the Get, Head, Post, Put, Patch and
 * Delete properties, or by name through valueOf. For all six constants here the assigned value is
 * one more than the ordinal, so code that stores a method as a number must not mix the two.
 */
#pragma warning disable 109, 628, 1591

namespace valmebex.mitavik {
    using ___System = System;
    using ___java = java;

    #line 3 "HttpMethod.java"

    /// <summary>
    /// Sealed, and its only constructor is private, so the instances built in the static
    /// constructor are the only ones. Adding a method means editing the static constructor, the
    /// _values array and the nested __Enum together.
    /// </summary>
    [___System.Serializable]
    [global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/HttpMethod;>;")]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum | global::IKVM.Attributes.Modifiers.Public)]
    public sealed class HttpMethod : ___java.lang.Enum {
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void fm_mitavik_HttpMethod__clinit() {
        }
        
        /// <summary>
        /// Backing fields for the six constants. They stay null until the static constructor runs,
        /// and outside the assembly they are reached only through the matching read-only
        /// properties.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.HttpMethod _get;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.HttpMethod _head;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.HttpMethod _post;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.HttpMethod _put;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.HttpMethod _patch;
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        internal static valmebex.mitavik.HttpMethod _delete;
        
        /// <summary>
        /// The integer key used by getByAssignedValue. It is set once in the constructor and does
        /// not depend on the ordinal passed to the base class.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Maps boxed assigned values to constants. It is filled once in the static constructor and
        /// afterwards only read, by getByAssignedValue.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/HttpMethod;>;")]
        private static ___java.util.Map lookup;
        
        /// <summary>
        /// All six constants in declaration order. values() hands out copies, so callers cannot
        /// change this shared array.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
        private static valmebex.mitavik.HttpMethod[] _values;
        
        /// <summary>
        /// The name goes to the base as the constant's name, i as its ordinal, and value is kept as
        /// the assigned value. For example, ("Post", 2, 3) yields name Post, ordinal 2 and assigned
        /// value 3.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.SignatureAttribute("(I)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 66, 107, 104})]
        private HttpMethod(string str, int i, int value) : base(str, i) {
            this.value = value;
            global::System.GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Returns the number stored by the constructor, for example 6 for Delete, whose ordinal is
        /// 5.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(58)]
        public int getAssignedValue() {
            return this.value;
        }
        
        /// <summary>
        /// Copies the array on each call, so a caller who overwrites an element changes only its
        /// own copy. The order is Get, Head, Post, Put, Patch, Delete.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static valmebex.mitavik.HttpMethod[] values() {
            return (valmebex.mitavik.HttpMethod[])_values.Clone();
        }
        
        /// <summary>
        /// Finds a constant by its exact, case-sensitive name, such as "Patch". The Java
        /// Enum.valueOf it delegates to throws IllegalArgumentException for an unknown name and
        /// NullPointerException for null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(8)]
        public static valmebex.mitavik.HttpMethod valueOf(string name) {
            return (valmebex.mitavik.HttpMethod)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.HttpMethod>.Value, name);
        }
        
        /// <summary>
        /// Boxes the number and reads the lookup map, so 1 through 6 return Get through Delete. Any
        /// other number, such as 0 or 7, finds no key and returns null instead of throwing, so
        /// callers must check the result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(60)]
        public static valmebex.mitavik.HttpMethod getByAssignedValue(int value) {
            return (valmebex.mitavik.HttpMethod)lookup.get(global::java.lang.Integer.valueOf(value));
        }
        
        /// <summary>
        /// Read-only access to the constant built in the static constructor. C# runs the static
        /// constructor before the first use of this getter, so callers see the built instance
        /// rather than the initial null.
        /// </summary>
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.HttpMethod Get {
            [global::IKVM.Attributes.HideFromJava]
            get {
                return valmebex.mitavik.HttpMethod._get;
            }
            
        }
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.HttpMethod Head {
            [global::IKVM.Attributes.HideFromJava]
            get {
                return valmebex.mitavik.HttpMethod._head;
            }
            
        }
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.HttpMethod Post {
            [global::IKVM.Attributes.HideFromJava]
            get {
                return valmebex.mitavik.HttpMethod._post;
            }
            
        }
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.HttpMethod Put {
            [global::IKVM.Attributes.HideFromJava]
            get {
                return valmebex.mitavik.HttpMethod._put;
            }
            
        }
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.HttpMethod Patch {
            [global::IKVM.Attributes.HideFromJava]
            get {
                return valmebex.mitavik.HttpMethod._patch;
            }
            
        }
        
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Enum)]
        public static valmebex.mitavik.HttpMethod Delete {
            [global::IKVM.Attributes.HideFromJava]
            get {
                return valmebex.mitavik.HttpMethod._delete;
            }
            
        }
        
        /// <summary>
        /// Order matters here: the six constants must exist before _values and the map are built.
        /// The array stores the references as they are at that moment, and the loop reads each
        /// constant's assigned value.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 28, 255, 29, 109, 139, 127, 6, 122})]
        static HttpMethod() {
            _get = new valmebex.mitavik.HttpMethod("Get", 0, 1);
            _head = new valmebex.mitavik.HttpMethod("Head", 1, 2);
            _post = new valmebex.mitavik.HttpMethod("Post", 2, 3);
            _put = new valmebex.mitavik.HttpMethod("Put", 3, 4);
            _patch = new valmebex.mitavik.HttpMethod("Patch", 4, 5);
            _delete = new valmebex.mitavik.HttpMethod("Delete", 5, 6);
            _values = new valmebex.mitavik.HttpMethod[] {_get, _head, _post, _put, _patch, _delete};
            lookup = new ___java.util.HashMap();
            // Iterates every constant of the type in ordinal order and keys the map by assigned
            // value. If two constants ever shared a number, HashMap.put would keep only the later
            // one, and getByAssignedValue could no longer return the earlier.
            ___java.util.Iterator iterator = ___java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.HttpMethod>.Value).iterator();
            while (iterator.hasNext()) {
                valmebex.mitavik.HttpMethod method = (valmebex.mitavik.HttpMethod)iterator.next();
                lookup.put(global::java.lang.Integer.valueOf(method.getAssignedValue()), method);
            }
        }
        
        /// <summary>
        /// A plain .NET enum that mirrors the constant names in the same order. Its numbers 0 to 5
        /// follow declaration order and so match the ordinals, not the assigned values: Post is 2
        /// here but 3 from getAssignedValue.
        /// </summary>
        [___System.Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum {
            
            Get,
            
            Head,
            
            Post,
            
            Put,
            
            Patch,
            
            Delete
        }
    }
}
