/*
 * Describes a command that clears device data. It reports CLEARDATA as the permission it needs,
 * returns a fixed description, and produces a sample instance when mock data is requested.
 */
using evsazo.security;
using System;
using java.lang;
using com.evsazo.entities;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class WipeCommand : CommandData
	{

		private const long serialVersionUID = -7766831503218339090L;

		/// <summary>
		/// Set only through the one-argument constructor; the no-argument one leaves it null.
		/// </summary>
		internal string message;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			105,
			136
		})]
		public WipeCommand(string message)
		{
			this.message = message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			137
		})]
		public WipeCommand()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override ACLConsts.PermissionsAC1 getPermission()
		{
			return ACLConsts.PermissionsAC1.CLEARDATA;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(39)]
		public override CommandData genMockData()
		{
			// Returns a fresh instance on each call rather than a shared one.
			return new WipeCommand("mock message");
		}

		[LineNumberTable(53)]
		public override string createDesc()
		{
			return "Wipe device data";
		}

		[HideFromJava]
		protected WipeCommand(SerializationInfo arg_0, StreamingContext arg_1) : base(arg_0, arg_1)
		{

		}
	}
}
