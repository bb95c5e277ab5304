/*
 * Gives the whole program one shared Randomizer and serialises every call to it. Each static
 * method takes the monitor on _randomLock, forwards to the matching call on _randomizer, and
 * releases the monitor in a finally block, so an exception thrown by the randomizer still frees
 * the lock. The static constructor sets both fields before any of these methods can run, so
 * callers need no setup.
 */
namespace valmebex {

public abstract class LockedRandomizer : java.lang.Object {
    /// <summary>
    /// The single instance every caller shares; it is only touched while _randomLock is held.
    /// </summary>
    private static Randomizer _randomizer;
    /// <summary>
    /// Monitor object guarding _randomizer. All seven methods lock this same object, so at most one
    /// thread is inside the randomizer at a time.
    /// </summary>
    private static object _randomLock;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)6)]
    public LockedRandomizer() {
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)137, (byte)130, (byte)109, (byte)115 })]
    public static int next(int minValue, int maxValue) {
        object @lock;
        // The lock object is kept in a local when entering, so the finally block exits exactly the
        // object that was entered.
        System.Threading.Monitor.Enter(@lock = _randomLock);
        try {
            return _randomizer.next(minValue, maxValue);
        } finally {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)134, (byte)66, (byte)109, (byte)113 })]
    public static int next() {
        object @lock;
        System.Threading.Monitor.Enter(@lock = _randomLock);
        try {
            return _randomizer.next();
        } finally {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)132, (byte)162, (byte)109, (byte)114 })]
    public static int next(int maxValue) {
        object @lock;
        System.Threading.Monitor.Enter(@lock = _randomLock);
        try {
            return _randomizer.next(maxValue);
        } finally {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)129, (byte)98, (byte)109, (byte)108, (byte)112 })]
    public static void nextBytes(byte[] buffer) {
        object @lock;
        System.Threading.Monitor.Enter(@lock = _randomLock);
        try {
            // Fills the caller's buffer in place while the lock is held; nothing is returned.
            _randomizer.nextBytes(buffer);
        } finally {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)127, (byte)162, (byte)109, (byte)113 })]
    public static double nextDouble() {
        object @lock;
        System.Threading.Monitor.Enter(@lock = _randomLock);
        try {
            return _randomizer.nextDouble();
        } finally {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)124, (byte)98, (byte)109, (byte)127, (byte)1 })]
    public static long nextLong() {
        object @lock;
        System.Threading.Monitor.Enter(@lock = _randomLock);
        try {
            // Scales one double from the randomizer by about 9.22e18, close to the largest long,
            // then converts it with Java's double-to-long rules. For example, a draw of 0.5 gives
            // about 4.61e18. The result comes from a single double, so it carries no more
            // precision than that double.
            return IKVM.Runtime.ByteCodeHelper.d2l(_randomizer.nextDouble() * 9.22337203685478E+18);
        } finally {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)121, (byte)66, (byte)109, (byte)114 })]
    public static string randomString(int size) {
        object @lock;
        System.Threading.Monitor.Enter(@lock = _randomLock);
        try {
            return _randomizer.randomString(size);
        } finally {
            System.Threading.Monitor.Exit(@lock);
        }
    }

    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)140, (byte)162, (byte)107, (byte)107 })]
    static LockedRandomizer() {
        // The randomizer is created before the lock object. Both exist before any static method
        // runs, because the runtime finishes the static constructor first.
        _randomizer = new Randomizer();
        _randomLock = new java.lang.Object();
    }
}
}
