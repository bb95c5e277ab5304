/*
 * Converts an SRTP protection profile among three forms: an EncryptionMode value, a small integer
 * code and the profile name string. Each of the four supported profiles has a getter for its code
 * and one for its name. The three converters compare against and return those getters rather than
 * literals, so editing a getter changes every conversion together. Unknown input gives code 0 or a
 * null name, and no profile uses 0.
 */
using System;
namespace valmebex.mitavik
{
	internal class SrtpProtectionProfile : java.lang.Object
	{
		
		public SrtpProtectionProfile()
		{
		}

		
		/// <summary>
		/// Strong modes map to the _80 profiles and Weak modes to the _32 profiles; for example
		/// NullWeak returns 6.
		/// </summary>
		public static int encryptionModeToProtectionProfileCode(EncryptionMode encryptionMode)
		{
			if (Global.equals(encryptionMode, EncryptionMode.Aes128Strong))
			{
				return getAes128CmHmacSha180ProtectionProfileCode();
			}
			if (Global.equals(encryptionMode, EncryptionMode.Aes128Weak))
			{
				return getAes128CmHmacSha132ProtectionProfileCode();
			}
			if (Global.equals(encryptionMode, EncryptionMode.NullStrong))
			{
				return getNullHmacSha180ProtectionProfileCode();
			}
			if (Global.equals(encryptionMode, EncryptionMode.NullWeak))
			{
				return getNullHmacSha132ProtectionProfileCode();
			}
			// Any mode not listed above falls through to 0.
			return 0;
		}

		
		public static int getAes128CmHmacSha132ProtectionProfileCode()
		{
			return 2;
		}

		
		public static string getAes128CmHmacSha132ProtectionProfileString()
		{
			return "SRTP_AES128_CM_HMAC_SHA1_32";
		}

		
		public static int getAes128CmHmacSha180ProtectionProfileCode()
		{
			return 1;
		}

		
		public static string getAes128CmHmacSha180ProtectionProfileString()
		{
			return "SRTP_AES128_CM_HMAC_SHA1_80";
		}

		
		public static int getNullHmacSha132ProtectionProfileCode()
		{
			return 6;
		}

		
		public static string getNullHmacSha132ProtectionProfileString()
		{
			return "SRTP_NULL_HMAC_SHA1_32";
		}

		
		public static int getNullHmacSha180ProtectionProfileCode()
		{
			return 5;
		}

		
		public static string getNullHmacSha180ProtectionProfileString()
		{
			return "SRTP_NULL_HMAC_SHA1_80";
		}

		
		/// <summary>
		/// Each name is tested in turn with Global.equals; for example "SRTP_NULL_HMAC_SHA1_80"
		/// returns 5.
		/// </summary>
		public static int protectionProfileCodeFromString(string profileString)
		{
			if (Global.equals(profileString, getAes128CmHmacSha180ProtectionProfileString()))
			{
				return getAes128CmHmacSha180ProtectionProfileCode();
			}
			if (Global.equals(profileString, getAes128CmHmacSha132ProtectionProfileString()))
			{
				return getAes128CmHmacSha132ProtectionProfileCode();
			}
			if (Global.equals(profileString, getNullHmacSha180ProtectionProfileString()))
			{
				return getNullHmacSha180ProtectionProfileCode();
			}
			if (Global.equals(profileString, getNullHmacSha132ProtectionProfileString()))
			{
				return getNullHmacSha132ProtectionProfileCode();
			}
			return 0;
		}

		
		/// <summary>
		/// Reverse of the name lookup; for example 2 returns "SRTP_AES128_CM_HMAC_SHA1_32".
		/// </summary>
		public static string protectionProfileStringFromCode(int profileCode)
		{
			if (profileCode == getAes128CmHmacSha180ProtectionProfileCode())
			{
				return getAes128CmHmacSha180ProtectionProfileString();
			}
			if (profileCode == getAes128CmHmacSha132ProtectionProfileCode())
			{
				return getAes128CmHmacSha132ProtectionProfileString();
			}
			if (profileCode == getNullHmacSha180ProtectionProfileCode())
			{
				return getNullHmacSha180ProtectionProfileString();
			}
			if (profileCode == getNullHmacSha132ProtectionProfileCode())
			{
				return getNullHmacSha132ProtectionProfileString();
			}
			// Any other code, including 0, gives null, which SrtpProtectionParameters stores as
			// its name.
			return null;
		}
	}
}
