/*
 * Static math helpers: two constants, a floored modulo for int and long, and overloads that pass
 * straight through to java.lang.Math, so results follow Java's rules for NaN, signed zero,
 * rounding and overflow. The methods keep no state and can be called in any order. The int mod
 * widens to the long version and narrows back. That is lossless because the result is always
 * smaller in magnitude than the divisor. The constructor does nothing, as every method is static.
 */
namespace valmebex.mitavik {
    
    
    public class MathAssistant : java.lang.Object {
        
        [IKVM.Attributes.LineNumberTable(5)]
        public static double getPi() {
            // Equal to java.lang.Math.PI, the double closest to pi.
            return 3.141592653589793D;
        }

        [IKVM.Attributes.LineNumberTable(8)]
        public static double getE() {
            // Equal to java.lang.Math.E, the double closest to e.
            return 2.718281828459045D;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(11)]
        // The remainder taken towards negative infinity, so a negative dividend gives a
        // non-negative result for a positive divisor (RTP timestamps wrap this way).
        public static int mod(int dividend, int divisor) {
            // Both operands are widened, so the adjustment r + divisor in the long version runs in
            // 64 bits. The cast back cannot lose bits because the result lies between zero and the
            // divisor; for example, mod(-1, 360) gives 359.
            return (int)mod((long)dividend, (long)divisor);
        }

        public static long mod(long dividend, long divisor) {
            // C# % truncates toward zero and takes the dividend's sign, so -7 % 5 is -2 and 7 % -5
            // is 2. A zero divisor throws DivideByZeroException here.
            long r = dividend % divisor;
            // When the remainder is non-zero and its sign differs from the divisor's, adding the
            // divisor moves it into the divisor's sign. So -7 mod 5 becomes -2 + 5 = 3 and 7 mod
            // -5 becomes 2 - 5 = -3, while -10 mod 5 stays 0 because the zero test skips the
            // adjustment.
            return (r != 0 && ((r < 0) != (divisor < 0))) ? r + divisor : r;
        }

        public static int abs(int value) {
            // Follows Java: int.MinValue has no positive counterpart, so it comes back unchanged
            // and negative instead of throwing as System.Math.Abs does.
            return java.lang.Math.abs(value);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(14)]
        public static long abs(long value) {
            // Same rule for long: long.MinValue is returned unchanged and still negative.
            return java.lang.Math.abs(value);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(17)]
        public static float abs(float value) {
            // For floats the sign bit is cleared, so -0.0f gives 0.0f and NaN stays NaN.
            return java.lang.Math.abs(value);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(20)]
        public static double abs(double value) {
            return java.lang.Math.abs(value);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(23)]
        public static double acos(double d) {
            // Arguments outside [-1, 1] give NaN; other results lie in [0, pi] radians.
            return java.lang.Math.acos(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(26)]
        public static double asin(double d) {
            // Results lie in [-pi/2, pi/2] radians, and out-of-range input gives NaN.
            return java.lang.Math.asin(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(29)]
        public static double atan(double d) {
            return java.lang.Math.atan(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(32)]
        public static double atan2(double y, double x) {
            // Takes y before x and returns the angle of the point (x, y) between -pi and pi. So
            // atan2(1, -1) is 3*pi/4, while atan(1 / -1) would give -pi/4.
            return java.lang.Math.atan2(y, x);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(35)]
        public static double ceil(double a) {
            // The result stays a double rather than an integer, and ceil(-0.5) yields -0.0, not
            // 0.0.
            return java.lang.Math.ceil(a);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(38)]
        public static double cos(double val) {
            return java.lang.Math.cos(val);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(41)]
        public static double cosh(double value) {
            return java.lang.Math.cosh(value);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(44)]
        public static double exp(double d) {
            return java.lang.Math.exp(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(47)]
        public static double floor(double d) {
            // floor(-0.5) is -1.0; like ceil, the result is a double, so large values are not
            // clipped to an integer range.
            return java.lang.Math.floor(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(50)]
        public static double log(double d) {
            // Natural logarithm: zero gives negative infinity and negative input gives NaN.
            return java.lang.Math.log(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(53)]
        public static double log10(double d) {
            // Base-10 logarithm with the same edge cases as log; an exact power of ten such as
            // 1000 gives exactly 3.0.
            return java.lang.Math.log10(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(56)]
        public static int max(int val1, int val2) {
            return java.lang.Math.max(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(59)]
        public static long max(long val1, long val2) {
            return java.lang.Math.max(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(62)]
        public static float max(float val1, float val2) {
            // Java's float max returns NaN if either argument is NaN and ranks 0.0f above -0.0f.
            return java.lang.Math.max(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(65)]
        public static double max(double val1, double val2) {
            return java.lang.Math.max(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(68)]
        public static int min(int val1, int val2) {
            return java.lang.Math.min(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(71)]
        public static long min(long val1, long val2) {
            return java.lang.Math.min(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(74)]
        public static float min(float val1, float val2) {
            return java.lang.Math.min(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(77)]
        public static double min(double val1, double val2) {
            // -0.0 counts as smaller than 0.0 here, and NaN in either argument gives NaN.
            return java.lang.Math.min(val1, val2);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(80)]
        public static double pow(double x, double y) {
            // pow(x, 0) is 1.0 even when x is NaN, and a negative base with a non-integer exponent
            // gives NaN.
            return java.lang.Math.pow(x, y);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(83)]
        public static double round(double value) {
            // java.lang.Math.round rounds halves toward positive infinity and returns a long,
            // widened back to double here. So 2.5 gives 3.0, -2.5 gives -2.0 and NaN gives 0.0,
            // while values beyond the long range clamp to long.MaxValue or long.MinValue.
            return java.lang.Math.round(value);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(86)]
        public static double sin(double a) {
            return java.lang.Math.sin(a);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(89)]
        public static double sinh(double value) {
            return java.lang.Math.sinh(value);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(92)]
        public static double sqrt(double d) {
            // Negative input gives NaN, and -0.0 returns -0.0.
            return java.lang.Math.sqrt(d);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(95)]
        public static double tan(double val) {
            return java.lang.Math.tan(val);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(98)]
        public static double tanh(double val) {
            return java.lang.Math.tanh(val);
        }

        /// <summary>
        /// Has an empty body; with every method static, an instance carries no state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(3)]
        public MathAssistant() {
        }
    }

}
