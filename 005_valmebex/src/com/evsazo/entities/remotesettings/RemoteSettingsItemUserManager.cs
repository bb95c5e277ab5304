/*
 * Carries a restrictions HashMap and four nullable Boolean flags, and works out from the map which
 * platforms and device models these settings may target. The constructor creates an empty map, so
 * by default getCommandRequirements reports ANDROID and WINDOWS with no model exclusions. Entries
 * in the map narrow that result, and the four flags play no part in it.
 */
using com.evsazo.entities.commands;
using com.evsazo.entities.remotesettings;
using java.io;
using java.lang;
using java.util;

#pragma warning disable 1591

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemUserManager : RemoteSettingsItem
	{
		public virtual HashMap getRestrictionsMap()
		{
			return restrictionsMap;
		}

		public virtual void setRestrictionsMap(HashMap restrictionsMap)
		{
			this.restrictionsMap = restrictionsMap;
		}

		public RemoteSettingsItemUserManager()
		{
			restrictionsMap = new HashMap();
		}

		public virtual Boolean getStatusBarDisabled()
		{
			return statusBarDisabled;
		}

		public virtual void setStatusBarDisabled(Boolean statusBarDisabled)
		{
			this.statusBarDisabled = statusBarDisabled;
		}

		public virtual Boolean getBackButtonDisabled()
		{
			return backButtonDisabled;
		}

		public virtual void setBackButtonDisabled(Boolean backButtonDisabled)
		{
			this.backButtonDisabled = backButtonDisabled;
		}

		public virtual Boolean getHomeButtonDisabled()
		{
			return homeButtonDisabled;
		}

		public virtual void setHomeButtonDisabled(Boolean homeButtonDisabled)
		{
			this.homeButtonDisabled = homeButtonDisabled;
		}

		public virtual Boolean getRecentButtonDisabled()
		{
			return recentButtonDisabled;
		}

		public virtual void setRecentButtonDisabled(Boolean recentButtonDisabled)
		{
			this.recentButtonDisabled = recentButtonDisabled;
		}

		public override CommandRequirements getCommandRequirements()
		{
			CommandRequirements commandRequirements = new CommandRequirements();
			commandRequirements.setSupportedOS(new string[]
				{
					"ANDROID",
					"WINDOWS"
				});
			// Any entry at all, even one mapped to null, narrows the list to ANDROID. A null map
			// set by setRestrictionsMap skips this check and the next one.
			if (restrictionsMap != null && restrictionsMap.size() > 0)
			{
				commandRequirements.setSupportedOS(new string[]
					{
						"ANDROID"
					});
			}
			// The key must be spelled exactly sleepTimout and its value must be non-null. A
			// sleepTimout of 30 gives ANDROID plus nine excluded models, while a null sleepTimout
			// gives ANDROID alone.
			if (restrictionsMap != null && restrictionsMap.containsKey("sleepTimout") && restrictionsMap.get("sleepTimout") != null)
			{
				// Each model string is added separately, several of them both with and without an
				// underscore, for nine entries in all.
				commandRequirements.addNonSupportedModel("AP7A");
				commandRequirements.addNonSupportedModel("AP7_A");
				commandRequirements.addNonSupportedModel("AP7B");
				commandRequirements.addNonSupportedModel("AP7_B");
				commandRequirements.addNonSupportedModel("AP7C");
				commandRequirements.addNonSupportedModel("AP7_C");
				commandRequirements.addNonSupportedModel("AP7U");
				commandRequirements.addNonSupportedModel("AP7_U");
				commandRequirements.addNonSupportedModel("AP9");
			}
			return commandRequirements;
		}

		internal HashMap restrictionsMap;
		
		internal Boolean statusBarDisabled;
		
		internal Boolean backButtonDisabled;
		
		internal Boolean homeButtonDisabled;
		
		internal Boolean recentButtonDisabled;
	}
}
