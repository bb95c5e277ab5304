/*
 * Gives DTLS code a fingerprint type of its own, passing algorithm and value unchanged to the
 * Fingerprint base.
 */
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik
{
    public class DtlsFingerprint : Fingerprint
    {
        [LineNumberTable(new byte[] { 159, 138, 98, 107 })]
        public DtlsFingerprint(string algorithm, string value): base(algorithm, value)
        {
        }
    }
}
