/*
 * Wraps one CustomPlistItem as a CommandData, with a label built from the item's repository name
 * when an item is present. getPermission returns a fixed permission constant and genMockData
 * returns null.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using io.swagger.v3.oas.annotations.media;
using java.lang;
using java.util;
using evsazo.security;

namespace com.evsazo.entities.commands {
	[Serializable]
	public class CommandCustomPlist : CommandData {

		internal CustomPlistItem customPlistItem;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 139, 130, 105 })]
		public CommandCustomPlist() {
		}

		[LineNumberTable(18)]
		public virtual CustomPlistItem getCustomPlistItem() {
			return this.customPlistItem;
		}

		[LineNumberTable(new byte[] { 159, 137, 130, 104 })]
		public virtual void setCustomPlistItem(CustomPlistItem customPlistItem) {
			this.customPlistItem = customPlistItem;
		}

		[LineNumberTable(27)]
		public override CommandData genMockData() {
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 134, 98, 137, 159, 19 })]
		public override string createDesc() {
			// A null item falls back to the plain label; otherwise an item named "Wifi" yields
			// "Custom MDM Command 'Wifi'".
			if (this.customPlistItem != null) {
				return new StringBuilder().append("Custom MDM Command '").append(this.customPlistItem.getRepositoryItemName()).append("'").toString();
			}
			return "Custom MDM Command";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(41)]
		public override ACLConsts.PermissionsAC1 getPermission() {
			return ACLConsts.PermissionsAC1.ovw;
		}

	}

}
