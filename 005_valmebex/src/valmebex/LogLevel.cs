/*
 * Defines six ordered log levels as a Java-style enum. Each level has a name, an ordinal from 0 to
 * 5 and a separate assigned value from 1 to 6. The static constructor creates the constants, keeps
 * them in _values for values(), and fills lookup so getByAssignedValue can map a stored number
 * back to its constant. Each level is exposed twice, as a capitalised property and an upper-case
 * one, both returning the same object.
 */
namespace valmebex {

[System.Serializable]
[IKVM.Attributes.Signature("Ljava/lang/Enum<Lfm/LogLevel;>;")]
[IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16433)]
public sealed class LogLevel : java.lang.Enum {
    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    public static LogLevel Debug {
        [IKVM.Attributes.HideFromJava]
        get => _debug;
    }

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    public static LogLevel Info {
        [IKVM.Attributes.HideFromJava]
        get => _info;
    }

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    public static LogLevel Warn {
        [IKVM.Attributes.HideFromJava]
        get => _warn;
    }

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    public static LogLevel Error {
        [IKVM.Attributes.HideFromJava]
        get => _error;
    }

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    public static LogLevel Fatal {
        [IKVM.Attributes.HideFromJava]
        get => _fatal;
    }

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    public static LogLevel None {
        [IKVM.Attributes.HideFromJava]
        get => _none;
    }

    // The Java field names of the constants, as the providers call them.
    public static LogLevel DEBUG => _debug;

    public static LogLevel INFO => _info;

    public static LogLevel WARN => _warn;

    public static LogLevel ERROR => _error;

    public static LogLevel FATAL => _fatal;

    public static LogLevel NONE => _none;

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    internal static LogLevel _debug;

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    internal static LogLevel _info;

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    internal static LogLevel _warn;

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    internal static LogLevel _error;

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    internal static LogLevel _fatal;

    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)16409)]
    internal static LogLevel _none;

    /// <summary>
    /// Assigned number, always one higher than the ordinal here: Debug is 1 and None is 6. This is
    /// the key getByAssignedValue uses, not the ordinal.
    /// </summary>
    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)18)]
    private int value;

    /// <summary>
    /// Maps each assigned value, boxed as Integer, to its constant. It is filled once in the static
    /// constructor and only read afterwards.
    /// </summary>
    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)26)]
    [IKVM.Attributes.Signature("Ljava/util/Map<Ljava/lang/Integer;Lfm/LogLevel;>;")]
    private static java.util.Map lookup;

    /// <summary>
    /// All six constants in ordinal order. values() hands out copies, so callers cannot reorder or
    /// overwrite this array.
    /// </summary>
    [IKVM.Attributes.Modifiers((IKVM.Attributes.Modifiers)4122)]
    private static LogLevel[] _values;

    [IKVM.Attributes.LineNumberTable((ushort)44)]
    public int getAssignedValue() {
        return this.value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 130, 107, 104 })]
    [IKVM.Attributes.Signature("(I)V")]
    private LogLevel(string str, int i, int value) : base(str, i) {
        LogLevel _this = this;
        this.value = value;
        System.GC.KeepAlive(_this);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable((ushort)6)]
    public static LogLevel[] values() {
        // Cloned on each call, so changing the returned array leaves later calls unaffected.
        return (LogLevel[])_values.Clone();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable((ushort)6)]
    public static LogLevel valueOf(string name) {
        // Matches the constant's exact name, such as "Warn"; Java's Enum.valueOf throws
        // IllegalArgumentException for an unmatched name like "WARN".
        return (LogLevel)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<LogLevel>.Value, name);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTable((ushort)46)]
    public static LogLevel getByAssignedValue(int value) {
        // Looks up by assigned value, not ordinal: getByAssignedValue(3) returns Warn, while 0 or
        // 7 match no key, so the map returns null.
        return (LogLevel)lookup.get(java.lang.Integer.valueOf(value));
    }

    [IKVM.Attributes.LineNumberTable(new byte[] { 159, 140, 130, 210, 210, 210, 210, 210, 242, 40, 255, 29, 97, 139, 127, 6, 122 })]
    static LogLevel() {
        // The second argument is the ordinal and the third the assigned value; each constant's
        // assigned value here is its ordinal plus one.
        _debug = new LogLevel("Debug", 0, 1);
        _info = new LogLevel("Info", 1, 2);
        _warn = new LogLevel("Warn", 2, 3);
        _error = new LogLevel("Error", 3, 4);
        _fatal = new LogLevel("Fatal", 4, 5);
        _none = new LogLevel("None", 5, 6);
        // Lists the constants in ordinal order, which is the order values() returns.
        _values = new LogLevel[] { _debug, _info, _warn, _error, _fatal, _none };
        lookup = new java.util.HashMap();
        // Runs only after all six constants exist. It registers each one under its assigned value;
        // if two levels shared an assigned value, the map would keep only the one registered
        // later.
        java.util.Iterator iterator = ((java.util.AbstractCollection)java.util.EnumSet.allOf(ikvm.@internal.ClassLiteral<LogLevel>.Value)).iterator();
        while (true) {
            if (!iterator.hasNext()) {
                break;
            }
            LogLevel t = (LogLevel)iterator.next();
            lookup.put(java.lang.Integer.valueOf(t.getAssignedValue()), t);
        }
    }

    [System.Serializable]
    [IKVM.Attributes.HideFromJava]
    public enum __Enum : int {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3,
        Fatal = 4,
        None = 5,
    }
}
}
