/*
 * Holds one remote settings bundle as a repository item. It adds a single field to the base item,
 * and callers read and replace that field through a getter and setter pair.
 */
using System.Runtime.CompilerServices;
using com.evsazo.entities;
using com.evsazo.entities.remotesettings;
using IKVM.Attributes;
using java.lang;

namespace com.evsazo.entities
{
	public class SettingsRepoItem : RepositoryItemBase
	{
		/// <summary>
		/// Starts null. The setter stores the given reference without copying it, so every holder
		/// of the bundle sees the same object.
		/// </summary>
		internal RemoteSettingsBundle remoteSettingsBundle;

		[LineNumberTable(10)]
		public virtual RemoteSettingsBundle getRemoteSettingsBundle()
		{
			return this.remoteSettingsBundle;
		}

		[LineNumberTable(new byte[] {159, 139, 130, 104})]
		public virtual void setRemoteSettingsBundle(RemoteSettingsBundle remoteSettingsBundle)
		{
			this.remoteSettingsBundle = remoteSettingsBundle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {159, 138, 98, 137})]
		public SettingsRepoItem()
		{
		}
	}
}
