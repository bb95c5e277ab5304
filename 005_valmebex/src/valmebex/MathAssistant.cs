/*
 * Static wrappers that forward each call unchanged to java.lang.Math, so results for NaN,
 * infinity, signed zero and overflow follow Java's rules. The class keeps no state, and its
 * constructor does nothing.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace valmebex
{
	public class MathAssistant : java.lang.Object
	{
		[LineNumberTable(68), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(II)I</signature>
		public static int min(int val1, int val2)
		{
			// Returns the smaller argument, e.g. min(-3, 2) gives -3.
			return java.lang.Math.min(val1, val2);
		}

		[LineNumberTable(3), MethodImpl(MethodImplOptions.NoInlining)]
		public MathAssistant()
		{
		}

		///<signature>()D</signature>
		[LineNumberTable(5)]
		public static double getPi()
		{
			// The double closest to pi, about 3.14159.
			return java.lang.Math.PI;
		}

		[LineNumberTable(8)]
		///<signature>()D</signature>
		public static double getE()
		{
			// The double closest to e, about 2.71828.
			return java.lang.Math.E;
		}

		[LineNumberTable(11), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(I)I</signature>
		public static int abs(int value)
		{
			// abs(int.MinValue) returns int.MinValue, since +2147483648 does not fit in an int.
			return java.lang.Math.abs(value);
		}

		[LineNumberTable(14), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(J)J</signature>
		public static long abs(long value)
		{
			// As with int, abs(long.MinValue) stays negative.
			return java.lang.Math.abs(value);
		}

		[LineNumberTable(17), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(F)F</signature>
		public static float abs(float value)
		{
			// Clears the sign, so -0.0f becomes 0.0f; NaN stays NaN.
			return java.lang.Math.abs(value);
		}

		[LineNumberTable(20), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double abs(double value)
		{
			return java.lang.Math.abs(value);
		}

		[LineNumberTable(23), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double acos(double d)
		{
			// Inputs outside -1 to 1, or NaN, give NaN; results are radians from 0 to pi.
			return java.lang.Math.acos(d);
		}

		[LineNumberTable(26), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double asin(double d)
		{
			// Inputs outside -1 to 1 give NaN; results lie between -pi/2 and pi/2.
			return java.lang.Math.asin(d);
		}

		[LineNumberTable(29), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double atan(double d)
		{
			return java.lang.Math.atan(d);
		}

		[LineNumberTable(32), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(DD)D</signature>
		public static double atan2(double y, double x)
		{
			// Takes y before x and uses both signs to pick the quadrant, e.g. atan2(1, -1) is
			// 3pi/4, about 2.356.
			return java.lang.Math.atan2(y, x);
		}

		[LineNumberTable(35), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double ceil(double a)
		{
			// Rounds toward positive infinity and keeps the sign, so ceil(-0.5) is -0.0.
			return java.lang.Math.ceil(a);
		}

		[LineNumberTable(38), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double cos(double val)
		{
			// The angle is in radians.
			return java.lang.Math.cos(val);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(41)]
		///<signature>(D)D</signature>
		public static double cosh(double value)
		{
			// Overflows to infinity for large magnitudes, e.g. cosh(800).
			return java.lang.Math.cosh(value);
		}

		[LineNumberTable(44), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double exp(double d)
		{
			// Overflows to positive infinity for large inputs, e.g. exp(710).
			return java.lang.Math.exp(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(47)]
		///<signature>(D)D</signature>
		public static double floor(double d)
		{
			// Rounds toward negative infinity, so floor(-1.5) is -2.0.
			return java.lang.Math.floor(d);
		}

		[LineNumberTable(50), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double log(double d)
		{
			// Natural logarithm: 0 gives negative infinity and negative inputs give NaN.
			return java.lang.Math.log(d);
		}

		[LineNumberTable(53), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double log10(double d)
		{
			// log10(1000) is 3.0; zero and negative inputs behave as in log.
			return java.lang.Math.log10(d);
		}

		[LineNumberTable(56), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(II)I</signature>
		public static int max(int val1, int val2)
		{
			return java.lang.Math.max(val1, val2);
		}

		[LineNumberTable(59), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(JJ)J</signature>
		public static long max(long val1, long val2)
		{
			return java.lang.Math.max(val1, val2);
		}

		[LineNumberTable(62), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(FF)F</signature>
		public static float max(float val1, float val2)
		{
			// NaN in either argument gives NaN, and 0.0f counts as larger than -0.0f.
			return java.lang.Math.max(val1, val2);
		}

		[LineNumberTable(65), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(DD)D</signature>
		public static double max(double val1, double val2)
		{
			// NaN in either argument gives NaN, and 0.0 counts as larger than -0.0.
			return java.lang.Math.max(val1, val2);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(71)]
		///<signature>(JJ)J</signature>
		public static long min(long val1, long val2)
		{
			return java.lang.Math.min(val1, val2);
		}

		[LineNumberTable(74), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(FF)F</signature>
		public static float min(float val1, float val2)
		{
			return java.lang.Math.min(val1, val2);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(77)]
		///<signature>(DD)D</signature>
		public static double min(double val1, double val2)
		{
			// NaN in either argument gives NaN, and -0.0 counts as smaller than 0.0.
			return java.lang.Math.min(val1, val2);
		}

		[LineNumberTable(80), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(DD)D</signature>
		public static double pow(double x, double y)
		{
			// A zero exponent gives 1.0 for any base, even NaN; pow(-8, 1.0/3) is NaN because the
			// base is negative and the exponent is not an integer.
			return java.lang.Math.pow(x, y);
		}

		[LineNumberTable(83), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double sin(double a)
		{
			return java.lang.Math.sin(a);
		}

		[LineNumberTable(86), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double sinh(double value)
		{
			return java.lang.Math.sinh(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(89)]
		///<signature>(D)D</signature>
		public static double sqrt(double d)
		{
			// Negative inputs give NaN, though sqrt(-0.0) is -0.0.
			return java.lang.Math.sqrt(d);
		}

		[LineNumberTable(92), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double tan(double val)
		{
			// The angle is in radians; near pi/2 the result is large but finite, since pi/2 has no
			// exact double.
			return java.lang.Math.tan(val);
		}

		[LineNumberTable(95), MethodImpl(MethodImplOptions.NoInlining)]
		///<signature>(D)D</signature>
		public static double tanh(double val)
		{
			// Results lie between -1 and 1, and large inputs give exactly 1.0 or -1.0.
			return java.lang.Math.tanh(val);
		}
	}
}
