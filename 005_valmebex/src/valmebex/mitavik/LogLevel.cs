/*
 * Defines logging levels as an enum-style class, where each constant carries a name, an ordinal
 * and a separate assigned integer. The static constructor creates Verbose through None in order
 * and stores them in _values for values(). It then fills lookup from EnumSet.allOf, so
 * getByAssignedValue can map an integer back to its constant. The Verbose through None properties
 * expose those instances, and __Enum mirrors their names in the same order.
 */
namespace valmebex.mitavik
{
	using System;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	
	[Serializable]
	[Signature("Ljava/lang/Enum<Lfm/mitavik/LogLevel;>;")]
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
	public sealed class LogLevel : global::java.lang.Enum
	{
        // Names the callers use that no constant above carries: each is a constant of its own.
        public static readonly LogLevel tnj = new LogLevel("tnj", 7, 8);
        public static readonly LogLevel tnk = new LogLevel("tnk", 8, 9);

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static valmebex.mitavik.LogLevel _verbose;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static valmebex.mitavik.LogLevel _debug;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static valmebex.mitavik.LogLevel _info;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static valmebex.mitavik.LogLevel _warn;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static valmebex.mitavik.LogLevel _error;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static valmebex.mitavik.LogLevel _fatal;
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static valmebex.mitavik.LogLevel _none;
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int value;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		[Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/mitavik/LogLevel;>;")]
		private static global::java.util.Map lookup;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		private static valmebex.mitavik.LogLevel[] _values;
		
		[LineNumberTable(new byte[] { 159, 139, 130, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 242, 70, 
			242, 22, 255, 37, 115, 139, 127, 6, 122 })]
		static LogLevel()
		{
			// The second argument is the ordinal and the third the assigned value. Assigned values
			// need to stay unique, because a later put with the same key would replace the earlier
			// constant in lookup.
			_verbose = new valmebex.mitavik.LogLevel("Verbose", 0, 1);
			_debug = new valmebex.mitavik.LogLevel("Debug", 1, 2);
			_info = new valmebex.mitavik.LogLevel("Info", 2, 3);
			_warn = new valmebex.mitavik.LogLevel("Warn", 3, 4);
			_error = new valmebex.mitavik.LogLevel("Error", 4, 5);
			_fatal = new valmebex.mitavik.LogLevel("Fatal", 5, 6);
			_none = new valmebex.mitavik.LogLevel("None", 6, 7);
			_values = new valmebex.mitavik.LogLevel[] { valmebex.mitavik.LogLevel._verbose, valmebex.mitavik.LogLevel._debug, valmebex.mitavik.LogLevel._info, valmebex.mitavik.LogLevel._warn, valmebex.mitavik.LogLevel._error, valmebex.mitavik.LogLevel._fatal, valmebex.mitavik.LogLevel._none };
			// Filled only after all the constants exist, because the loop reads getAssignedValue
			// from each one.
			valmebex.mitavik.LogLevel.lookup = new global::java.util.HashMap();
			global::java.util.Iterator iterator = ((global::java.util.AbstractCollection) global::java.util.EnumSet.allOf(global::ikvm.@internal.ClassLiteral<LogLevel>.Value)).iterator();
			while (iterator.hasNext()) {
				valmebex.mitavik.LogLevel lv = (valmebex.mitavik.LogLevel) iterator.next();
				valmebex.mitavik.LogLevel.lookup.put(global::java.lang.Integer.valueOf(lv.getAssignedValue()), lv);
			}
		}
		
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.LogLevel[] values()
		{
			// Returns a clone, so a caller that changes the returned array cannot alter _values.
			return (valmebex.mitavik.LogLevel[]) global::valmebex.mitavik.LogLevel._values.Clone();
		}
		
		[LineNumberTable(8)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.LogLevel valueOf(string name)
		{
			// Matches the constant's name, e.g. "Info". The lowercase JSON form "info" is not a
			// name here, and Enum.valueOf throws IllegalArgumentException for it.
			return (valmebex.mitavik.LogLevel) (object) global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<LogLevel>.Value, name);
		}
		
		[LineNumberTable(66)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static valmebex.mitavik.LogLevel getByAssignedValue(int value)
		{
			// Example: 5 returns Error; a value with no entry, such as 0, returns null.
			return (valmebex.mitavik.LogLevel) valmebex.mitavik.LogLevel.lookup.get(global::java.lang.Integer.valueOf(value));
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static valmebex.mitavik.LogLevel Verbose {
			[HideFromJava]
			get
			{
				// Each property returns the single instance made in the static constructor, so
				// comparing by reference, as LogEvent's converters do, is reliable.
				return LogLevel._verbose;
			}
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static valmebex.mitavik.LogLevel Debug {
			[HideFromJava]
			get
			{
				return LogLevel._debug;
			}
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static valmebex.mitavik.LogLevel Info {
			[HideFromJava]
			get
			{
				return LogLevel._info;
			}
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static valmebex.mitavik.LogLevel Warn {
			[HideFromJava]
			get
			{
				return LogLevel._warn;
			}
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static valmebex.mitavik.LogLevel Error {
			[HideFromJava]
			get
			{
				return LogLevel._error;
			}
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static valmebex.mitavik.LogLevel Fatal {
			[HideFromJava]
			get
			{
				return LogLevel._fatal;
			}
		}
		
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		public static valmebex.mitavik.LogLevel None {
			[HideFromJava]
			get
			{
				return LogLevel._none;
			}
		}
		
		[LineNumberTable(64)]
		public int getAssignedValue()
		{
			return this.value;
		}
		
		[LineNumberTable(new byte[] { 159, 129, 130, 107, 104 })]
		[Signature("(I)V")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private LogLevel(string str, int i, int value)
            : base(str, i) {
			this.value = value;
			global::System.GC.KeepAlive(this);
		}
		
		[Serializable]
		[HideFromJava]
		public enum __Enum
		{
			Verbose,
			Debug,
			Info,
			Warn,
			Error,
			Fatal,
			None
		}
	}
}
