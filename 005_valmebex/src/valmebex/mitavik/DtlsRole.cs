/*
 * Models the DTLS roles Auto, Client and Server as a Java-style enum on .NET, each with an integer
 * assigned value that differs from its ordinal. The static constructor first builds the three
 * constants and the array that values() copies, then walks every constant to fill a map from
 * assigned value to constant. getByAssignedValue reads that map, valueOf resolves by name, and the
 * static properties give .NET callers the same shared instances.
 */
using System;
using ikvm.runtime;
namespace valmebex.mitavik
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/mitavik/DtlsRole;>;")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	[global::System.Serializable]
	public sealed class DtlsRole : java.lang.Enum
	{
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static DtlsRole auto;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static DtlsRole client;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		internal static DtlsRole server;
		/// <summary>
		/// Assigned value fixed at construction: Auto 1, Client 2, Server 3, each one above its
		/// ordinal.
		/// </summary>
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private int value;
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/DtlsRole;>;")]
		private static java.util.Map lookup;
		/// <summary>
		/// Holds the constants in declaration order; values() returns a copy so this shared array
		/// stays unchanged.
		/// </summary>
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Synthetic)]
		private static DtlsRole[] allValues;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void __clinit()
		{
		}
		
		// <summary>
		// Creates an instance of the <c1>DtlsRole</c1> class.
		
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(I)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 135, 130, 107, 104 })]
		private DtlsRole(string str, int i, int value) : base(str, i)
		{
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		// <summary>
		// The assigned value to the element.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(40)]
		public int getAssignedValue()
		{
			return value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		public static DtlsRole[] values()
		{
			// A fresh array is returned on every call, so modifying the result does not affect
			// later calls or the lookup map.
			return (DtlsRole[])allValues.Clone();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(8)]
		public static DtlsRole valueOf(string name)
		{
			// Looks up by the name string passed to the constructor, such as "Server"; Java's
			// Enum.valueOf throws when no constant has that name.
			return (DtlsRole)(object)java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.DtlsRole>.Value, name);
		}
		
		// <summary>
		// Gets the element by assigned value.
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(42)]
		public static DtlsRole getByAssignedValue(int value)
		{
			// Uses the assigned value, not the ordinal: getByAssignedValue(3) gives Server, while
			// getByAssignedValue(0) finds no key and returns null.
			return (DtlsRole)(object)lookup.@get(java.lang.Integer.valueOf(value));
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 46, 255, 5, 91, 139, 127, 6, 122 })]
		static DtlsRole()
		{
			auto = new DtlsRole("Auto", 0, 1);
			client = new DtlsRole("Client", 1, 2);
			server = new DtlsRole("Server", 2, 3);
			// Assigned before the map is built, since EnumSet.allOf collects the constants through
			// values(), which clones this array.
			allValues = new DtlsRole[] { auto, client, server };
			lookup = new java.util.HashMap();
			java.util.Iterator it = ((java.util.AbstractCollection)java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<valmebex.mitavik.DtlsRole>.Value)).iterator();
			while (it.hasNext())
			{
				DtlsRole element = (DtlsRole)(object)it.next();
				// Boxing the assigned value keeps keys equal to what getByAssignedValue boxes, so
				// lookups for 1, 2 and 3 hit their constants.
				lookup.put(java.lang.Integer.valueOf(element.getAssignedValue()), element);
			}
		}
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static DtlsRole Auto
		{
			// Returns the instance created in the static constructor, so it is the same object
			// that getByAssignedValue(1) and valueOf("Auto") return.
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return DtlsRole.auto;
			}
		}
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static DtlsRole Client
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return DtlsRole.client;
			}
		}
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final | IKVM.Attributes.Modifiers.Enum)]
		public static DtlsRole Server
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return DtlsRole.server;
			}
		}
		
		[global::IKVM.Attributes.HideFromJava]
		[global::System.Serializable]
		public enum __Enum
		{
			/// <summary>
			/// The implicit .NET values run 0, 1, 2 in declaration order, matching the ordinals, so
			/// casting one of these to int does not give the assigned values 1, 2, 3.
			/// </summary>
			Auto,
			Client,
			Server
		}
	}
}
