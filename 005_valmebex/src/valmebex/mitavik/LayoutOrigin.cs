/*
 * Defines a Java-style enumeration of four layout origins on java.lang.Enum, where each constant
 * has an ordinal from 0 to 3 and an assigned integer from 1 to 4. Static initialization creates
 * the constants, then the declaration-order array behind values(), then a HashMap keyed by
 * assigned value. getByAssignedValue turns a stored number back into a constant, and valueOf does
 * the same for a constant name. Properties expose each constant, and the nested __Enum mirrors the
 * ordinals.
 */
namespace valmebex.mitavik
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	
	[global::System.Serializable]
	[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Enum<Lfm/mitavik/LayoutOrigin;>;")]
	[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Super | global::IKVM.Attributes.Modifiers.Enum)]
	public sealed class LayoutOrigin : global::java.lang.Enum
	{
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutOrigin topLeft;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutOrigin topRight;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutOrigin bottomRight;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		internal static global::valmebex.mitavik.LayoutOrigin bottomLeft;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::System.Int32 value;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/LayoutOrigin;>;")]
		private static global::java.util.Map lookup;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		private static global::valmebex.mitavik.LayoutOrigin[] allValues;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(I)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 133, 66, 107, 104
		})]
		private LayoutOrigin(global::System.String str, global::System.Int32 i, global::System.Int32 value) // base(str, i)
			: base(str, i)
		{
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(46)]
		public global::System.Int32 getAssignedValue()
		{
			return this.value;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(8)]
		public static global::valmebex.mitavik.LayoutOrigin[] values()
		{
			// Cloning means a caller that sorts or overwrites the returned array cannot disturb
			// allValues or other callers' copies.
			return (global::valmebex.mitavik.LayoutOrigin[])allValues.Clone();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(8)]
		public static global::valmebex.mitavik.LayoutOrigin valueOf(global::System.String name)
		{
			// Looks up by the constructor name such as "TopRight", which is case-sensitive and
			// differs from the field name "topRight". An unknown name makes java.lang.Enum.valueOf
			// throw IllegalArgumentException.
			return (global::valmebex.mitavik.LayoutOrigin)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.LayoutOrigin>.Value, name);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(48)]
		public static global::valmebex.mitavik.LayoutOrigin getByAssignedValue(global::System.Int32 value)
		{
			// Boxes the int for the HashMap lookup. For example, 4 gives BottomLeft, while 0 or -1
			// has no key and gives null, so callers must check for null.
			return (global::valmebex.mitavik.LayoutOrigin)global::valmebex.mitavik.LayoutOrigin.lookup.get((object)global::java.lang.Integer.valueOf(value));
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
			159, 139, 130, 242, 70, 242, 70, 242,
			70, 242, 40, 255, 13, 97, 139, 127,
			6, 122
		})]
		static LayoutOrigin()
		{
			// Every constant has to exist before allValues is built and before the loop below
			// reads getAssignedValue, so this ordering must stay.
			global::valmebex.mitavik.LayoutOrigin.topLeft = new global::valmebex.mitavik.LayoutOrigin(@"TopLeft", 0, 1);
			global::valmebex.mitavik.LayoutOrigin.topRight = new global::valmebex.mitavik.LayoutOrigin(@"TopRight", 1, 2);
			global::valmebex.mitavik.LayoutOrigin.bottomRight = new global::valmebex.mitavik.LayoutOrigin(@"BottomRight", 2, 3);
			global::valmebex.mitavik.LayoutOrigin.bottomLeft = new global::valmebex.mitavik.LayoutOrigin(@"BottomLeft", 3, 4);
			global::valmebex.mitavik.LayoutOrigin.allValues = new global::valmebex.mitavik.LayoutOrigin[] {
				global::valmebex.mitavik.LayoutOrigin.topLeft,
				global::valmebex.mitavik.LayoutOrigin.topRight,
				global::valmebex.mitavik.LayoutOrigin.bottomRight,
				global::valmebex.mitavik.LayoutOrigin.bottomLeft
			};
			// Fills lookup by walking the constants in ordinal order. put replaces any earlier
			// entry with the same key, so the assigned values must stay distinct for every
			// constant to remain reachable.
			global::valmebex.mitavik.LayoutOrigin.lookup = (global::java.util.Map)new global::java.util.HashMap();
			global::java.util.Iterator iterator = global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<global::valmebex.mitavik.LayoutOrigin>.Value).iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				else
				{
					global::valmebex.mitavik.LayoutOrigin layoutOrigin = (global::valmebex.mitavik.LayoutOrigin)iterator.next();
					global::valmebex.mitavik.LayoutOrigin.lookup.put((object)global::java.lang.Integer.valueOf(layoutOrigin.getAssignedValue()), (object)layoutOrigin);
				}
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutOrigin TopLeft
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutOrigin.topLeft;
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutOrigin TopRight
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutOrigin.topRight;
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutOrigin BottomRight
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutOrigin.bottomRight;
			}
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
		public static global::valmebex.mitavik.LayoutOrigin BottomLeft
		{
			[global::IKVM.Attributes.HideFromJavaAttribute]
			get
			{
				return global::valmebex.mitavik.LayoutOrigin.bottomLeft;
			}
		}
		
		[global::System.Serializable]
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public enum __Enum
		{
			/// <summary>
			/// The numbers here follow the ordinals, not the assigned values: __Enum.BottomRight is
			/// 2, but BottomRight.getAssignedValue() returns 3. Treating one as the other picks the
			/// wrong corner.
			/// </summary>
			TopLeft = 0,
			TopRight = 1,
			BottomRight = 2,
			BottomLeft = 3,
		}
	}
}
