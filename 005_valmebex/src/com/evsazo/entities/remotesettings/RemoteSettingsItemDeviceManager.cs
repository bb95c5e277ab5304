/*
 * Holds a device policy as fifteen nullable boxed Integer, Long and Boolean values. Each value
 * sits behind a virtual getter and setter that store and return the reference as given, with no
 * range or consistency checks. The constructor sets nothing, so every value starts as null, which
 * tells an unset policy apart from zero or false. The class does not override
 * getCommandRequirements, so it keeps the behaviour inherited from RemoteSettingsItem.
 */
using com.evsazo.entities.remotesettings;
using java.io;
using java.lang;
using java.util;

#pragma warning disable 1591

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemDeviceManager : RemoteSettingsItem
	{
		public RemoteSettingsItemDeviceManager()
		{
		}

		/// <summary>
		/// Returns null when the value was never set, so a caller that unboxes it to an int must
		/// check for null first.
		/// </summary>
		public virtual Integer getMaximumFailedPasswordsForWipe()
		{
			return maximumFailedPasswordsForWipe;
		}

		/// <summary>
		/// Passing null puts the value back into the unset state.
		/// </summary>
		public virtual void setMaximumFailedPasswordsForWipe(Integer maximumFailedPasswordsForWipe)
		{
			this.maximumFailedPasswordsForWipe = maximumFailedPasswordsForWipe;
		}

		/// <summary>
		/// This value is a Long rather than an Integer, and no unit is applied here: the number
		/// comes back exactly as it was set.
		/// </summary>
		public virtual Long getMaximumTimeToLock()
		{
			return maximumTimeToLock;
		}

		public virtual void setMaximumTimeToLock(Long maximumTimeToLock)
		{
			this.maximumTimeToLock = maximumTimeToLock;
		}

		public virtual Long getPasswordExpirationTimeout()
		{
			return passwordExpirationTimeout;
		}

		public virtual void setPasswordExpirationTimeout(Long passwordExpirationTimeout)
		{
			this.passwordExpirationTimeout = passwordExpirationTimeout;
		}

		public virtual Integer getPasswordHistoryLength()
		{
			return passwordHistoryLength;
		}

		public virtual void setPasswordHistoryLength(Integer passwordHistoryLength)
		{
			this.passwordHistoryLength = passwordHistoryLength;
		}

		/// <summary>
		/// Nothing ties the minimum counts to one another, so a minimum length of 4 with a minimum
		/// of 6 letters is stored as it is.
		/// </summary>
		public virtual Integer getPasswordMinimumLength()
		{
			return passwordMinimumLength;
		}

		public virtual void setPasswordMinimumLength(Integer passwordMinimumLength)
		{
			this.passwordMinimumLength = passwordMinimumLength;
		}

		public virtual Integer getPasswordMinimumLetters()
		{
			return passwordMinimumLetters;
		}

		public virtual void setPasswordMinimumLetters(Integer passwordMinimumLetters)
		{
			this.passwordMinimumLetters = passwordMinimumLetters;
		}

		public virtual Integer getPasswordMinimumLowerCase()
		{
			return passwordMinimumLowerCase;
		}

		public virtual void setPasswordMinimumLowerCase(Integer passwordMinimumLowerCase)
		{
			this.passwordMinimumLowerCase = passwordMinimumLowerCase;
		}

		public virtual Integer getPasswordMinimumNonLetter()
		{
			return passwordMinimumNonLetter;
		}

		public virtual void setPasswordMinimumNonLetter(Integer passwordMinimumNonLetter)
		{
			this.passwordMinimumNonLetter = passwordMinimumNonLetter;
		}

		public virtual Integer getPasswordMinimumNumeric()
		{
			return passwordMinimumNumeric;
		}

		public virtual void setPasswordMinimumNumeric(Integer passwordMinimumNumeric)
		{
			this.passwordMinimumNumeric = passwordMinimumNumeric;
		}

		public virtual Integer getPasswordMinimumSymbols()
		{
			return passwordMinimumSymbols;
		}

		public virtual void setPasswordMinimumSymbols(Integer passwordMinimumSymbols)
		{
			this.passwordMinimumSymbols = passwordMinimumSymbols;
		}

		public virtual Integer getPasswordMinimumUpperCase()
		{
			return passwordMinimumUpperCase;
		}

		public virtual void setPasswordMinimumUpperCase(Integer passwordMinimumUpperCase)
		{
			this.passwordMinimumUpperCase = passwordMinimumUpperCase;
		}

		/// <summary>
		/// Any integer is accepted, negatives included, and the code that reads the value decides
		/// what it means.
		/// </summary>
		public virtual Integer getPasswordQuality()
		{
			return passwordQuality;
		}

		public virtual void setPasswordQuality(Integer passwordQuality)
		{
			this.passwordQuality = passwordQuality;
		}

		public virtual Integer getPermissionPolicy()
		{
			return permissionPolicy;
		}

		public virtual void setPermissionPolicy(Integer permissionPolicy)
		{
			this.permissionPolicy = permissionPolicy;
		}

		/// <summary>
		/// There are three states: null means not set, while true and false are explicit choices.
		/// </summary>
		public virtual Boolean getScreenCaptureDisabled()
		{
			return screenCaptureDisabled;
		}

		public virtual void setScreenCaptureDisabled(Boolean screenCaptureDisabled)
		{
			this.screenCaptureDisabled = screenCaptureDisabled;
		}

		public virtual Boolean getStorageEncryption()
		{
			return storageEncryption;
		}

		public virtual void setStorageEncryption(Boolean storageEncryption)
		{
			this.storageEncryption = storageEncryption;
		}

		/// <summary>
		/// The backing fields are internal, so code in the same assembly can write them directly
		/// and skip any override of the virtual setters.
		/// </summary>
		internal Integer maximumFailedPasswordsForWipe;
		
		internal Long maximumTimeToLock;
		
		internal Long passwordExpirationTimeout;
		
		internal Integer passwordHistoryLength;
		
		internal Integer passwordMinimumLength;
		
		internal Integer passwordMinimumLetters;
		
		internal Integer passwordMinimumLowerCase;
		
		internal Integer passwordMinimumNonLetter;
		
		internal Integer passwordMinimumNumeric;
		
		internal Integer passwordMinimumSymbols;
		
		internal Integer passwordMinimumUpperCase;
		
		internal Integer passwordQuality;
		
		internal Integer permissionPolicy;
		
		internal Boolean screenCaptureDisabled;
		
		internal Boolean storageEncryption;
	}
}
