/*
 * Defines a Java-style enumeration of four layout modes on top of java.lang.Enum, where each
 * constant has both a zero-based ordinal and a separate assigned integer. The static constructor
 * builds things in a fixed order: first the constants, then the array that values() copies, then a
 * HashMap from assigned value to constant that getByAssignedValue reads. Callers can reach a
 * constant through its static property, by name through valueOf, or by number through
 * getByAssignedValue. The nested __Enum numbers follow the ordinals, not the assigned values.
 */
namespace valmebex.mitavik
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	
	[global::System.Serializable]
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/LayoutMode;>;")]
	[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	public sealed class LayoutMode : global::java.lang.Enum
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutMode floatLocal;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutMode floatRemote;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutMode block;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutMode inline;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::System.Int32 value;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/LayoutMode;>;")]
		private static global::java.util.Map lookup;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::valmebex.mitavik.LayoutMode[] allValues;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(I)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 132, 66, 107, 104
		})]
		private LayoutMode(global::System.String str, global::System.Int32 i, global::System.Int32 value) // base(str, i)
			: base(str, i)
		{
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(50)]
		public global::System.Int32 getAssignedValue()
		{
			return this.value;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(8)]
		public static global::valmebex.mitavik.LayoutMode[] values()
		{
			// Each call returns a fresh clone, so writing into the returned array changes neither
			// allValues nor what later values() calls return.
			return (global::valmebex.mitavik.LayoutMode[])allValues.Clone();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(8)]
		public static global::valmebex.mitavik.LayoutMode valueOf(global::System.String name)
		{
			// Matches the exact name given to the constructor, such as "Block", not the field name
			// "block". java.lang.Enum.valueOf throws IllegalArgumentException when no constant has
			// that name.
			return (global::valmebex.mitavik.LayoutMode)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.LayoutMode>.Value, name);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(52)]
		public static global::valmebex.mitavik.LayoutMode getByAssignedValue(global::System.Int32 value)
		{
			// Boxes the int so it can serve as the HashMap key. A number with no constant, such as
			// 0 or 5, gives null rather than an exception, while 3 gives Block.
			return (global::valmebex.mitavik.LayoutMode)global::valmebex.mitavik.LayoutMode.lookup.get((object)global::java.lang.Integer.valueOf(value));
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 139, 162, 242, 71, 242, 71, 242,
			71, 242, 36, 255, 13, 101, 139, 127,
			6, 122
		})]
		static LayoutMode()
		{
			// The constants are built first, in ordinal order 0 to 3, because both allValues and
			// the lookup loop below read these fields.
			global::valmebex.mitavik.LayoutMode.floatLocal = new global::valmebex.mitavik.LayoutMode(@"FloatLocal", 0, 1);
			global::valmebex.mitavik.LayoutMode.floatRemote = new global::valmebex.mitavik.LayoutMode(@"FloatRemote", 1, 2);
			global::valmebex.mitavik.LayoutMode.block = new global::valmebex.mitavik.LayoutMode(@"Block", 2, 3);
			global::valmebex.mitavik.LayoutMode.inline = new global::valmebex.mitavik.LayoutMode(@"Inline", 3, 4);
			global::valmebex.mitavik.LayoutMode.allValues = new global::valmebex.mitavik.LayoutMode[] {
				global::valmebex.mitavik.LayoutMode.floatLocal,
				global::valmebex.mitavik.LayoutMode.floatRemote,
				global::valmebex.mitavik.LayoutMode.block,
				global::valmebex.mitavik.LayoutMode.inline
			};
			// The map is filled only after every constant exists. Each put keys a constant by its
			// assigned value, and EnumSet iterates in ordinal order, so if two constants shared a
			// value only the later one would stay in the map.
			global::valmebex.mitavik.LayoutMode.lookup = (global::java.util.Map)new global::java.util.HashMap();
			global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.LayoutMode>.Value).iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				else
				{
					global::valmebex.mitavik.LayoutMode layoutMode = (global::valmebex.mitavik.LayoutMode)iterator.next();
					global::valmebex.mitavik.LayoutMode.lookup.put((object)global::java.lang.Integer.valueOf(layoutMode.getAssignedValue()), (object)layoutMode);
				}
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutMode FloatLocal
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutMode.floatLocal;
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutMode FloatRemote
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutMode.floatRemote;
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutMode Block
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutMode.block;
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutMode Inline
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutMode.inline;
			}
		}
		
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public enum __Enum
		{
			/// <summary>
			/// These numbers equal the ordinals, not the assigned values: __Enum.Block is 2 while
			/// Block.getAssignedValue() returns 3. Converting between the two needs care.
			/// </summary>
			FloatLocal = 0,
			FloatRemote = 1,
			Block = 2,
			Inline = 3,
		}
	}
}
