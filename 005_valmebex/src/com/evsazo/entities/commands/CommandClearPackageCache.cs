/*
 * Requests that one application's cached data be cleared, naming the app by its package name, as
 * one kind of CommandData. The name comes from the constructor or from setPackageID, createDesc
 * wraps it in a label, and getPermission returns a fixed permission constant. Unlike the other
 * commands here, genMockData returns a filled example instance.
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
	public class CommandClearPackageCache : CommandData {

		internal string packageName;

		private const long serialVersionUID = 1L;

		[LineNumberTable(9)]
		public virtual string getPackageName() {
			return this.packageName;
		}

		/// <summary>
		/// Despite its name, this writes packageName; the class has no separate ID field.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 139, 98, 104 })]
		public virtual void setPackageID(string packageID) {
			this.packageName = packageID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 136, 98, 105, 136 })]
		public CommandClearPackageCache(string packagename) {
			this.packageName = packagename;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 137, 98, 137 })]
		public CommandClearPackageCache() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(33)]
		public override CommandData genMockData() {
			return new CommandClearPackageCache("package name i.e com.example.student");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(37)]
		public override string createDesc() {
			// For package "com.a.app" the label is "Clear application com.a.app cache"; a null
			// name appears as "null".
			return new StringBuilder().append("Clear application ").append(this.packageName).append(" cache").toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(42)]
		public override ACLConsts.PermissionsAC1 getPermission() {
			return ACLConsts.PermissionsAC1.ovv;
		}

	}
}
