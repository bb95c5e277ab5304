/*
 * A parameterless command to sound a siren, with a fixed description and permission and no mock
 * instance.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandSiren : CommandData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		public CommandSiren()
		{
		}

		[LineNumberTable(13)]
		public override CommandData genMockData()
		{
			// Yields no sample instance, unlike the shutdown command, which builds one.
			return null;
		}

		[LineNumberTable(19)]
		public override string createDesc()
		{
			return "Sound Siren";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(23)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovj;
		}
	}
}
