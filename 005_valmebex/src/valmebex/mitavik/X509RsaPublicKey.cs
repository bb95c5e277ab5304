/*
 * Holds an RSA public key as two byte arrays and converts it to and from a two-element ASN.1
 * sequence of integers, with the modulus first and the exponent second. Each modulus set through
 * setModulus is stored by lengthen with an odd length. getModulus hands back the trim form of that
 * stored array, while toAsn1 writes the stored form itself. The exponent is stored, returned and
 * encoded unchanged.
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

	internal class X509RsaPublicKey : java.lang.Object
    {
		private byte[] __exponent;
		/// <summary>
		/// Holds the lengthened form: odd in length, with one zero byte prepended when the input
		/// was even in length.
		/// </summary>
		private byte[] __modulus;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)159, (byte)140, (byte)66, (byte)114, (byte)100, (byte)131, (byte)111, (byte)131, (byte)103, (byte)126, (byte)126 })]
        public static valmebex.mitavik.X509RsaPublicKey fromAsn1(valmebex.mitavik.Asn1Any any)
        {
            // Any input that is not a sequence yields null rather than an exception.
            valmebex.mitavik.Asn1Sequence sequence = (valmebex.mitavik.Asn1Sequence)valmebex.mitavik.Global.tryCast(any, ikvm.@internal.ClassLiteral<valmebex.mitavik.Asn1Sequence>.Value);
            if (sequence == null)
            {
                return null;
            }
            // Exactly two elements are required, so a sequence of one or three elements also
            // yields null.
            if (valmebex.mitavik.ArrayExtensions.getLength((object[])sequence.getValues()) != 2)
            {
                return null;
            }
            valmebex.mitavik.X509RsaPublicKey key = new valmebex.mitavik.X509RsaPublicKey();
            // Elements are cast directly, so an element that is not an Asn1Integer throws
            // InvalidCastException instead of returning null.
            key.setModulus(((valmebex.mitavik.Asn1Integer)sequence.getValues()[0]).getValue());
            key.setExponent(((valmebex.mitavik.Asn1Integer)sequence.getValues()[1]).getValue());
            return key;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)26)]
        public virtual byte[] getModulus()
        {
            // Returns the trimmed view: a stored 257-byte modulus that starts with zero comes back
            // as 256 bytes, so a caller who set an even-length modulus gets the same length back.
            return valmebex.mitavik.X509RsaPublicKey.trim(__modulus);
        }

        [IKVM.Attributes.LineNumberTableAttribute((ushort)22)]
        public virtual byte[] getExponent()
        {
            return __exponent;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 128, 162, 105, 104, 104 })]
        public X509RsaPublicKey()
            : base()
        {
            __modulus = null;
            __exponent = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 131, 66, 109 })]
        public virtual void setModulus(byte[] value)
        {
            __modulus = valmebex.mitavik.X509RsaPublicKey.lengthen(value);
        }

        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 132, 66, 104 })]
        public virtual void setExponent(byte[] value)
        {
            __exponent = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute((ushort)48)]
        public virtual valmebex.mitavik.Asn1Sequence toAsn1()
        {
            valmebex.mitavik.Asn1Sequence.ensureInitialized();
            valmebex.mitavik.Asn1Any[] values = new valmebex.mitavik.Asn1Any[2];
            valmebex.mitavik.Asn1Integer.ensureInitialized();
            // Writes the stored, lengthened modulus rather than the trimmed one from getModulus,
            // so a 256-byte input is encoded from 257 bytes with a leading zero.
            values[0] = new valmebex.mitavik.Asn1Integer(__modulus);
            valmebex.mitavik.Asn1Integer.ensureInitialized();
            values[1] = new valmebex.mitavik.Asn1Integer(__exponent);
            return new valmebex.mitavik.Asn1Sequence(values);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 126, 98, 105, 104, 104, 104, 106 })]
        public X509RsaPublicKey(byte[] modulus, byte[] exponent)
        {
            __modulus = null;
            __exponent = null;
            // Goes through the setters so that the modulus is lengthened exactly as it would be
            // through setModulus.
            this.setModulus(modulus);
            this.setExponent(exponent);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 129, 66, 122, 138 })]
        private static byte[] trim(byte[] block)
        {
            // Only a leading zero on an odd-length array is removed: 257 bytes starting with 0
            // drop to 256, while 257 bytes starting with a nonzero byte, or any even-length array,
            // come back unchanged. An empty array is even in length, so block[0] is never read for
            // it.
            if (valmebex.mitavik.ArrayExtensions.getLength(block) % 2 == 1 && block[0] == 0)
            {
                block = valmebex.mitavik.BitAssistant.subArray(block, 1);
            }
            return block;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 135, 130, 116, 111, 101, 112, 132 })]
        private static byte[] lengthen(byte[] block)
        {
            // Pads an even-length array to odd length by prepending one zero: 256 bytes become
            // 257, with byte 0 set to zero and bytes 1 to 256 holding the input. An empty array
            // becomes a single zero byte, and odd-length input is returned as the same array.
            int length = valmebex.mitavik.ArrayExtensions.getLength(block);
            if (length % 2 == 0)
            {
                byte[] lengthened = new byte[length + 1];
                lengthened[0] = 0;
                valmebex.mitavik.BitAssistant.copy(block, 0, lengthened, 1, length);
                block = lengthened;
            }
            return block;
        }
    }
}
