using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Command with no fields of its own; it adds only a permission and a null mock to what
	/// CommandData provides.
	/// </summary>
	[Serializable]
	public class CommandGB2BCast : CommandData
	{
		[LineNumberTable(5)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandGB2BCast()
		{
		}

		[LineNumberTable(8)]
		public override CommandData genMockData()
		{
			// Returns null rather than a sample instance, so callers that build mock commands must
			// handle null for this type.
			return null;
		}

		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Shares the epq permission with the other GB2B commands, so changing one ACL here
			// does not change the others.
			return ACLConsts.PermissionsAC1.epq;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitClass()
		{
		}

		[HideFromJava]
		static CommandGB2BCast()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandGB2BCast(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
