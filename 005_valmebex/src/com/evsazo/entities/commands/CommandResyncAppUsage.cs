/*
 * A command without fields whose description reads as an app-usage resync; it names one permission
 * value and offers no mock data.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using ikvm.@internal;
using ikvm.lang;
using ikvm.runtime;
namespace com.evsazo.entities.commands
{
	using PermissionsAC1 = global::evsazo.security.ACLConsts.PermissionsAC1;
	
	[Serializable]
	public class CommandResyncAppUsage : CommandData
	{
		public CommandResyncAppUsage()
		{
		}
		
		public override CommandData genMockData()
		{
			return null;
		}
		
		public override System.String createDesc()
		{
			return "Resync app usage";
		}
		
		public override PermissionsAC1 getPermission()
		{
			return PermissionsAC1.ovr;
		}
	}
}
