/*
 * Provides a static helper that turns a java.lang.Byte into its string form by calling
 * Byte.toString.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.io;
using java.util;

namespace valmebex
{
    public class ByteExtensions : java.lang.Object
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(3)]
        public ByteExtensions()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(5)]
        public static string toString(java.lang.Byte b)
        {
            return b.toString();
        }
    }
}
