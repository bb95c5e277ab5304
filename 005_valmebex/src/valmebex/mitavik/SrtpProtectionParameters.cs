/*
 * Holds one SRTP protection profile with its key and salt buffers, keeping the numeric profile
 * code and the profile name in step. Each constructor takes one form and derives the other through
 * SrtpProtectionProfile. The setters are private, so all four fields are fixed once construction
 * ends, and the buffers are kept as the references passed in.
 */
using System;
namespace valmebex.mitavik
{
	internal class SrtpProtectionParameters : java.lang.Object
	{
		private DataBuffer _key;

		private int _protectionProfileCode;

		private string _protectionProfileString;

		private DataBuffer _salt;

		
		/// <summary>
		/// Derives the name from the code, so code 1 gives "SRTP_AES128_CM_HMAC_SHA1_80" and an
		/// unknown code leaves the name null.
		/// </summary>
		public SrtpProtectionParameters(int protectionProfileCode, DataBuffer key, DataBuffer salt)
		{
			setProtectionProfileCode(protectionProfileCode);
			setProtectionProfileString(SrtpProtectionProfile.protectionProfileStringFromCode(protectionProfileCode));
			setKey(key);
			setSalt(salt);
		}

		
		/// <summary>
		/// Derives the code from the name, so an unrecognized name leaves the code at 0.
		/// </summary>
		public SrtpProtectionParameters(string protectionProfileString, DataBuffer key, DataBuffer salt)
		{
			setProtectionProfileString(protectionProfileString);
			setProtectionProfileCode(SrtpProtectionProfile.protectionProfileCodeFromString(protectionProfileString));
			setKey(key);
			setSalt(salt);
		}

		
		public virtual string getProtectionProfileString()
		{
			return _protectionProfileString;
		}

		
		public virtual int getProtectionProfileCode()
		{
			return _protectionProfileCode;
		}

		
		public virtual DataBuffer getKey()
		{
			return _key;
		}

		
		public virtual DataBuffer getSalt()
		{
			return _salt;
		}

		
		private void setProtectionProfileString(string value)
		{
			_protectionProfileString = value;
		}

		
		private void setProtectionProfileCode(int value)
		{
			_protectionProfileCode = value;
		}

		
		private void setKey(DataBuffer value)
		{
			_key = value;
		}

		
		private void setSalt(DataBuffer value)
		{
			_salt = value;
		}
	}
}
