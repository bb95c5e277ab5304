/*
 * Defines REMB policy values as a Java-style enum whose constants each carry an assigned integer
 * next to their ordinal. The static constructor builds Disabled (value 1) and Negotiated (value
 * 2), lists them for values(), and indexes the enum's constants by assigned value for
 * getByAssignedValue. The Disabled and Negotiated properties return the internal fields that hold
 * those two constants.
 */
#pragma warning disable 109

using System;

using java.lang;

namespace valmebex.mitavik {
	[Serializable]
	[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16433)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/RembPolicy;>;")]
	public sealed class RembPolicy: global::java.lang.Enum {
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly RembPolicy enabled = new RembPolicy("enabled", 2, 3);
		
		/// <summary>
		/// Backing field read by the Disabled property; it is set once in the static constructor.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		internal static global::valmebex.mitavik.RembPolicy _disabled;
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		internal static global::valmebex.mitavik.RembPolicy _negotiated;
		
		/// <summary>
		/// Assigned integer; the constructor overwrites the initial 0 with the value passed in.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)18)]
		private int value = 0;
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)26)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/RembPolicy;>;")]
		private static global::java.util.Map lookup;
		
		/// <summary>
		/// Holds Disabled and Negotiated in declaration order; values() returns a copy of exactly
		/// these two.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)4122)]
		private static global::valmebex.mitavik.RembPolicy[] ValueList;
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 98, 107, 104 })]
		private RembPolicy(string str, int i, int value) : base(str, i) {
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.RembPolicy Disabled {
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get {
				return _disabled;
			}
			
		}
		
		[global::IKVM.Attributes.ModifiersAttribute((global::IKVM.Attributes.Modifiers)16409)]
		public static global::valmebex.mitavik.RembPolicy Negotiated {
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get {
				return _negotiated;
			}
			
		}
		
		[global::IKVM.Attributes.LineNumberTable(35)]
		public int getAssignedValue() {
			return this.value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(9)]
		public static global::valmebex.mitavik.RembPolicy[] values() {
			// Returns a clone so callers cannot alter the stored array.
			return (global::valmebex.mitavik.RembPolicy[])ValueList.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(9)]
		public static global::valmebex.mitavik.RembPolicy valueOf(string name) {
			// Looks up by constant name, such as "Negotiated"; Java's Enum.valueOf throws
			// IllegalArgumentException for an unknown name.
			return (RembPolicy) global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.RembPolicy>.Value, name);
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(37)]
		public static global::valmebex.mitavik.RembPolicy getByAssignedValue(int value) {
			// Boxes the number to match the map keys: 1 returns Disabled, 2 returns Negotiated,
			// and a number with no entry returns null.
			return (RembPolicy) global::valmebex.mitavik.RembPolicy.lookup.get(global::java.lang.Integer.valueOf(value));
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 162, 242, 70, 242, 52, 252, 85, 139, 127, 6, 122 })]
		static RembPolicy() {
			// The constants exist before ValueList and lookup are filled, since both gather the
			// finished constants.
			_disabled = new global::valmebex.mitavik.RembPolicy("Disabled", 0, 1);
			_negotiated = new global::valmebex.mitavik.RembPolicy("Negotiated", 1, 2);
			global::valmebex.mitavik.RembPolicy.ValueList = new RembPolicy[2] {_disabled, _negotiated};
			global::valmebex.mitavik.RembPolicy.lookup = new global::java.util.HashMap();
			// Adds each enum constant to the map under its assigned value.
			global::java.util.Iterator it = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.RembPolicy>.Value).iterator();
			while (it.hasNext()) {
				global::valmebex.mitavik.RembPolicy item = (RembPolicy) it.next();
				global::valmebex.mitavik.RembPolicy.lookup.put(global::java.lang.Integer.valueOf(item.getAssignedValue()), item);
			}
		}
	}
}
