using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Command with no fields of its own; like the other GB2B commands it overrides only the mock
	/// and permission hooks.
	/// </summary>
	[Serializable]
	public class CommandGB2BCheckout : CommandData
	{
		[LineNumberTable(5)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandGB2BCheckout()
		{
		}

		[LineNumberTable(8)]
		public override CommandData genMockData()
		{
			// No mock instance is produced for this command; callers iterating mock data get null
			// here.
			return null;
		}

		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Same epq permission as the other GB2B commands; each class declares it separately,
			// so all must be edited together.
			return ACLConsts.PermissionsAC1.epq;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitClass()
		{
		}

		[HideFromJava]
		static CommandGB2BCheckout()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandGB2BCheckout(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
