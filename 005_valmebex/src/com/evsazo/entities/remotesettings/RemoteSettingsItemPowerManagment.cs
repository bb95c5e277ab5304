/*
 * Carries a power plan name and nine nullable Integer timeouts: four suffixed _AC, four matching
 * ones suffixed _DC, and ScreenSaverTimeout. Every value is a public field and also has a virtual
 * getter and setter, so either path reads and writes the same storage. There is no override of
 * getCommandRequirements and nothing is validated, so zero or negative values pass through
 * unchanged.
 */
using com.evsazo.entities.remotesettings;
using java.io;
using java.lang;
using java.util;

#pragma warning disable 1591

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemPowerManagment : RemoteSettingsItem
	{
		public RemoteSettingsItemPowerManagment()
		{
		}

		public virtual string getPowerPlanName()
		{
			return PowerPlanName;
		}

		public virtual void setPowerPlanName(string PowerPlanName)
		{
			this.PowerPlanName = PowerPlanName;
		}

		/// <summary>
		/// Starts null because no constructor logic sets it. Each _AC value is independent of its
		/// _DC counterpart, so setting one leaves the other untouched.
		/// </summary>
		public virtual Integer getSTANDBYIDLE_AC()
		{
			return STANDBYIDLE_AC;
		}

		public virtual void setSTANDBYIDLE_AC(Integer STANDBYIDLE_AC)
		{
			this.STANDBYIDLE_AC = STANDBYIDLE_AC;
		}

		public virtual Integer getVIDEOIDLE_AC()
		{
			return VIDEOIDLE_AC;
		}

		public virtual void setVIDEOIDLE_AC(Integer VIDEOIDLE_AC)
		{
			this.VIDEOIDLE_AC = VIDEOIDLE_AC;
		}

		public virtual Integer getHIBERNATEIDLE_AC()
		{
			return HIBERNATEIDLE_AC;
		}

		public virtual void setHIBERNATEIDLE_AC(Integer HIBERNATEIDLE_AC)
		{
			this.HIBERNATEIDLE_AC = HIBERNATEIDLE_AC;
		}

		public virtual Integer getDISKIDLE_AC()
		{
			return DISKIDLE_AC;
		}

		public virtual void setDISKIDLE_AC(Integer DISKIDLE_AC)
		{
			this.DISKIDLE_AC = DISKIDLE_AC;
		}

		public virtual Integer getSTANDBYIDLE_DC()
		{
			return STANDBYIDLE_DC;
		}

		public virtual void setSTANDBYIDLE_DC(Integer STANDBYIDLE_DC)
		{
			this.STANDBYIDLE_DC = STANDBYIDLE_DC;
		}

		public virtual Integer getVIDEOIDLE_DC()
		{
			return VIDEOIDLE_DC;
		}

		public virtual void setVIDEOIDLE_DC(Integer VIDEOIDLE_DC)
		{
			this.VIDEOIDLE_DC = VIDEOIDLE_DC;
		}

		public virtual Integer getHIBERNATEIDLE_DC()
		{
			return HIBERNATEIDLE_DC;
		}

		public virtual void setHIBERNATEIDLE_DC(Integer HIBERNATEIDLE_DC)
		{
			this.HIBERNATEIDLE_DC = HIBERNATEIDLE_DC;
		}

		public virtual Integer getDISKIDLE_DC()
		{
			return DISKIDLE_DC;
		}

		public virtual void setDISKIDLE_DC(Integer DISKIDLE_DC)
		{
			this.DISKIDLE_DC = DISKIDLE_DC;
		}

		public virtual Integer getScreenSaverTimeout()
		{
			return ScreenSaverTimeout;
		}

		public virtual void setScreenSaverTimeout(Integer ScreenSaverTimeout)
		{
			this.ScreenSaverTimeout = ScreenSaverTimeout;
		}

		/// <summary>
		/// These are public fields, so direct writes bypass the virtual accessors and any override
		/// of a setter does not see them.
		/// </summary>
		public string PowerPlanName;

		public Integer STANDBYIDLE_AC;

		public Integer VIDEOIDLE_AC;

		public Integer HIBERNATEIDLE_AC;

		public Integer DISKIDLE_AC;

		public Integer STANDBYIDLE_DC;

		public Integer VIDEOIDLE_DC;

		public Integer HIBERNATEIDLE_DC;

		public Integer DISKIDLE_DC;

		/// <summary>
		/// Has no _AC or _DC counterpart and is stored once.
		/// </summary>
		public Integer ScreenSaverTimeout;
	}
}
