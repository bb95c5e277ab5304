/*
 * Holds free-form settings in a HashMap, created empty by the constructor, and derives from its
 * contents which platforms can accept them.
 */
using com.evsazo.entities.commands;
using com.evsazo.entities.remotesettings;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang3;

#pragma warning disable 1591

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemMisc : RemoteSettingsItem
	{
		public RemoteSettingsItemMisc()
		{
			settingsMap = new HashMap();
		}

		public virtual HashMap getSettingsMap()
		{
			return settingsMap;
		}

		public virtual void setSettingsMap(HashMap settingsMap)
		{
			this.settingsMap = settingsMap;
		}

		public override CommandRequirements getCommandRequirements()
		{
			CommandRequirements commandRequirements = new CommandRequirements();
			commandRequirements.setSupportedOS(new string[]
				{
					"ANDROID",
					"WINDOWS"
				});
			// A map set to null by setSettingsMap is tolerated here and leaves the default of both
			// platforms.
			if (settingsMap != null && settingsMap.containsKey("forgetNetwork"))
			{
				// The cast throws if the value stored under this key is not a string.
				string forgetNetwork = (string) settingsMap.get("forgetNetwork");
				if (StringUtils.isNotEmpty(CharSequence.Cast(forgetNetwork)))
				{
					commandRequirements.setSupportedOS(new string[]
						{
							"ANDROID"
						});
					// For example, a forgetNetwork value of "x" gives ANDROID only with this
					// minimum version, while a null or empty value keeps ANDROID and WINDOWS with
					// no minimum.
					commandRequirements.setMinVersion(250700000);
				}
			}
			return commandRequirements;
		}

		
		internal HashMap settingsMap;
	}
}
