/*
 * Holds the package name for an uninstall command and turns it into the description text built by
 * createDesc. The name comes from the one-argument constructor or from setPackageID, and the
 * parameterless constructor chains to that constructor with null. getPermission reports ovv, the
 * same constant CommandUninstallPackages uses, and the protected constructor lets .NET
 * serialization rebuild the object through CommandData.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandUninstallPackage : CommandData
{
	private const long serialVersionUID = 1L;
	/// <summary>
	/// This is the only state the command carries; both getPackageName and createDesc read it.
	/// </summary>
	internal string? packageName;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 136, 130, 105, 136})]
	public CommandUninstallPackage(string? packagename) : base()
	{
			packageName = packagename;
	}

	[global::IKVM.Attributes.LineNumberTable(10)]
	public virtual string? getPackageName()
	{
		return packageName;
	}

	/// <summary>
	/// Despite the parameter name, this replaces packageName, the same field the constructor fills.
	/// </summary>
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 139, 130, 104})]
	public virtual void setPackageID(string? packageID)
	{
		packageName = packageID;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 137, 130, 137})]
	public CommandUninstallPackage() : this((string?)null)
	{
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(34)]
	public override CommandData genMockData()
	{
		// Builds a sample with placeholder text, so createDesc on the mock gives "Uninstall
		// application : package name i.e com.example.student".
		return new CommandUninstallPackage("package name i.e com.example.student");
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(39)]
	public override string? createDesc()
	{
		return new global::java.lang.StringBuilder().append("Uninstall application : ").append(packageName).toString();
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(44)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ovv;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandUninstallPackage(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
