/*
 * Command that enables or disables a list of packages at once, with one Boolean flag for all of
 * them. The only constructor takes no arguments, so the package names and the flag come from the
 * setters or deserialization. createDesc joins the names with commas behind an Enable or Disable
 * verb.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandDisableEnablePackages : global::com.evsazo.entities.commands.CommandData
	{
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new static void EnsureClassInitialized()
		{
		}

		[LineNumberTable(13)]
		public override global::com.evsazo.entities.commands.CommandData genMockData()
		{
			// No mock instance is provided; null is returned.
			return null;
		}

		[LineNumberTable(20)]
		public virtual global::java.lang.Boolean getEnablePackage()
		{
			return this.enablePackage;
		}

		[LineNumberTable(new byte[]
		{
			159,
			136,
			66,
			104
		})]
		public virtual void setEnablePackage(global::java.lang.Boolean enablePackage)
		{
			this.enablePackage = enablePackage;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[LineNumberTable(28)]
		public virtual global::java.util.List getPackages()
		{
			// Returns the stored list reference itself; its generic signature types the entries as
			// strings.
			return this.packages;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			134,
			66,
			104
		})]
		public virtual void setPackages(global::java.util.List packages)
		{
			this.packages = packages;
		}

		[LineNumberTable(new byte[]
		{
			159,
			134,
			162,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandDisableEnablePackages()
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			132,
			66,
			105,
			135,
			126,
			110,
			126
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string createDesc()
		{
			// A null list returns an empty description before the flag is read, so the flag may be
			// unset in that case.
			if (this.packages == null)
			{
				return "";
			}
			// StringUtils.join separates entries with commas and no spaces: ["a", "b"] gives
			// "a,b". An empty list gives "", so the result is then just "Enable " or "Disable ".
			string text = global::org.apache.commons.lang3.StringUtils.join(this.packages, ",");
			// Unboxes enablePackage, so the flag must be set whenever packages is non-null. With
			// ["a", "b"] and false, this returns "Disable a,b".
			return this.enablePackage.booleanValue() ? new global::java.lang.StringBuilder().append("Enable ").append(text).toString() : new global::java.lang.StringBuilder().append("Disable ").append(text).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(50)]
		public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
		{
			// Requires PermissionsAC1.ovv.
			return global::evsazo.security.ACLConsts.PermissionsAC1.ovv;
		}

		[HideFromJava]
		static CommandDisableEnablePackages()
		{
			CommandData.EnsureClassInitialized();
		}

		[SecurityCritical]
		[HideFromJava]
		protected CommandDisableEnablePackages(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		private global::java.lang.Boolean enablePackage;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		internal global::java.util.List packages;
	}
}
