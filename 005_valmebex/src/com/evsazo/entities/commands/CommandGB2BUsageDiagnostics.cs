using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Command with no fields of its own; only the mock and permission hooks are overridden, and no
	/// createDesc override is given.
	/// </summary>
	[Serializable]
	public class CommandGB2BUsageDiagnostics : CommandData
	{
		[LineNumberTable(5)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandGB2BUsageDiagnostics()
		{
		}

		[LineNumberTable(8)]
		public override CommandData genMockData()
		{
			// A null mock means any code serializing mock commands must skip or tolerate this
			// type.
			return null;
		}

		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Uses the same epq permission as the sibling GB2B commands, declared again in each
			// class.
			return ACLConsts.PermissionsAC1.epq;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitClass()
		{
		}

		[HideFromJava]
		static CommandGB2BUsageDiagnostics()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandGB2BUsageDiagnostics(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
