/*
 * Supplies fixed object identifier arcs for the RSA and elliptic-curve key algorithms, building a
 * fresh array on every call.
 */
using System;

namespace valmebex.mitavik
{
	internal class X509PublicKeyAlgorithm : java.lang.Object
	{
		public static long[] getRsaEncryption() {
			return new long[]{1L, 2L, 840L, 113549L, 1L, 1L, 1L};
		}

		public static long[] getEcPublicKey() {
			return new long[]{1L, 2L, 840L, 10045L, 2L, 1L};
		}
	}
}
