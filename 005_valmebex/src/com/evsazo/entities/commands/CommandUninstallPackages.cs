/*
 * Carries a list of package names for uninstalling several applications and summarises it in
 * createDesc. The list is set only through setPackages and is kept by reference; the constructor
 * leaves it null. getPermission returns ovv, shared with CommandUninstallPackage, and genMockData
 * supplies no sample.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandUninstallPackages : CommandData
{
	[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
	internal global::java.util.List? packages;
	[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
	[global::IKVM.Attributes.LineNumberTable(14)]
	public virtual global::java.util.List? getPackages()
	{
		return packages;
	}

	[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 138, 130, 104})]
	public virtual void setPackages(global::java.util.List? packages)
	{
		this.packages = packages;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 137, 98, 105})]
	public CommandUninstallPackages() : base()
	{
	}

	[global::IKVM.Attributes.LineNumberTable(26)]
	public override CommandData genMockData()
	{
		return null;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 135, 162, 103, 120, 101, 124, 255, 9, 61, 
234, 69, 111, 124})]
	public override string? createDesc()
	{
		// No space follows the colon, so the first name sits right against it.
		string? desc = "Uninstall applications :";
		// Lists at most the first three names, separated by " , ". For example, ["a","b"] gives
		// "Uninstall applications :a , b".
		for (int i = 0; i < 3 && i < packages!.size(); i++)
		{
			if (i > 0)
			{
				desc = new global::java.lang.StringBuilder().append(desc).append(" , ").toString();
			}
			// Each element is cast to string, so the list must hold strings only; an element of
			// another type makes the cast throw.
			desc = new global::java.lang.StringBuilder().append(desc).append((string?)packages!.get(i)).toString();
		}
		// Appends "..." when names were left out: with five packages a, b, c, d, e the text ends
		// "a , b , c...".
		if (packages!.size() > 3)
		{
			desc = new global::java.lang.StringBuilder().append(desc).append("...").toString();
		}
		return desc;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(43)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ovv;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandUninstallPackages(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
