using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Command with no fields of its own; it overrides only the mock and permission hooks of
	/// CommandData.
	/// </summary>
	[Serializable]
	public class CommandGB2BTos : CommandData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(5)]
		public CommandGB2BTos()
		{
		}

		[LineNumberTable(8)]
		public override CommandData genMockData()
		{
			// Returns null instead of a sample, so mock generation yields nothing for this
			// command.
			return null;
		}

		[LineNumberTable(13)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Uses epq like the other GB2B commands; the value is repeated per class, not
			// inherited.
			return ACLConsts.PermissionsAC1.epq;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitClass()
		{
		}

		[HideFromJava]
		static CommandGB2BTos()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandGB2BTos(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
