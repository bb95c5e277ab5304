/*
 * Carries a new device password and describes it for display with only its first character
 * readable.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using org.apache.commons.lang3;
using evsazo.security;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandSetPassword : CommandData
	{
		/// <summary>
		/// The no-argument constructor sets this to empty. The other constructor and setPassword
		/// store whatever they are given, including null.
		/// </summary>
		internal string password;

		private const long serialVersionUID = 3151561402052975735L;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			162,
			105,
			104
		})]
		public CommandSetPassword(string password) : base()
		{
			this.password = password;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			105,
			108
		})]
		public CommandSetPassword() : base()
		{
			this.password = "";
		}

		[LineNumberTable(26)]
		public virtual string getPassword()
		{
			return this.password;
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			98,
			104
		})]
		public virtual void setPassword(string password)
		{
			this.password = password;
		}

		[LineNumberTable(35)]
		public override CommandData genMockData()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			132,
			66,
			127,
			9,
			113,
			60,
			167
		})]
		public override string createDesc()
		{
			// Null or empty gives just the prefix. Otherwise one star follows the first character
			// for each remaining character, so the length shows: "abc" gives "Set device password
			// : a**".
			if (StringUtils.isEmpty(this.password))
			{
				return "Set device password : ";
			}
			string desc = new StringBuilder().append("Set device password : ").append(java.lang.String.instancehelper_substring(this.password, 0, 1)).toString();
			for (int i = 1; i < java.lang.String.instancehelper_length(this.password); i++)
			{
				desc = new StringBuilder().append(desc).append("*").toString();
			}
			return desc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(48)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.ovu;
		}
	}
}
