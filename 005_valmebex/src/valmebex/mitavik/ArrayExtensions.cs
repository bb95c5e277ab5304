/*
 * Returns array lengths through one static getLength overload per element type, giving callers a
 * single method name for every kind of array.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@runtime;
namespace valmebex.mitavik
{
    public class ArrayExtensions : global::java.lang.Object
    {
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 8 })]
        public static int getLength(byte[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 5 })]
        public static int getLength(object[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 11 })]
        public static int getLength(bool[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 14 })]
        public static int getLength(char[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 17 })]
        public static int getLength(short[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 20 })]
        public static int getLength(int[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 23 })]
        public static int getLength(long[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 26 })]
        public static int getLength(float[] array)
        {
            return array.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 29 })]
        public static int getLength(double[] array)
        {
            return array.Length;
        }

        [LineNumberTable(new byte[] { 159, 3 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayExtensions()
        {
        }
    }
}
