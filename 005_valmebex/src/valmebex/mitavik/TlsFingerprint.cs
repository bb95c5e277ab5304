/*
 * Defines a fingerprint subtype that passes its algorithm and value unchanged to Fingerprint and
 * adds no members of its own.
 */
using System.Runtime.CompilerServices;
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik
{
	public class TlsFingerprint : Fingerprint
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 138, 98, 107 })]
		public TlsFingerprint(string algorithm, string value)
			: base(algorithm, value)
		{
		}
	}
}
