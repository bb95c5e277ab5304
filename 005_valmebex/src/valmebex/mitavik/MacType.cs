/*
 * Defines three named constants as a Java-style enum, each with an assigned integer (1, 2, 3) that
 * differs from its ordinal (0, 1, 2). The static constructor creates the constants first, then
 * builds the array behind values() and a map from assigned integer to constant. Both lookups
 * depend on that order. Callers find a constant by exact name through valueOf or by its stored
 * integer through getByAssignedValue, and read the integer back with getAssignedValue.
 */
namespace valmebex.mitavik {
	using System;
	using System.Runtime.CompilerServices;
	using java.util;

	[Serializable]
	[IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/MacType;>;")]
	[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Super | IKVM.Attributes.Modifiers.Enum)]
	public sealed class MacType : java.lang.Enum {

		#region Constants

		/// <summary>
		/// These numbers match the ordinals passed to the base constructor, not the assigned
		/// values. For example, HmacSha256 is 2 here, but its getAssignedValue returns 3.
		/// </summary>
		[Serializable]
		[IKVM.Attributes.HideFromJavaAttribute]
		public enum __Enum {
			HmacMd5 = 0,
			HmacSha1 = 1,
			HmacSha256 = 2
		}

		#endregion

		#region Fields

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static valmebex.mitavik.MacType hmacMd5;
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static valmebex.mitavik.MacType hmacSha1;
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static valmebex.mitavik.MacType hmacSha256;
		/// <summary>
		/// Holds the assigned integer given at construction. It is the key used in lookup and is
		/// separate from the ordinal kept by the base Enum.
		/// </summary>
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private int value;
		/// <summary>
		/// Maps a boxed assigned integer to its constant. It is filled once in the static
		/// constructor and only read afterwards.
		/// </summary>
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		[IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/MacType;>;")]
		private static java.util.Map lookup;
		/// <summary>
		/// Constants in declaration order. values() hands out copies of this array, never the array
		/// itself.
		/// </summary>
		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
		private static valmebex.mitavik.MacType[] allValues;

		#endregion

		#region Overloaded Constructors

		/// <summary>
		/// str and i become the Enum name and ordinal. Ordinals 0 to 2 must follow declaration
		/// order, and value is stored apart from them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.SignatureAttribute("(I)V")]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 135, 130, 107, 104 })]
		private MacType(string str, int i, int value) : base(str, i) {
			this.value = value;
			GC.KeepAlive(this);
		}

		#endregion

		#region Methods

		[IKVM.Attributes.LineNumberTableAttribute(40)]
		public int getAssignedValue() {
			return this.value;
		}

		/// <summary>
		/// Matches the exact constant name, such as "HmacSha1". An unknown name makes Enum.valueOf
		/// throw IllegalArgumentException, and an integer string is not accepted as an assigned
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(8)]
		public static valmebex.mitavik.MacType valueOf(string name) {
			return (valmebex.mitavik.MacType)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MacType>.Value, name);
		}

		/// <summary>
		/// Boxes the integer and queries lookup, so 2 gives HmacSha1. Any integer other than 1, 2
		/// or 3 (for example 0, which is HmacMd5's ordinal) gives null, because HashMap.get returns
		/// null for absent keys.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(42)]
		public static valmebex.mitavik.MacType getByAssignedValue(int value) {
			return (valmebex.mitavik.MacType)valmebex.mitavik.MacType.lookup.get(global::java.lang.Integer.valueOf(value));
		}

		#endregion

		#region Properties

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static valmebex.mitavik.MacType HmacMd5 {
			[IKVM.Attributes.HideFromJavaAttribute]
			get { return valmebex.mitavik.MacType.hmacMd5; }
		}

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static valmebex.mitavik.MacType HmacSha1 {
			[IKVM.Attributes.HideFromJavaAttribute]
			get { return valmebex.mitavik.MacType.hmacSha1; }
		}

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static valmebex.mitavik.MacType HmacSha256 {
			[IKVM.Attributes.HideFromJavaAttribute]
			get { return valmebex.mitavik.MacType.hmacSha256; }
		}

		#endregion

		/// <summary>
		/// Returns a fresh copy, so a caller that changes the returned array cannot alter allValues
		/// or what later calls return.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(8)]
		public static valmebex.mitavik.MacType[] values() {
			return (valmebex.mitavik.MacType[])valmebex.mitavik.MacType.allValues.Clone();
		}

		/// <summary>
		/// Order matters here: the three constants must exist before allValues and lookup are built
		/// from them.
		/// </summary>
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 46, 255, 5, 91, 139, 127, 6, 122 })]
		static MacType() {
			valmebex.mitavik.MacType.hmacMd5 = new valmebex.mitavik.MacType("HmacMd5", 0, 1);
			valmebex.mitavik.MacType.hmacSha1 = new valmebex.mitavik.MacType("HmacSha1", 1, 2);
			valmebex.mitavik.MacType.hmacSha256 = new valmebex.mitavik.MacType("HmacSha256", 2, 3);
			valmebex.mitavik.MacType.allValues = new valmebex.mitavik.MacType[] { valmebex.mitavik.MacType.hmacMd5, valmebex.mitavik.MacType.hmacSha1, valmebex.mitavik.MacType.hmacSha256 };
			valmebex.mitavik.MacType.lookup = new global::java.util.HashMap();
			// EnumSet.allOf yields every constant in ordinal order, and each is put under its
			// assigned value. A repeated assigned value would overwrite the earlier entry, but 1,
			// 2 and 3 are distinct.
			global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.MacType>.Value).iterator();
			// The loop runs until the iterator is exhausted, leaving through the break.
			do {
				if (!iterator.hasNext()) {
					break;
				}
				valmebex.mitavik.MacType macType = (valmebex.mitavik.MacType)iterator.next();
				valmebex.mitavik.MacType.lookup.put(global::java.lang.Integer.valueOf(macType.getAssignedValue()), macType);
			}
			while (true);
		}
	}
}
