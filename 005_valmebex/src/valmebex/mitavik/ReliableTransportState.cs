/*
 * Defines the six connection states of a reliable transport as a Java-style enum, each carrying an
 * assigned integer from 1 to 6 beside its ordinal from 0 to 5. The static constructor creates the
 * constants, stores them in an array that values() copies, and fills a map from assigned value to
 * constant that getByAssignedValue reads. Callers can convert either way: getAssignedValue gives
 * the integer for a state, and getByAssignedValue gives the state back.
 */
#pragma warning disable 109

using System;

using java.lang;

namespace valmebex.mitavik {
	[Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/ReliableTransportState;>;")]
	[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16432)]
	internal sealed class ReliableTransportState: global::java.lang.Enum {
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.ReliableTransportState New;
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.ReliableTransportState Opening;
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.ReliableTransportState Connected;
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.ReliableTransportState Closing;
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.ReliableTransportState Closed;
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.ReliableTransportState Failed;
		
		/// <summary>
		/// Assigned integer, fixed at construction; for every constant defined here it is one more
		/// than the ordinal, so Connected has ordinal 2 and value 3.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)18)]
		private int value;
		
		/// <summary>
		/// Maps boxed assigned values to constants; it is filled once in the static constructor and
		/// only read afterwards.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)26)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/ReliableTransportState;>;")]
		private static global::java.util.Map lookup;
		
		/// <summary>
		/// Holds the constants in declaration order; values() hands out copies, so callers cannot
		/// reorder or replace the entries in this array.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)4122)]
		private static global::valmebex.mitavik.ReliableTransportState[] ValueList;
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 98, 107, 104 })]
		private ReliableTransportState(string str, int i, int value) : base(str, i) {
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.LineNumberTable(23)]
		public int getAssignedValue() {
			return this.value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::valmebex.mitavik.ReliableTransportState[] values() {
			// Clones so that each caller gets its own array; changing the returned array leaves
			// this type's order intact.
			return (global::valmebex.mitavik.ReliableTransportState[])ValueList.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3)]
		public static global::valmebex.mitavik.ReliableTransportState valueOf(string name) {
			// Resolves by constant name, such as "Closing", not by assigned value; an unknown name
			// makes Java's Enum.valueOf throw IllegalArgumentException.
			return (ReliableTransportState) global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.ReliableTransportState>.Value, name);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(25)]
		public static global::valmebex.mitavik.ReliableTransportState getByAssignedValue(int value) {
			// Boxes the int to match the map keys; 3 returns Connected, while an unmapped number
			// such as 0 or 7 finds no entry and returns null.
			return (ReliableTransportState) global::valmebex.mitavik.ReliableTransportState.lookup.get(global::java.lang.Integer.valueOf(value));
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 141, 66, 114, 114, 114, 114, 114, 242, 58, 255, 29, 79, 139, 127, 6, 122 })]
		static ReliableTransportState() {
			// Each constant is built before ValueList and lookup, since both collect the finished
			// constants; the third argument is the assigned value.
			New = new global::valmebex.mitavik.ReliableTransportState("New", 0, 1);
			Opening = new global::valmebex.mitavik.ReliableTransportState("Opening", 1, 2);
			Connected = new global::valmebex.mitavik.ReliableTransportState("Connected", 2, 3);
			Closing = new global::valmebex.mitavik.ReliableTransportState("Closing", 3, 4);
			Closed = new global::valmebex.mitavik.ReliableTransportState("Closed", 4, 5);
			Failed = new global::valmebex.mitavik.ReliableTransportState("Failed", 5, 6);
			global::valmebex.mitavik.ReliableTransportState.ValueList = new ReliableTransportState[6] {New, Opening, Connected, Closing, Closed, Failed};
			global::valmebex.mitavik.ReliableTransportState.lookup = new global::java.util.HashMap();
			// Walks every constant of the enum and indexes it by its assigned value; if two
			// constants shared a value, the map would keep only the one put last.
			global::java.util.Iterator it = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.ReliableTransportState>.Value).iterator();
			while (it.hasNext()) {
				global::valmebex.mitavik.ReliableTransportState item = (ReliableTransportState) it.next();
				global::valmebex.mitavik.ReliableTransportState.lookup.put(global::java.lang.Integer.valueOf(item.getAssignedValue()), item);
			}
		}
	}
}
