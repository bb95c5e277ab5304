/*
 * Holds a silent install or uninstall request for a list of product identifiers, as one kind of
 * CommandData, with isInstall choosing between the two. Callers fill it through the setters.
 * createDesc then reads both fields to build a readable label, and getPermission ties the command
 * to one fixed permission constant. genMockData gives no sample and returns null.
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
	public class CommandAfwSilentInstallUninstall : CommandData {

		/// <summary>
		/// Product identifiers as strings; createDesc reads only the first entry.
		/// </summary>
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		internal List products;

		/// <summary>
		/// Boxed flag, so it can be null; true selects the install wording and false the uninstall
		/// wording.
		/// </summary>
		internal java.lang.Boolean isInstall;

		[LineNumberTable(23)]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getProducts() {
			return this.products;
		}

		[LineNumberTable(new byte[] { 159, 136, 162, 104 })]
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setProducts(List products) {
			this.products = products;
		}

		[LineNumberTable(15)]
		public virtual java.lang.Boolean getIsInstall() {
			return this.isInstall;
		}

		[LineNumberTable(new byte[] { 159, 138, 162, 104 })]
		public virtual void setIsInstall(java.lang.Boolean isInstall) {
			this.isInstall = isInstall;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 134, 130, 169 })]
		public CommandAfwSilentInstallUninstall() {
		}

		[LineNumberTable(41)]
		public override CommandData genMockData() {
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 131, 130, 110, 159, 15 })]
		public override string createDesc() {
			// Needs isInstall set and products holding at least one entry, since both are read
			// without checks. For products ["com.a.app"] with isInstall true the result is "AFW
			// Silent Install com.a.app".
			if (isInstall.booleanValue()) {
				return new StringBuilder().append("AFW Silent Install ").append((string)products.get(0)).toString();
			}
			return new StringBuilder().append("AFW UnInstall ").append((string)products.get(0)).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(54)]
		public override ACLConsts.PermissionsAC1 getPermission() {
			return ACLConsts.PermissionsAC1.ovn;
		}
	}
}
