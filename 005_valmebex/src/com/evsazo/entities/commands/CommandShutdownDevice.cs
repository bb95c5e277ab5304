/*
 * A parameterless shutdown command with a fixed description and permission, and the only one here
 * whose genMockData builds an instance.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandShutdownDevice : CommandData
	{
		private const long serialVersionUID = 1L;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(5)]
		public CommandShutdownDevice()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(14)]
		public override CommandData genMockData()
		{
			// Several sibling commands return null here, but this one returns a usable instance,
			// as the class has no fields to fill in.
			return new CommandShutdownDevice();
		}

		[LineNumberTable(19)]
		public override string createDesc()
		{
			return "Shutdown device";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(24)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ouz;
		}
	}
}
