/*
 * Command that enables or disables one package, named by packageName, with a boxed Boolean
 * choosing which. The two-argument constructor or the setters fill both fields, and createDesc
 * turns them into "Enable name" or "Disable name". genMockData builds a sample with the flag set
 * to true, and the command requires PermissionsAC1.ovv.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

using IKVM.Attributes;

namespace com.evsazo.entities.commands
{
	[Serializable]
	public class CommandDisableEnablePackage : global::com.evsazo.entities.commands.CommandData
	{
		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new static void EnsureClassInitialized()
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			136,
			162,
			105,
			104,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandDisableEnablePackage(string packageName, global::java.lang.Boolean enablePackage)
		{
			this.packageName = packageName;
			this.enablePackage = enablePackage;
		}

		[LineNumberTable(10)]
		public virtual string getPackageName()
		{
			return this.packageName;
		}

		[LineNumberTable(new byte[]
		{
			159,
			139,
			130,
			104
		})]
		public virtual void setPackageID(string packageID)
		{
			// The value is stored in packageName, so getPackageName returns whatever was passed
			// here.
			this.packageName = packageID;
		}

		/// <summary>
		/// Leaves both fields null; enablePackage must be set before createDesc is called.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			137,
			130,
			137
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandDisableEnablePackage()
		{
		}

		[LineNumberTable(33)]
		public virtual global::java.lang.Boolean getEnablePackage()
		{
			return this.enablePackage;
		}

		[LineNumberTable(new byte[]
		{
			159,
			133,
			98,
			104
		})]
		public virtual void setEnablePackage(global::java.lang.Boolean enablePackage)
		{
			this.enablePackage = enablePackage;
		}

		[LineNumberTable(42)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::com.evsazo.entities.commands.CommandData genMockData()
		{
			// The mock uses a fixed name and true, so its description is "Enable mock package
			// name".
			return new global::com.evsazo.entities.commands.CommandDisableEnablePackage("mock package name", global::java.lang.Boolean.valueOf(true));
		}

		[LineNumberTable(new byte[]
		{
			159,
			131,
			162,
			110,
			127,
			4
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string createDesc()
		{
			// Unboxes enablePackage with booleanValue(), so the flag must be non-null. For
			// packageName "app", true gives "Enable app" and false gives "Disable app". A null
			// packageName is appended as "null" by StringBuilder.
			return this.enablePackage.booleanValue() ? new global::java.lang.StringBuilder().append("Enable ").append(this.packageName).toString() : new global::java.lang.StringBuilder().append("Disable ").append(this.packageName).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(53)]
		public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
		{
			// Requires PermissionsAC1.ovv, the same value as the multi-package variant.
			return global::evsazo.security.ACLConsts.PermissionsAC1.ovv;
		}

		[HideFromJava]
		static CommandDisableEnablePackage()
		{
			CommandData.EnsureClassInitialized();
		}

		[SecurityCritical]
		[HideFromJava]
		protected CommandDisableEnablePackage(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		internal string packageName;

		/// <summary>
		/// A boxed Java Boolean, unlike a primitive, can be null; createDesc reads it with
		/// booleanValue().
		/// </summary>
		private global::java.lang.Boolean enablePackage;

		private const long serialVersionUID = 1L;
	}
}
