/*
 * Gives object arrays and every primitive array type a getLength call that returns the array's
 * Length. Callers can then ask any array for its size through one method name.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace valmebex
{
	public class ArrayExtensions : Object
	{
		[LineNumberTable(3)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ArrayExtensions()
		{
		}

		/// <summary>
		/// A null array throws NullReferenceException here, as it does in every overload below.
		/// </summary>
		[LineNumberTable(5)]
		public static int getLength(object[] array)
		{
			return array.Length;
		}

		[LineNumberTable(8)]
		public static int getLength(byte[] array)
		{
			return array.Length;
		}

		[LineNumberTable(11)]
		public static int getLength(bool[] array)
		{
			return array.Length;
		}

		[LineNumberTable(14)]
		public static int getLength(char[] array)
		{
			return array.Length;
		}

		[LineNumberTable(17)]
		public static int getLength(short[] array)
		{
			return array.Length;
		}

		[LineNumberTable(20)]
		public static int getLength(int[] array)
		{
			return array.Length;
		}

		[LineNumberTable(23)]
		public static int getLength(long[] array)
		{
			return array.Length;
		}

		[LineNumberTable(26)]
		public static int getLength(float[] array)
		{
			return array.Length;
		}

		[LineNumberTable(29)]
		public static int getLength(double[] array)
		{
			return array.Length;
		}
	}
}
