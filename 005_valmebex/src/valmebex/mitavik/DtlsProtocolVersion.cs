/*
 * Models the DTLS protocol versions as a Java-style enum on .NET, where each of the two constants
 * carries an integer assigned value separate from its ordinal. The static constructor creates the
 * constants, fills the array that values() copies, and then builds the map from assigned value to
 * constant that getByAssignedValue reads. The public static properties return the same instances
 * held in the internal fields, and the nested __Enum repeats the constant names for .NET code.
 */
using System;
using ikvm.runtime;
namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/DtlsProtocolVersion;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	public sealed class DtlsProtocolVersion : java.lang.Enum
	{
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static DtlsProtocolVersion dtls10;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static DtlsProtocolVersion dtls12;
		/// <summary>
		/// Set once by the private constructor; for the two constants it is ordinal plus one, so
		/// Dtls10 holds 1 and Dtls12 holds 2.
		/// </summary>
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private int value;
		/// <summary>
		/// Filled only in the static constructor and keyed by boxed assigned values, so lookups
		/// must pass the assigned value and not the ordinal.
		/// </summary>
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/DtlsProtocolVersion;>;")]
		private static java.util.Map lookup;
		/// <summary>
		/// Shared backing array that values() copies before returning, so callers cannot overwrite
		/// or reorder the constants.
		/// </summary>
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
		private static DtlsProtocolVersion[] allValues;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}
		
		// <summary>
		// Creates an instance of the <c1>DtlsProtocolVersion</c1> class.
		
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 136, 66, 107, 104 })]
		private DtlsProtocolVersion(string str, int i, int value) : base(str, i)
		{
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		// <summary>
		// The assigned value to the element.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(34)]
		public int getAssignedValue()
		{
			return value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		public static DtlsProtocolVersion[] values()
		{
			return (DtlsProtocolVersion[])allValues.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		public static DtlsProtocolVersion valueOf(string name)
		{
			// Matches the constant name given to the constructor, such as "Dtls12", not the
			// number; Java's Enum.valueOf throws for a name that matches no constant.
			return (DtlsProtocolVersion)(object)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.DtlsProtocolVersion>.Value, name);
		}
		
		// <summary>
		// Gets the element by assigned value.
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(36)]
		public static DtlsProtocolVersion getByAssignedValue(int value)
		{
			// An unknown value yields null instead of throwing: getByAssignedValue(2) returns
			// Dtls12, but getByAssignedValue(0) returns null, because 0 is Dtls10's ordinal and
			// not its assigned value.
			return (DtlsProtocolVersion)(object)lookup.@get(java.lang.Integer.valueOf(value));
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 52, 252, 85, 139, 127, 6, 122 })]
		static DtlsProtocolVersion()
		{
			dtls10 = new DtlsProtocolVersion("Dtls10", 0, 1);
			dtls12 = new DtlsProtocolVersion("Dtls12", 1, 2);
			// Must be filled before EnumSet.allOf runs, because that call gathers the constants
			// through values(), which clones this array.
			allValues = new DtlsProtocolVersion[] { dtls10, dtls12 };
			lookup = new java.util.HashMap();
			java.util.Iterator it = ((java.util.AbstractCollection)java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.DtlsProtocolVersion>.Value)).iterator();
			while (it.hasNext())
			{
				DtlsProtocolVersion element = (DtlsProtocolVersion)(object)it.next();
				// Each constant is keyed by its assigned value; two constants sharing a value
				// would leave only the later one in the map.
				lookup.put(java.lang.Integer.valueOf(element.getAssignedValue()), element);
			}
		}
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static DtlsProtocolVersion Dtls10
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return DtlsProtocolVersion.dtls10;
			}
		}
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static DtlsProtocolVersion Dtls12
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return DtlsProtocolVersion.dtls12;
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		[global::System.Serializable]
		public enum __Enum
		{
			/// <summary>
			/// The implicit .NET values follow declaration order, so Dtls10 is 0 and Dtls12 is 1:
			/// these match the ordinals, not the assigned values 1 and 2.
			/// </summary>
			Dtls10,
			Dtls12
		}
	}
}
