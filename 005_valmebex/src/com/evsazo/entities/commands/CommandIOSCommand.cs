/*
 * Base for the iOS command types. It returns null both for mock data and for the permission, and
 * subclasses such as CommandIOSInstallApp override these.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;
using com.evsazo.entities.commands;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandIOSCommand : CommandData
	{
		[HideFromJava]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void initIOSCommand()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(8)]
		public CommandIOSCommand()
		{
		}

		[LineNumberTable(11)]
		public override CommandData genMockData()
		{
			// Null means no sample instance is offered, so callers must check before using the
			// result.
			return null;
		}

		[LineNumberTable(16)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Null means this type names no permission; callers must allow for it unless a
			// subclass overrides this method.
			return null;
		}

		[HideFromJava]
		static CommandIOSCommand()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandIOSCommand(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
