/*
 * Defines NackPolicy as a Java-style enum class in which each constant carries its ordinal
 * position and, separately, an assigned integer. The static constructor builds the Disabled and
 * Negotiated constants and the array that values() copies. It also builds a map from assigned
 * integer to constant, which getByAssignedValue reads. Name lookups go through
 * java.lang.Enum.valueOf, and C# code can reach the constants through properties or the __Enum
 * mirror.
 */
namespace valmebex.mitavik
{
	[System.Serializable]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/NackPolicy;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
	public sealed class NackPolicy : java.lang.Enum
	{
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly NackPolicy Always = new NackPolicy("Always", 2, 3);
        public static readonly NackPolicy Automatic = new NackPolicy("Automatic", 3, 4);
        public static readonly NackPolicy LocalOnly = new NackPolicy("LocalOnly", 4, 5);
        public static readonly NackPolicy enabled = new NackPolicy("enabled", 5, 6);
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static valmebex.mitavik.NackPolicy disabled;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static valmebex.mitavik.NackPolicy negotiated;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int value;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/NackPolicy;>;")]
		private static global::java.util.Map lookup;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static valmebex.mitavik.NackPolicy[] allValues;
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 134, 66, 107, 104
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private)]
		private NackPolicy(string str, int i, int value) : 
				base(str, i)
		{
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		[global::IKVM.Attributes.LineNumberTable(42)]
		public int getAssignedValue()
		{
			return value;
		}
		[global::IKVM.Attributes.LineNumberTable(16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::valmebex.mitavik.NackPolicy[] values()
		{
			return (global::valmebex.mitavik.NackPolicy[])allValues.Clone();
		}
		[global::IKVM.Attributes.LineNumberTable(16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::valmebex.mitavik.NackPolicy valueOf(string name)
		{
			// Matches the name string given to the constructor, so "Negotiated" works but the
			// field name "negotiated" does not; an unknown name fails as in
			// java.lang.Enum.valueOf.
			return (global::valmebex.mitavik.NackPolicy)(object)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.NackPolicy>.Value, name);
		}
		[global::IKVM.Attributes.LineNumberTable(44)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::valmebex.mitavik.NackPolicy getByAssignedValue(int value)
		{
			// Boxes the int and looks it up in the map: 2 yields Negotiated, while 0, which no
			// constant carries, yields null rather than an exception.
			return (global::valmebex.mitavik.NackPolicy)(object)valmebex.mitavik.NackPolicy.lookup.get((object)((java.lang.Integer.valueOf(value))));
		}
		[global::IKVM.Attributes.LineNumberTable(new byte[] {
			159, 137, 130, 242, 70, 242, 52, 252,
			85, 139, 127, 6, 122
		})]
		static NackPolicy()
		{
			// The constants must exist before the loop below reads each one's assigned value into
			// the map.
			valmebex.mitavik.NackPolicy.disabled = new valmebex.mitavik.NackPolicy("Disabled", 0, 1);
			valmebex.mitavik.NackPolicy.negotiated = new valmebex.mitavik.NackPolicy("Negotiated", 1, 2);
			valmebex.mitavik.NackPolicy.allValues = new valmebex.mitavik.NackPolicy[] {valmebex.mitavik.NackPolicy.disabled, valmebex.mitavik.NackPolicy.negotiated};
			valmebex.mitavik.NackPolicy.lookup = new java.util.HashMap();
			global::java.util.Iterator _enum = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<valmebex.mitavik.NackPolicy>.Value)).iterator();
			while (true)
			{
				if (!_enum.hasNext())
				{
					break;
				}
				valmebex.mitavik.NackPolicy item = (valmebex.mitavik.NackPolicy)(object)_enum.next();
				// Keyed by assigned value, so if two constants shared a value, put would keep only
				// the later one.
				valmebex.mitavik.NackPolicy.lookup.put((object)((java.lang.Integer.valueOf(item.getAssignedValue()))), (object)((item)));
			}
		}
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static valmebex.mitavik.NackPolicy Disabled
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return disabled;
			}
		}
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static valmebex.mitavik.NackPolicy Negotiated
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return negotiated;
			}
		}
		/// <summary>
		/// Plain C# enum numbered by ordinal (0 and 1), not by assigned value (1 and 2), so an
		/// __Enum number is not what getByAssignedValue expects.
		/// </summary>
		[System.Serializable]
		[global::IKVM.Attributes.HideFromJava]
		public enum __Enum
			: int
		{
			Disabled = 0,
			Negotiated = 1,
		}
	}
}
