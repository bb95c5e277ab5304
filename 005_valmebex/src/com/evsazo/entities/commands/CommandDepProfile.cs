/*
 * Command with an optional DepProfileItem whose presence switches it between assigning that
 * profile and removing DEP, as its description shows. The item is set through the setter or
 * deserialization, and no mock instance is offered.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandDepProfile : global::com.evsazo.entities.commands.CommandData
	{
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new static void EnsureClassInitialized()
		{
		}

		[LineNumberTable(12)]
		public override global::com.evsazo.entities.commands.CommandData genMockData()
		{
			return null;
		}

		[LineNumberTable(new byte[]
		{
			159,
			138,
			98,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandDepProfile()
		{
		}

		[LineNumberTable(21)]
		public virtual global::com.evsazo.entities.depprofile.DepProfileItem getDepProfileItem()
		{
			return this.depProfileItem;
		}

		[LineNumberTable(new byte[]
		{
			159,
			136,
			98,
			104
		})]
		public virtual void setDepProfileItem(global::com.evsazo.entities.depprofile.DepProfileItem depProfileItem)
		{
			this.depProfileItem = depProfileItem;
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			130,
			105,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string createDesc()
		{
			// For an item whose repository name is P, this returns "Assign DEP profile : P". A
			// null item gives "Remove DEP", so null is a meaningful state, not an error.
			return (this.depProfileItem != null) ? new global::java.lang.StringBuilder().append("Assign DEP profile : ").append(this.depProfileItem.getRepositoryItemName()).toString() : "Remove DEP";
		}

		[LineNumberTable(37)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
		{
			// Requires PermissionsAC1.ovp.
			return global::evsazo.security.ACLConsts.PermissionsAC1.ovp;
		}

		[HideFromJava]
		static CommandDepProfile()
		{
			// Makes CommandData's static constructor, and with it the shared logger, run before
			// this class is used.
			CommandData.EnsureClassInitialized();
		}

		[SecurityCritical]
		[HideFromJava]
		protected CommandDepProfile(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Null stands for removal. It is filled through setDepProfileItem or deserialization.
		/// </summary>
		internal global::com.evsazo.entities.depprofile.DepProfileItem depProfileItem;
	}
}
