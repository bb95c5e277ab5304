/*
 * Carries a message for a user together with a list of email addresses, as one kind of
 * CommandData. It can be built whole through the two-argument constructor, or built empty and
 * filled through setters. createDesc shows only the message in its label, getPermission returns a
 * fixed permission constant, and genMockData returns null.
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
	public class CommandAlertUser : CommandData {

		internal string message;

		/// <summary>
		/// Strings held as given; no member here reads them apart from the getter.
		/// </summary>
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		internal List emails;

		/// <summary>
		/// Stores both references as passed, with no copying and no null checks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 159, 139, 162, 105, 104, 104 })]
		public CommandAlertUser(string message, List emails) {
			this.message = message;
			this.emails = emails;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 137, 66, 105 })]
		public CommandAlertUser() {
		}

		[LineNumberTable(24)]
		public virtual string getMessage() {
			return this.message;
		}

		[LineNumberTable(new byte[] { 159, 135, 66, 104 })]
		public virtual void setMessage(string message) {
			this.message = message;
		}

		[LineNumberTable(32)]
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		public virtual List getEmails() {
			return this.emails;
		}

		[LineNumberTable(new byte[] { 159, 133, 66, 104 })]
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		public virtual void setEmails(List emails) {
			this.emails = emails;
		}

		[LineNumberTable(41)]
		public override CommandData genMockData() {
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(46)]
		public override string createDesc() {
			// A null message is appended as the text "null" by the Java StringBuilder, while
			// message "Update now" gives "Alert : Update now".
			return new StringBuilder().append("Alert : ").append(this.message).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(51)]
		public override ACLConsts.PermissionsAC1 getPermission() {
			return ACLConsts.PermissionsAC1.ovi;
		}
	}
}
