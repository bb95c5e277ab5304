/*
 * Holds a free-form command made of a name, a description, a type string and a map of named
 * values, as one kind of CommandData. Every field is a plain value moved in and out by getters and
 * setters with no checks. createDesc returns the same fixed label whatever the fields hold,
 * getPermission returns a fixed permission constant, and genMockData returns null.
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
	public class CommandCustom : CommandData {

		internal string name;

		internal string description;

		internal string type;

		/// <summary>
		/// Values are typed Object, so a caller must know the type of each entry. The map is stored
		/// and returned as the same instance, so edits made through getValues change this command.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap values;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(11)]
		public CommandCustom() {
		}

		[LineNumberTable(19)]
		public virtual string getType() {
			return this.type;
		}

		[LineNumberTable(new byte[] { 159, 137, 162, 104 })]
		public virtual void setType(string type) {
			this.type = type;
		}

		[LineNumberTable(27)]
		public virtual string getName() {
			return this.name;
		}

		[LineNumberTable(new byte[] { 159, 135, 162, 104 })]
		public virtual void setName(string name) {
			this.name = name;
		}

		[LineNumberTable(35)]
		public virtual string getDescription() {
			return this.description;
		}

		[LineNumberTable(new byte[] { 159, 133, 162, 104 })]
		public virtual void setDescription(string description) {
			this.description = description;
		}

		[LineNumberTable(43)]
		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		public virtual HashMap getValues() {
			return this.values;
		}

		[LineNumberTable(new byte[] { 159, 130, 66, 104 })]
		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public virtual void setValues(HashMap values) {
			this.values = values;
		}

		[LineNumberTable(54)]
		public override CommandData genMockData() {
			return null;
		}

		[LineNumberTable(60)]
		public override string createDesc() {
			// Ignores name, type and description, so every custom command shows this same label.
			return "Smart Command";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(65)]
		public override ACLConsts.PermissionsAC1 getPermission() {
			return ACLConsts.PermissionsAC1.ouy;
		}

	}
}
