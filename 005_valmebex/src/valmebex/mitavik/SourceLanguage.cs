using System;

namespace valmebex.mitavik
{
	
	/// <summary>
	/// The source language. </summary>
	[Serializable] public sealed class SourceLanguage : java.lang.Enum
	{
		/// <summary>
		/// The C# language </summary>
		public static SourceLanguage CSharp {
			// Assigned values start at 1 while ordinals start at 0, so CSharp has ordinal 0 and
			// assigned value 1.
			get{ return csharp; }
		}

		/// <summary>
		/// The Java language </summary>
		public static SourceLanguage Java {
			get{ return java; }
		}

		/// <summary>
		/// The Objective-C language </summary>
		public static SourceLanguage ObjectiveC {
			get{ return objectiveC; }
		}

		/// <summary>
		/// The TypeScript language </summary>
		public static SourceLanguage TypeScript {
			get{ return typeScript; }
		}

		/// <summary>
		/// The C# language </summary>
		internal static SourceLanguage csharp;

		/// <summary>
		/// The Java language </summary>
		internal static SourceLanguage java;

		/// <summary>
		/// The Objective-C language </summary>
		internal static SourceLanguage objectiveC;

		/// <summary>
		/// The TypeScript language </summary>
		internal static SourceLanguage typeScript;

		/// <summary>
		/// The value assigned to the source language </summary>
		private int value;

		/// <summary>
		/// A lookup hashmap that is fast at finding source languages by their assigned value </summary>
		private static global::java.util.Map lookup;

		/// <summary>
		/// Shared backing array in declaration order; values() hands out copies only.
		/// </summary>
		private static SourceLanguage[] valuesArray;

		/// <summary>
		/// Constructs a new source language. </summary>
		/// <param name="str"> one of the two strings denoting the enum value </param>
		/// <param name="i"> </param>
		/// <param name="value"> the assigned value </param>
		private SourceLanguage(string str, int i, int value) : base(str, i)
		{
			this.value = value;
		}

		/// <returns> the assigned value of the source language </returns>
		public int getAssignedValue()
		{
			return value;
		}

		/// <returns> the source languages </returns>
		public static SourceLanguage[] values()
		{
			// Cloned so a caller that changes the returned array cannot alter the order seen by
			// later callers.
			return (SourceLanguage[])valuesArray.Clone();
		}

		/// <returns> the source language </returns>
		/// <param name="name"> the source language name </param>
		public static SourceLanguage valueOf(string name)
		{
			// Matches the constant name exactly, such as "CSharp"; Java's Enum.valueOf throws for
			// an unknown name.
			return (SourceLanguage)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<SourceLanguage>.Value, name);
		}

		/// <returns> the source language </returns>
		/// <param name="value"> the assigned value to lookup </param>
		public static SourceLanguage getByAssignedValue(int value)
		{
			// Returns null for an unassigned value such as 0 or 5, because the map holds only 1
			// through 4.
			return (SourceLanguage)lookup.get(global::java.lang.Integer.valueOf(value));
		}

		/// <summary>
		/// The instances must exist before EnumSet.allOf is called, or the lookup would be built
		/// from an incomplete set.
		/// </summary>
		static SourceLanguage()
		{
			csharp = new SourceLanguage("CSharp", 0, 1);
			java = new SourceLanguage("Java", 1, 2);
			objectiveC = new SourceLanguage("ObjectiveC", 2, 3);
			typeScript = new SourceLanguage("TypeScript", 3, 4);
			valuesArray = new SourceLanguage[]{csharp, java, objectiveC, typeScript};
			lookup = new global::java.util.HashMap();
			global::java.util.Iterator iterator = ((global::java.util.AbstractCollection)global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<SourceLanguage>.Value)).iterator();
			while (true)
			{
				if (!iterator.hasNext())
					break;
				SourceLanguage language = (SourceLanguage)iterator.next();
				// If two languages shared an assigned value, the later one would replace the
				// earlier in the map.
				lookup.put(global::java.lang.Integer.valueOf(language.getAssignedValue()), language);
			}
		}
	}

}
