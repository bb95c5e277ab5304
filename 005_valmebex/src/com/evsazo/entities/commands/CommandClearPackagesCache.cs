/*
 * Requests that the cache be cleared for several packages, as one kind of CommandData, and it
 * shares its permission constant with the single-package command. createDesc summarises the list
 * in a short label, and genMockData returns null.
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
	public class CommandClearPackagesCache : CommandData {

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		internal List packages;

		[LineNumberTable(7)]
		public override CommandData genMockData() {
			return null;
		}

		[LineNumberTable(13)]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getPackages() {
			return this.packages;
		}

		[LineNumberTable(new byte[] { 159, 138, 98, 105 })]
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setPackages(List packages) {
			this.packages = packages;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 137, 66, 105 })]
		public CommandClearPackagesCache() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 136, 98, 103, 119, 101, 124, 255, 8, 61, 234, 69, 110, 124 })]
		public override string createDesc() {
			string desc = "Clear cache :";
			// Names at most the first three packages, joined by " , ", and stops early when the
			// list is shorter; packages must not be null. For example, ["a","b"] gives "Clear
			// cache :a , b" and an empty list gives "Clear cache :".
			for (int i = 0; i < 3; i++) {
				if (i >= this.packages.size()) {
					break;
				}
				if (i > 0) {
					desc = new StringBuilder().append(desc).append(" , ").toString();
				}
				desc = new StringBuilder().append(desc).append((string)this.packages.get(i)).toString();
			}
			// When the list holds three or more entries, "..." follows the names, so
			// ["a","b","c","d"] gives "Clear cache :a , b , c...".
			if (this.packages.size() >= 3) {
				desc = new StringBuilder().append(desc).append("...").toString();
			}
			return desc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(39)]
		public override ACLConsts.PermissionsAC1 getPermission() {
			// Same constant as CommandClearPackageCache, so clearing many packages needs the same
			// permission as clearing one.
			return ACLConsts.PermissionsAC1.ovv;
		}

	}

}
