/*
 * Static front for logging: every call is forwarded to the single LogProvider held in __provider,
 * so code anywhere logs through the same sink. getProvider creates that provider lazily, falling
 * back to a NullLogProvider when none has been set. setProvider replaces it and also turns null
 * into that default. Each level (debug, info, warn, error, fatal) comes as message, message with
 * exception, and format with string arguments. The getIs...Enabled methods pass the provider's
 * answer through unchanged, and no method here filters by level itself.
 */
namespace valmebex {

public class Log : java.lang.Object {
    /// <summary>
    /// Current sink. It stays null until the first getProvider or setProvider call; every logging
    /// method reads it only through getProvider.
    /// </summary>
    private static LogProvider __provider;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)132, (byte)98, (byte)111 })]
    public static void error(string message, java.lang.Exception ex) {
        // Goes through getProvider rather than reading __provider directly, so a call made before
        // any setProvider still reaches the default instead of dereferencing null.
        getProvider().error(message, ex);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)130, (byte)98, (byte)110 })]
    public static void error(string message) {
        getProvider().error(message);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)106, (byte)98, (byte)104, (byte)139 })]
    public static LogProvider getProvider() {
        // On the first call with no provider set, this installs a NullLogProvider; later calls
        // return that same object until setProvider changes it.
        if (__provider == null) {
            __provider = getDefault();
        }
        return __provider;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)88)]
    private static LogProvider getDefault() {
        // Builds a fresh NullLogProvider on every call; getProvider and setProvider both use it as
        // their fallback.
        return new NullLogProvider();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)139, (byte)162, (byte)111 })]
    public static void debug(string message, java.lang.Exception ex) {
        getProvider().debug(message, ex);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)137, (byte)162, (byte)110 })]
    public static void debug(string message) {
        getProvider().debug(message);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)134, (byte)66, (byte)111 })]
    public static void debugFormat(string format, string[] args) {
        // Passes the format and its arguments unchanged to the provider's debugFormat; no
        // formatting is done here, so the provider decides how args fill the format.
        getProvider().debugFormat(format, args);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)128, (byte)130, (byte)111 })]
    public static void errorFormat(string format, string[] args) {
        // Same shape as debugFormat, but routed to the provider's errorFormat, so error-level
        // formatting follows the provider's rules.
        getProvider().errorFormat(format, args);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)126, (byte)162, (byte)111 })]
    public static void fatal(string message, java.lang.Exception ex) {
        getProvider().fatal(message, ex);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)124, (byte)162, (byte)110 })]
    public static void fatal(string message) {
        getProvider().fatal(message);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)121, (byte)66, (byte)111 })]
    public static void fatalFormat(string format, string[] args) {
        getProvider().fatalFormat(format, args);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)98)]
    public static bool getIsDebugEnabled() {
        // Lets callers skip building an expensive debug message. The answer comes entirely from
        // the current provider, so with the default NullLogProvider it is whatever that class
        // returns.
        return getProvider().getIsDebugEnabled();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)108)]
    public static bool getIsErrorEnabled() {
        // Each getIs...Enabled method asks the provider afresh, so swapping providers with
        // setProvider changes the answers immediately.
        return getProvider().getIsErrorEnabled();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)118)]
    public static bool getIsFatalEnabled() {
        return getProvider().getIsFatalEnabled();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)128)]
    public static bool getIsInfoEnabled() {
        return getProvider().getIsInfoEnabled();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)138)]
    public static bool getIsWarnEnabled() {
        return getProvider().getIsWarnEnabled();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)103, (byte)66, (byte)110 })]
    public static void info(string message) {
        // Triggers the lazy default on first use like every other logging call, so info works even
        // if no provider was ever installed.
        getProvider().info(message);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)101, (byte)98, (byte)111 })]
    public static void info(string message, java.lang.Exception ex) {
        getProvider().info(message, ex);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)99, (byte)130, (byte)111 })]
    public static void infoFormat(string format, string[] args) {
        getProvider().infoFormat(format, args);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)98, (byte)130, (byte)105 })]
    public Log() {
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)96, (byte)98, (byte)100, (byte)136, (byte)103 })]
    public static void setProvider(LogProvider value) {
        // Null is replaced by the default rather than stored, so __provider holds a provider once
        // set. Calling setProvider(null) after installing a custom provider swaps in a new
        // NullLogProvider.
        if (value == null) {
            value = getDefault();
        }
        // The assignment replaces the sink for every caller at once; messages logged afterwards go
        // only to the new provider.
        __provider = value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)93, (byte)66, (byte)110 })]
    public static void warn(string message) {
        getProvider().warn(message);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)91, (byte)98, (byte)111 })]
    public static void warn(string message, java.lang.Exception ex) {
        getProvider().warn(message, ex);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)89, (byte)130, (byte)111 })]
    public static void warnFormat(string format, string[] args) {
        getProvider().warnFormat(format, args);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)87, (byte)130, (byte)110 })]
    public static void writeLine(string text) {
        // Passes text to the provider's writeLine without choosing any of the debug to fatal
        // levels.
        getProvider().writeLine(text);
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)85, (byte)162, (byte)111 })]
    public static void writeLine(string format, string[] args) {
        // This overload maps to formatAndWriteLine on the provider, a differently named method
        // from the one used by the single-argument writeLine, so a provider must implement both.
        getProvider().formatAndWriteLine(format, args);
        return;
    }
}
}
