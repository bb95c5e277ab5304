/*
 * Defines seven lifecycle states for local media as a java.lang.Enum subclass. Each state carries
 * a name, an ordinal from 0 to 6 and an assigned integer from 1 to 7. Static field initializers
 * create the seven instances and gather them into _VALUES in declaration order, and read-only
 * properties expose them. The static constructor then builds a map from assigned value to
 * instance, which getByAssignedValue uses to turn an integer back into a state. values and valueOf
 * give list and name access, and the nested __Enum repeats the same names as a plain C# enum.
 */
using System;
using valmebex.mitavik;
namespace valmebex.mitavik
{
    /// <summary>
    /// The constructor is private and the class sealed, so the seven static fields are the only
    /// instances that can exist. States can therefore be compared by reference as well as by
    /// getAssignedValue.
    /// </summary>
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
    [global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/LocalMediaState;>;")]
    [Serializable]
    public sealed class LocalMediaState : global::java.lang.Enum
    {
        /// <summary>
        /// Each property returns its matching static field, so repeated reads of New, or of any
        /// other state, yield the same instance.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.LocalMediaState New
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return newState;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.LocalMediaState Starting
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return startingState;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.LocalMediaState Started
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return startedState;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.LocalMediaState Stopping
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return stoppingState;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.LocalMediaState Stopped
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return stoppedState;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.LocalMediaState Destroying
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return destroyingState;
            }
        }
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        public static global::valmebex.mitavik.LocalMediaState Destroyed
        {
            [global::IKVM.Attributes.HideFromJava]
            get
            {
                return destroyedState;
            }
        }
        
        /// <summary>
        /// Members are declared in ordinal order, so (int)__Enum.Started is 2. That equals
        /// Started's ordinal, not its assigned value of 3.
        /// </summary>
        [Serializable]
        [global::IKVM.Attributes.HideFromJava]
        public enum __Enum
        {
            New,
            Starting,
            Started,
            Stopping,
            Stopped,
            Destroying,
            Destroyed
        }
        
        /// <summary>
        /// The constructor takes the name, then the ordinal, then the assigned value. For every
        /// state here the assigned value is the ordinal plus one: New is 0 and 1, Starting is 1 and
        /// 2.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.LocalMediaState newState = new global::valmebex.mitavik.LocalMediaState("New", 0, 1);
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.LocalMediaState startingState = new global::valmebex.mitavik.LocalMediaState("Starting", 1, 2);
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.LocalMediaState startedState = new global::valmebex.mitavik.LocalMediaState("Started", 2, 3);
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.LocalMediaState stoppingState = new global::valmebex.mitavik.LocalMediaState("Stopping", 3, 4);
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.LocalMediaState stoppedState = new global::valmebex.mitavik.LocalMediaState("Stopped", 4, 5);
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.LocalMediaState destroyingState = new global::valmebex.mitavik.LocalMediaState("Destroying", 5, 6);
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
        internal static global::valmebex.mitavik.LocalMediaState destroyedState = new global::valmebex.mitavik.LocalMediaState("Destroyed", 6, 7);
        
        /// <summary>
        /// Set once by the constructor. getAssignedValue reads it, and the static constructor uses
        /// it as the key in lookup.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private int value;
        
        /// <summary>
        /// Maps a boxed Integer of the assigned value to its state. Only the static constructor
        /// fills it, and it ends up with seven entries keyed 1 through 7.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/LocalMediaState;>;")]
        private static global::java.util.Map lookup;
        
        /// <summary>
        /// Holds the instances in ordinal order. values hands out copies of this array so callers
        /// cannot reorder or replace its elements.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::valmebex.mitavik.LocalMediaState[] _VALUES = new global::valmebex.mitavik.LocalMediaState[] {
                global::valmebex.mitavik.LocalMediaState.newState,
                global::valmebex.mitavik.LocalMediaState.startingState,
                global::valmebex.mitavik.LocalMediaState.startedState,
                global::valmebex.mitavik.LocalMediaState.stoppingState,
                global::valmebex.mitavik.LocalMediaState.stoppedState,
                global::valmebex.mitavik.LocalMediaState.destroyingState,
                global::valmebex.mitavik.LocalMediaState.destroyedState
            };
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
                159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 
                70, 242, 70, 242, 70, 242, 22, 255, 37, 115, 
                139, 127, 6, 122})]
        static LocalMediaState()
        {
            // C# runs static field initializers before this body, so all seven instances and
            // _VALUES already exist when EnumSet.allOf lists the constants.
            lookup = new global::java.util.HashMap();
            global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.LocalMediaState>.Value).iterator();
            // EnumSet iterates in ordinal order, so states are visited from New to Destroyed.
            while (iterator.hasNext())
            {
                global::valmebex.mitavik.LocalMediaState state = (global::valmebex.mitavik.LocalMediaState)iterator.next();
                // The assigned values are all distinct, so no put replaces an earlier entry. After
                // the loop every state can be found by its value.
                lookup.put(global::java.lang.Integer.valueOf(state.getAssignedValue()), state);
            }
        }
        
        [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 129, 130, 107, 104})]
        [global::IKVM.Attributes.Signature("(I)V")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private  LocalMediaState(string str, int i, int value) : 
                base(str, i)
        {
            // Stores the assigned value, which can be read back at any time through
            // getAssignedValue.
            this.value = value;
            global::System.GC.KeepAlive(this);
        }
        
        [global::IKVM.Attributes.LineNumberTable(64)]
        public int getAssignedValue()
        {
            // Returns the integer given at construction, in the range 1 to 7. For example, Stopped
            // gives 5 and Destroyed gives 7.
            return this.value;
        }
        
        [global::IKVM.Attributes.LineNumberTable(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::valmebex.mitavik.LocalMediaState[] values()
        {
            // Clone makes a new array that holds the same instances. A caller that changes the
            // returned array leaves _VALUES and later calls unaffected.
            return (global::valmebex.mitavik.LocalMediaState[])_VALUES.Clone();
        }
        
        [global::IKVM.Attributes.LineNumberTable(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::valmebex.mitavik.LocalMediaState valueOf(string name)
        {
            // Delegates to Enum.valueOf, which matches the exact constant name, such as
            // "Stopping". A name that matches no constant raises IllegalArgumentException, and so
            // does a difference in case alone.
            return (global::valmebex.mitavik.LocalMediaState)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.LocalMediaState>.Value, name);
        }
        
        [global::IKVM.Attributes.LineNumberTable(66)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::valmebex.mitavik.LocalMediaState getByAssignedValue(int value)
        {
            // Looks states up by assigned value, not by ordinal: getByAssignedValue(3) returns
            // Started, while ordinal 3 is Stopping. Any number outside 1 to 7, including 0, finds
            // no key, and HashMap.get then returns null, so callers must handle a null result.
            return (global::valmebex.mitavik.LocalMediaState)lookup.get(global::java.lang.Integer.valueOf(value));
        }
    }
}
