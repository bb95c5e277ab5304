/*
 * Provides Base64 and SHA-1 helpers. base64Encode and base64Decode pass null through, and decoding
 * first checks the string against base64Regex, so malformed input yields null instead of reaching
 * Convert.fromBase64String. The try variants report success as a boxed Boolean and write the
 * result into a Holder, setting it to null when a mapped exception is caught. sha1Hash returns the
 * digest of the string's UTF-8 bytes, or null after a mapped exception.
 */
namespace valmebex
{
	using java.lang;
	using java.security;
	using java.util.regex;
	using IKVM.Attributes;
	using IKVM.Runtime;

	public class Crypto : Object
	{
		private static Pattern base64Regex;

		[LineNumberTable(new byte[] {159, 133, 98, 132, 131})]
		public static string base64Encode(byte[] b)
		{
			if (b == null)
			{
				return null;
			}
			return Convert.toBase64String(b);
		}

		[LineNumberTable(new byte[]
		{
			159,
			129,
			98,
			132,
			131,
			159,
			4,
			131
		})]
		public static byte[] base64Decode(string s)
		{
			if (s == null)
			{
				return null;
			}
			// The pattern demands whole groups of four chars with at most one final group padded
			// by '=' or '==', which keeps the decoder's reads of s[i+1] to s[i+3] within the
			// string.
			if (!base64Regex.matcher(CharSequence.Cast(s)).matches())
			{
				return null;
			}
			return Convert.fromBase64String(s);
		}

		[LineNumberTable(8)]
		public Crypto()
		{
		}

		[LineNumberTable(new byte[] {159, 138, 162, 108, 103, 114, 159, 3, 130})]
		public static byte[] sha1Hash(string s)
		{
			try
			{
				MessageDigest instance = MessageDigest.getInstance("SHA-1");
				instance.reset();
				instance.update(Encoding.getUTF8().getBytes(s));
				return instance.digest();
			}
			catch (global::System.Exception ex)
			{
				Exception mapped = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
			}
			// Reached only after a mapped exception is caught, so callers get null instead of an
			// exception.
			return null;
		}

		[LineNumberTable(new byte[]
		{
			159,
			124,
			130,
			104,
			132,
			138,
			104,
			159,
			5,
			130,
			104
		})]
		[Signature("([BLfm/Holder<Ljava/lang/String;>;)Ljava/lang/Boolean;")]
		public static java.lang.Boolean tryBase64Encode(byte[] b, Holder encoded)
		{
			try
			{
				string text = Crypto.base64Encode(b);
				// A null input gives false and leaves the holder unchanged.
				if (text == null)
				{
					return java.lang.Boolean.valueOf(false);
				}
				encoded.setValue(text);
				return java.lang.Boolean.valueOf(true);
			}
			catch (global::System.Exception ex)
			{
				Exception mapped = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				encoded.setValue(null);
				return java.lang.Boolean.valueOf(false);
			}
		}

		[LineNumberTable(new byte[]
		{
			159,
			118,
			162,
			104,
			132,
			138,
			104,
			159,
			5,
			130,
			104
		})]
		[Signature("(Ljava/lang/String;Lfm/Holder<[B>;)Ljava/lang/Boolean;")]
		public static java.lang.Boolean tryBase64Decode(string s, Holder decoded)
		{
			try
			{
				byte[] array = Crypto.base64Decode(s);
				// Null or non-matching input gives false and leaves the holder unchanged.
				if (array == null)
				{
					return java.lang.Boolean.valueOf(false);
				}
				decoded.setValue(array);
				return java.lang.Boolean.valueOf(true);
			}
			catch (global::System.Exception ex)
			{
				Exception mapped = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				decoded.setValue(null);
				return java.lang.Boolean.valueOf(false);
			}
		}

		[LineNumberTable(44)]
		static Crypto()
		{
			// Anchored at both ends; an empty string also matches and decodes to an empty array.
			base64Regex = Pattern.compile("^(?:[A-Za-z0-9+/]{4})*(?:[A-Za-z0-9+/]{2}==|[A-Za-z0-9+/]{3}=)?$");
		}
	}
}
