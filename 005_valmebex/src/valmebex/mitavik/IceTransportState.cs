/*
 * Defines six transport states. Each state carries an assigned value from 1 to 6, which is
 * separate from its ordinal (0 to 5). The static initializer creates the constants in order, then
 * fills a cached array for values() and a map from assigned value to constant for
 * getByAssignedValue. The map lets an integer code be turned back into a state, while valueOf
 * resolves a state by its name.
 */
#pragma warning disable 1591

namespace valmebex.mitavik
{
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	[Serializable]
    [IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/IceTransportState;>;")]
    [Modifiers(Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
    internal sealed class IceTransportState : java.lang.Enum
    {
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static IceTransportState New;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static IceTransportState Checking;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static IceTransportState Connected;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static IceTransportState Disconnected;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static IceTransportState Closed;

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        public static IceTransportState Failed;

		/// <summary>
		/// The assigned code, which differs from the ordinal by one; for example, Connected has
		/// ordinal 2 and value 3.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
        private System.Int32 value;

		/// <summary>
		/// Maps each boxed assigned value to its state; it is filled once in the static
		/// initializer.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
        [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/IceTransportState;>;")]
        private static java.util.Map lookup;

		/// <summary>
		/// Holds the constants in declaration order; values() hands out copies of it, never the
		/// array itself.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
        private static IceTransportState[] valuesArray;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [IKVM.Attributes.Signature("(I)V")]
        [LineNumberTable(new byte[] { 159, 139, 98, 107, 104 })]
        private IceTransportState(System.String str, System.Int32 i, System.Int32 value) : base(str, i)
        {
            this.value = value;
        }

		[LineNumberTable(23)]
        public int getAssignedValue()
        {
            return this.value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(3)]
        public static IceTransportState[] values()
        {
            // Returns a clone, so a caller that writes into the returned array cannot change the
            // shared one.
            return (IceTransportState[])valuesArray.Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(3)]
        public static IceTransportState valueOf(System.String name)
        {
            // Matching is by constant name, so "Connected" resolves and the numeric string "3"
            // does not; an unknown name throws IllegalArgumentException.
            return (IceTransportState)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<IceTransportState>.Value, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(25)]
        public static IceTransportState getByAssignedValue(System.Int32 value)
        {
            // HashMap.get returns null for a missing key, so codes outside 1 to 6, such as 0 or 7,
            // give null rather than an exception. Example: 4 gives Disconnected.
            return (IceTransportState)lookup.get((object)java.lang.Integer.valueOf(value));
        }

		[LineNumberTable(new byte[] { 159, 141, 66, 114, 114, 114, 114, 114, 242, 58, 255, 29, 79, 139, 127, 6, 122 })]
        static IceTransportState()
        {
            New = new IceTransportState("New", 0, 1);
            Checking = new IceTransportState("Checking", 1, 2);
            Connected = new IceTransportState("Connected", 2, 3);
            Disconnected = new IceTransportState("Disconnected", 3, 4);
            Closed = new IceTransportState("Closed", 4, 5);
            Failed = new IceTransportState("Failed", 5, 6);
            // The array and the map are built only after all six constants exist, so neither can
            // contain a null entry.
            IceTransportState.valuesArray = new IceTransportState[]
            {
                IceTransportState.New,
                IceTransportState.Checking,
                IceTransportState.Connected,
                IceTransportState.Disconnected,
                IceTransportState.Closed,
                IceTransportState.Failed
            };
            IceTransportState.lookup = (java.util.Map)new java.util.HashMap();
            // EnumSet iterates in ordinal order; if two constants ever shared an assigned value,
            // the later one would replace the earlier in the map.
            java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<IceTransportState>.Value)).iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }
                IceTransportState iceTransportState = (IceTransportState)iterator.next();
                IceTransportState.lookup.put((object)java.lang.Integer.valueOf(iceTransportState.getAssignedValue()), (object)iceTransportState);
            }
        }
    }
}
