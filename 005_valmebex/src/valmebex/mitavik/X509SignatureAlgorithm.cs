/*
 * Supplies signature-algorithm identifiers as arrays of long components, one static method for
 * each algorithm named by the method. Each call builds and returns a new array, so a caller can
 * change its copy without affecting what later callers receive. The arrays differ in length: the
 * DSA and ECDSA arrays with SHA-1 have six components, the DSA arrays with SHA-224 and SHA-256
 * have nine, and the rest have seven. No state is kept, and the constructor does nothing.
 */
namespace valmebex.mitavik
{
    using System;
	using java.io;
	using java.lang;
	using System = global::System;
	using java.net;
	using java.security;
	using java.security.cert;
	using java.util;
	using ikvm.runtime;

	internal class X509SignatureAlgorithm : java.lang.Object
    {
		[IKVM.Attributes.LineNumberTableAttribute((ushort)5)]
		public static long[] getDsaWithSha1()
		{
			// The array is built fresh on every call, so editing a returned array never changes
			// what the next caller gets.
			return new long[6] { 1L, 2L, 840L, 10040L, 4L, 3L };
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)9)]
		public static long[] getDsaWithSha224()
		{
			// The DSA arrays for SHA-224 and SHA-256 share their first eight components and differ
			// only in the ninth, 1 versus 2.
			return new long[9]
			{
				2L,
				16L,
				840L,
				1L,
				101L,
				3L,
				4L,
				3L,
				1L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)13)]
		public static long[] getDsaWithSha256()
		{
			return new long[9]
			{
				2L,
				16L,
				840L,
				1L,
				101L,
				3L,
				4L,
				3L,
				2L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)21)]
		public static long[] getEcdsaWithSha224()
		{
			// The four ECDSA arrays from SHA-224 to SHA-512 share their first six components and
			// differ only in the seventh, which runs from 1 to 4.
			return new long[7] { 1L, 2L, 840L, 10045L, 4L, 3L, 1L };
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)25)]
		public static long[] getEcdsaWithSha256()
		{
			return new long[7] { 1L, 2L, 840L, 10045L, 4L, 3L, 2L };
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)29)]
		public static long[] getEcdsaWithSha384()
		{
			return new long[7] { 1L, 2L, 840L, 10045L, 4L, 3L, 3L };
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)33)]
		public static long[] getEcdsaWithSha512()
		{
			return new long[7] { 1L, 2L, 840L, 10045L, 4L, 3L, 4L };
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)37)]
		public static long[] getMd2WithRsaEncryption()
		{
			// The six RSA arrays share the prefix 1, 2, 840, 113549, 1, 1 and differ only in the
			// seventh component: 2, 4, 5, 11, 12 or 13.
			return new long[7]
			{
				1L,
				2L,
				840L,
				113549L,
				1L,
				1L,
				2L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)41)]
		public static long[] getMd5WithRsaEncryption()
		{
			return new long[7]
			{
				1L,
				2L,
				840L,
				113549L,
				1L,
				1L,
				4L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)45)]
		public static long[] getSha1WithRsaEncryption()
		{
			return new long[7]
			{
				1L,
				2L,
				840L,
				113549L,
				1L,
				1L,
				5L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)49)]
		public static long[] getSha256WithRsaEncryption()
		{
			return new long[7]
			{
				1L,
				2L,
				840L,
				113549L,
				1L,
				1L,
				11L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)53)]
		public static long[] getSha384WithRsaEncryption()
		{
			return new long[7]
			{
				1L,
				2L,
				840L,
				113549L,
				1L,
				1L,
				12L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)57)]
		public static long[] getSha512WithRsaEncryption()
		{
			return new long[7]
			{
				1L,
				2L,
				840L,
				113549L,
				1L,
				1L,
				13L
			};
		}

		[IKVM.Attributes.LineNumberTableAttribute((ushort)17)]
		public static long[] getEcdsaWithSha1()
		{
			// Has six components, one fewer than the other ECDSA arrays, and its sixth component
			// is 1 where theirs is 3.
			return new long[6] { 1L, 2L, 840L, 10045L, 4L, 1L };
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 127, 98, 105 })]
        public X509SignatureAlgorithm()
            : base()
        {
        }
	}
}
