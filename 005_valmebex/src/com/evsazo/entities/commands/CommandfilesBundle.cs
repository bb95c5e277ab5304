/*
 * Command that sends the files of a repository bundle, held as a FilesBundleRepoItem whose
 * repository name appears in the description. It has no mock instance and requires
 * PermissionsAC1.ovq.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandfilesBundle : global::com.evsazo.entities.commands.CommandData
	{
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new static void EnsureClassInitialized()
		{
		}

		[LineNumberTable(14)]
		public virtual FilesBundleRepoItem getFilesBundleRepoItem()
		{
			return this.filesBundleRepoItem;
		}

		[LineNumberTable(new byte[]
		{
			159,
			138,
			130,
			104
		})]
		public virtual void setFilesBundleRepoItem(FilesBundleRepoItem filesBundleRepoItem)
		{
			this.filesBundleRepoItem = filesBundleRepoItem;
		}

		[LineNumberTable(new byte[]
		{
			159,
			137,
			162,
			105,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string createDesc()
		{
			// For an item named Docs, the result is Send "Docs" files, with the quotes included. A
			// null item gives "( Repository item missing )" instead of throwing.
			return (this.filesBundleRepoItem != null) ? new global::java.lang.StringBuilder().append("Send \"").append(this.filesBundleRepoItem.getRepositoryItemName()).append("\" files").toString() : "( Repository item missing )";
		}

		[LineNumberTable(new byte[]
		{
			159,
			135,
			66,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandfilesBundle()
		{
		}

		[LineNumberTable(33)]
		public override global::com.evsazo.entities.commands.CommandData genMockData()
		{
			// No mock instance is provided; null is returned.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(38)]
		public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
		{
			return global::evsazo.security.ACLConsts.PermissionsAC1.ovq;
		}

		[HideFromJava]
		static CommandfilesBundle()
		{
			// Makes CommandData's static constructor, and with it the shared logger, run first.
			CommandData.EnsureClassInitialized();
		}

		[SecurityCritical]
		[HideFromJava]
		protected CommandfilesBundle(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Null until setFilesBundleRepoItem or deserialization sets it; createDesc checks for null
		/// before use.
		/// </summary>
		internal FilesBundleRepoItem filesBundleRepoItem;
	}
}
