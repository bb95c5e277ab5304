// Stand-in for the Java class library as IKVM exposes it to .NET: java.lang.Math.
namespace java.lang
{
    public static class Math
    {
        public const double PI = global::System.Math.PI;
        public const double E = global::System.Math.E;

        private static readonly global::System.Random rng = new global::System.Random();

        public static int abs(int a) => a < 0 ? -a : a;

        public static long abs(long a) => a < 0 ? -a : a;

        public static float abs(float a) => global::System.Math.Abs(a);

        public static double abs(double a) => global::System.Math.Abs(a);

        public static int max(int a, int b) => a >= b ? a : b;

        public static long max(long a, long b) => a >= b ? a : b;

        public static float max(float a, float b) => float.IsNaN(a) ? a : global::System.Math.Max(a, b);

        public static double max(double a, double b) => double.IsNaN(a) ? a : global::System.Math.Max(a, b);

        public static int min(int a, int b) => a <= b ? a : b;

        public static long min(long a, long b) => a <= b ? a : b;

        public static float min(float a, float b) => float.IsNaN(a) ? a : global::System.Math.Min(a, b);

        public static double min(double a, double b) => double.IsNaN(a) ? a : global::System.Math.Min(a, b);

        /// <summary>Java's round: floor(a + 0.5), saturating.</summary>
        public static long round(double a) => double.IsNaN(a) ? 0 : IKVM.Runtime.ByteCodeHelper.d2l(global::System.Math.Floor(a + 0.5d));

        public static int round(float a) => float.IsNaN(a) ? 0 : IKVM.Runtime.ByteCodeHelper.d2i(global::System.Math.Floor(a + 0.5d));

        public static double floor(double a) => global::System.Math.Floor(a);

        public static double ceil(double a) => global::System.Math.Ceiling(a);

        public static double rint(double a) => global::System.Math.Round(a, global::System.MidpointRounding.ToEven);

        public static double sqrt(double a) => global::System.Math.Sqrt(a);

        public static double cbrt(double a) => a < 0 ? -global::System.Math.Pow(-a, 1d / 3) : global::System.Math.Pow(a, 1d / 3);

        public static double pow(double a, double b) => global::System.Math.Pow(a, b);

        public static double exp(double a) => global::System.Math.Exp(a);

        public static double log(double a) => global::System.Math.Log(a);

        public static double log10(double a) => global::System.Math.Log10(a);

        public static double sin(double a) => global::System.Math.Sin(a);

        public static double cos(double a) => global::System.Math.Cos(a);

        public static double tan(double a) => global::System.Math.Tan(a);

        public static double asin(double a) => global::System.Math.Asin(a);

        public static double acos(double a) => global::System.Math.Acos(a);

        public static double atan(double a) => global::System.Math.Atan(a);

        public static double atan2(double y, double x) => global::System.Math.Atan2(y, x);

        public static double sinh(double a) => global::System.Math.Sinh(a);

        public static double cosh(double a) => global::System.Math.Cosh(a);

        public static double tanh(double a) => global::System.Math.Tanh(a);

        public static double hypot(double x, double y) => global::System.Math.Sqrt(x * x + y * y);

        public static double signum(double d) => d > 0 ? 1.0 : d < 0 ? -1.0 : d;

        public static double toRadians(double angdeg) => angdeg / 180.0 * PI;

        public static double toDegrees(double angrad) => angrad * 180.0 / PI;

        public static double random()
        {
            lock (rng)
            {
                return rng.NextDouble();
            }
        }

        public static int floorDiv(int x, int y)
        {
            int r = x / y;
            if ((x ^ y) < 0 && r * y != x)
            {
                r--;
            }
            return r;
        }

        public static int floorMod(int x, int y) => x - floorDiv(x, y) * y;

        public static long floorDiv(long x, long y)
        {
            long r = x / y;
            if ((x ^ y) < 0 && r * y != x)
            {
                r--;
            }
            return r;
        }

        public static long floorMod(long x, long y) => x - floorDiv(x, y) * y;
    }
}
