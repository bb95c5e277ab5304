/*
 * Carries one nullable flag, Enabled, which starts null and is both a public field and a property
 * behind virtual accessors, so direct writes bypass setEnabled.
 */
using com.evsazo.entities.remotesettings;
using java.io;
using java.lang;
using java.util;

#pragma warning disable 1591

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemFirewall : RemoteSettingsItem
	{
		public RemoteSettingsItemFirewall()
		{
		}

		public virtual Boolean getEnabled()
		{
			return Enabled;
		}

		public virtual void setEnabled(Boolean Enabled)
		{
			this.Enabled = Enabled;
		}

		public Boolean Enabled;
	}
}
