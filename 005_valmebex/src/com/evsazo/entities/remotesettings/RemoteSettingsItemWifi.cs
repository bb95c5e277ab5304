/*
 * Holds an untyped ArrayList of entries, created empty by the constructor, so the getter returns a
 * list until setWifiSettingsDatas replaces the reference, possibly with null.
 */
using com.evsazo.entities.remotesettings;
using java.io;
using java.lang;
using java.util;

#pragma warning disable 1591

namespace com.evsazo.entities.remotesettings
{
	public class RemoteSettingsItemWifi : RemoteSettingsItem
	{
		public RemoteSettingsItemWifi()
		{
			wifiSettingsDatas = new ArrayList();
		}

		public virtual ArrayList getWifiSettingsDatas()
		{
			return wifiSettingsDatas;
		}

		public virtual void setWifiSettingsDatas(ArrayList wifiSettingsDatas)
		{
			this.wifiSettingsDatas = wifiSettingsDatas;
		}
		
		internal ArrayList wifiSettingsDatas;
	}
}
