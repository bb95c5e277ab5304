using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using evsazo.security;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.evsazo.entities.commands
{
	/// <summary>
	/// Command with no parameters; the type alone tells the device what to do.
	/// </summary>
	[Serializable]
	public class CommandScreenshot : CommandData
	{
		private const long serialVersionUID = 1L;

		[LineNumberTable(new byte[] { 159, 138, 162, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandScreenshot()
		{
		}

		[LineNumberTable(24)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CommandData genMockData()
		{
			// A fresh empty instance is a complete mock because the class holds no fields to fill.
			return new CommandScreenshot();
		}

		[LineNumberTable(29)]
		public override string createDesc()
		{
			// Fixed text, since there are no parameters to describe.
			return "Capture screenshot";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(34)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			// Same eph permission as CommandVerifySignal, so both are governed by one ACL entry.
			return ACLConsts.PermissionsAC1.eph;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitClass()
		{
		}

		[HideFromJava]
		static CommandScreenshot()
		{
			// Runs the CommandData static hook before this type is first used, as every command
			// subclass here does.
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandScreenshot(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
