/*
 * Holds the nine integer fields of an RSA private key and converts them to and from a nine-element
 * ASN.1 integer sequence. The fixed order is version, modulus, public exponent, private exponent,
 * two primes, two exponents and coefficient. Every field except the public exponent goes through
 * lengthen when set and trim when read. Storage therefore keeps odd-length arrays with a leading
 * zero byte, while callers see the unpadded bytes. fromAsn1 routes parsed values through the
 * setters, so parsed and constructed keys are padded the same way.
 */
using System;

namespace valmebex.mitavik
{
	internal class X509RsaPrivateKey : java.lang.Object
	{
		private byte[] __coefficient;

		private byte[] __exponent1;

		private byte[] __exponent2;

		private byte[] __modulus;

		private byte[] __prime1;

		private byte[] __prime2;

		private byte[] __privateExponent;

		private byte[] __publicExponent;

		private int _version;

		/// <summary>
		/// Leaves every key field null and sets the version to 0. The full constructor chains here
		/// before running its setters.
		/// </summary>
		public X509RsaPrivateKey() {
			this.__modulus = null;
			this.__publicExponent = null;
			this.__privateExponent = null;
			this.__prime1 = null;
			this.__prime2 = null;
			this.__exponent1 = null;
			this.__exponent2 = null;
			this.__coefficient = null;
			setVersion(0);
		}

		public virtual void setModulus(byte[] value) {
			__modulus = lengthen(value);
		}

		public virtual void setPublicExponent(byte[] value) {
			// Unlike the other setters, this one stores the public exponent as given, with no
			// padding, and its getter returns it unchanged.
			__publicExponent = value;
		}

		public virtual void setPrivateExponent(byte[] value) {
			__privateExponent = lengthen(value);
		}

		public virtual void setPrime1(byte[] value) {
			__prime1 = lengthen(value);
		}

		public virtual void setPrime2(byte[] value) {
			__prime2 = lengthen(value);
		}

		public virtual void setExponent1(byte[] value) {
			__exponent1 = lengthen(value);
		}

		public virtual void setExponent2(byte[] value) {
			__exponent2 = lengthen(value);
		}

		public virtual void setCoefficient(byte[] value) {
			__coefficient = lengthen(value);
		}

		public virtual Asn1Sequence toAsn1() {
			// Fields are encoded as stored, so the padded odd-length arrays reach Asn1Integer
			// while the public exponent goes in unpadded.
			return new Asn1Sequence(new Asn1Any[]{new Asn1Integer((long) this.getVersion()), new Asn1Integer(this.__modulus), new Asn1Integer(this.__publicExponent), new Asn1Integer(this.__privateExponent), new Asn1Integer(this.__prime1), new Asn1Integer(this.__prime2), new Asn1Integer(this.__exponent1), new Asn1Integer(this.__exponent2), new Asn1Integer(this.__coefficient)});
		}

		public static X509RsaPrivateKey fromAsn1(Asn1Any any) {
			Asn1Sequence sequence = (Asn1Sequence) Global.tryCast(any, ikvm.@internal.ClassLiteral<Asn1Sequence>.Value);
			if (sequence == null) {
				return null;
			}

			// Any count other than nine yields null. A non-integer element makes its cast throw.
			if (sequence.getValues().Length != 9) {
				return null;
			}

			X509RsaPrivateKey privateKeyInfo = new X509RsaPrivateKey();

			// The long version is cast to int, so a value outside int range wraps.
			privateKeyInfo.setVersion((int) ((Asn1Integer) sequence.getValues()[0]).getLongValue());
			privateKeyInfo.setModulus(((Asn1Integer) sequence.getValues()[1]).getValue());
			privateKeyInfo.setPublicExponent(((Asn1Integer) sequence.getValues()[2]).getValue());
			privateKeyInfo.setPrivateExponent(((Asn1Integer) sequence.getValues()[3]).getValue());
			privateKeyInfo.setPrime1(((Asn1Integer) sequence.getValues()[4]).getValue());
			privateKeyInfo.setPrime2(((Asn1Integer) sequence.getValues()[5]).getValue());
			privateKeyInfo.setExponent1(((Asn1Integer) sequence.getValues()[6]).getValue());
			privateKeyInfo.setExponent2(((Asn1Integer) sequence.getValues()[7]).getValue());
			privateKeyInfo.setCoefficient(((Asn1Integer) sequence.getValues()[8]).getValue());
			return privateKeyInfo;
		}

		public virtual byte[] getModulus() {
			return trim(__modulus);
		}

		public virtual byte[] getPublicExponent() {
			return __publicExponent;
		}

		public virtual byte[] getPrivateExponent() {
			return trim(__privateExponent);
		}

		public virtual byte[] getPrime1() {
			return trim(__prime1);
		}

		public virtual byte[] getPrime2() {
			return trim(__prime2);
		}

		public virtual byte[] getExponent1() {
			return trim(__exponent1);
		}

		public virtual byte[] getExponent2() {
			return trim(__exponent2);
		}

		public virtual byte[] getCoefficient() {
			return trim(__coefficient);
		}

		public virtual void setVersion(int value) {
			_version = value;
		}

		/// <summary>
		/// Strips one leading zero byte only when the length is odd and the first byte is zero, and
		/// never changes an even-length array. For example, a stored 129-byte modulus that starts
		/// with 0 comes back as 128 bytes. A 129-byte array that starts with 0x01 is returned as
		/// is.
		/// </summary>
		private static byte[] trim(byte[] block) {
			if (block == null) {
				return null;
			}

			int length = block.Length;
			int remainder = length % 2;

			if (remainder == 1 && block[0] == 0) {
				block = BitAssistant.subArray(block, 1);
			}

			return block;
		}

		/// <summary>
		/// Prepends a zero byte to any even-length array, giving it odd length, and returns an
		/// odd-length array as the same reference. For example, a 128-byte prime becomes 129 bytes:
		/// 0x00 followed by the original. Paired with trim, a 3-byte value 00 AB CD is stored
		/// unchanged but reads back as AB CD.
		/// </summary>
		private static byte[] lengthen(byte[] block) {
			if (block == null) {
				return null;
			}

			if (block.Length % 2 == 0) {
				byte[] newBlock = new byte[block.Length + 1];

				newBlock[0] = (byte) 0;
				BitAssistant.copy(block, 0, newBlock, 1, block.Length);
				block = newBlock;
			}

			return block;
		}

		public virtual int getVersion() {
			return _version;
		}

		/// <summary>
		/// Each value goes through its setter, so the padding rules apply here just as they do for
		/// parsed keys.
		/// </summary>
		public X509RsaPrivateKey(byte[] modulus, byte[] publicExponent, byte[] privateExponent, byte[] prime1, byte[] prime2, byte[] exponent1, byte[] exponent2, byte[] coefficient) : this() {
			setModulus(modulus);
			setPublicExponent(publicExponent);
			setPrivateExponent(privateExponent);
			setPrime1(prime1);
			setPrime2(prime2);
			setExponent1(exponent1);
			setExponent2(exponent2);
			setCoefficient(coefficient);
		}
	}
}
