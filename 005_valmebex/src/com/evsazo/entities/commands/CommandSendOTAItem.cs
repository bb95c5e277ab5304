/*
 * A command that carries one OTA item; its description reads as a firmware update, it names one
 * permission value and offers no mock data.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using ikvm.@internal;
using ikvm.lang;
using ikvm.runtime;
namespace com.evsazo.entities.commands
{
	using OTAItem = com.evsazo.entities.ota.OTAItem;
	using PermissionsAC1 = global::evsazo.security.ACLConsts.PermissionsAC1;
	
	[Serializable]
	public class CommandSendOTAItem : CommandData
	{
		internal OTAItem otaItem;

		public virtual OTAItem getOtaItem()
		{
			return otaItem;
		}

		public virtual void  setOtaItem(OTAItem otaItem)
		{
			this.otaItem = otaItem;
		}

		public override CommandData genMockData()
		{
			return null;
		}
		
		public override System.String createDesc()
		{
			// With no item attached the description flags the missing repository item instead.
			if (otaItem == null)
			{
				return "( Repository item missing )";
			}
			return "Update firmware";
		}
		
		public override PermissionsAC1 getPermission()
		{
			return PermissionsAC1.ovs;
		}

		public CommandSendOTAItem()
		{
		}
	}
}
