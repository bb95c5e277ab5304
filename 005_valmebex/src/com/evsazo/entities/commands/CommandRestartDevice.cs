/*
 * A restart command that carries no data; its description is fixed and it asks for a single
 * permission value.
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
	public class CommandRestartDevice : CommandData
	{
		private const long serialVersionUID = 1L;
		
		public CommandRestartDevice()
		{
		}
		
		/// <summary>
		/// The mock is just a fresh empty instance, since there are no fields to fill.
		/// </summary>
		public override CommandData genMockData()
		{
			return new CommandRestartDevice();
			
		}
		
		public override System.String createDesc()
		{
			return "Restart the device";
		}
		
		public override PermissionsAC1 getPermission()
		{
			return PermissionsAC1.ouz;
		}
	}
}
