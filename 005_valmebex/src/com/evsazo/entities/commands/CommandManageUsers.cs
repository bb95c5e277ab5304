/*
 * Carries a user name and an action to apply to that user, both free-form strings. It builds a
 * description from them and always reports the same permission.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using evsazo.security;
using com.evsazo.entities.commands;
using java.lang;
using java.util;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandManageUsers : CommandData
	{
		[HideFromJava]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void initManageUsers()
		{
		}

		/// <summary>
		/// Neither field is checked; both are set through the setters and read by createDesc.
		/// </summary>
		internal string user;

		internal string action;

		[LineNumberTable(11)]
		public virtual string getUser()
		{
			return user;
		}

		[LineNumberTable(new byte[] { 159, 139, 162, 104 })]
		public virtual void setUser(string user)
		{
			this.user = user;
		}

		[LineNumberTable(19)]
		public virtual string getAction()
		{
			return action;
		}

		[LineNumberTable(new byte[] { 159, 137, 162, 104 })]
		public virtual void setAction(string action)
		{
			this.action = action;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 136, 130, 105 })]
		public CommandManageUsers()
		{
		}

		[LineNumberTable(31)]
		public override CommandData genMockData()
		{
			// No mock instance is offered, so callers must handle null.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(36)]
		public override string createDesc()
		{
			// Gives "<action> user: <user>", so action "Remove" and user "guest" produce "Remove
			// user: guest". The 1 and 2 in the specifiers are minimum widths, so a one-letter user
			// "a" is padded to " a", longer values are never cut, and null values print as "null".
			return java.lang.String.format(Locale.US, "%1s user: %2s", new object[] { action, user });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(41)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.owd;
		}

		[HideFromJava]
		static CommandManageUsers()
		{
			CommandData.EnsureClassInitialized();
		}

		[HideFromJava]
		protected CommandManageUsers(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
