/*
 * Defines a serializable CommandData subclass with no parameters of its own. It supplies a fixed
 * description string, a fresh instance as mock data, and the ovr permission constant. The
 * protected two-argument constructor lets .NET serialization rebuild an instance through
 * CommandData.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandStoreAppUsageLocaly : CommandData
{
	private const long serialVersionUID = 5430318608753246750L;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 137, 66, 105})]
	public CommandStoreAppUsageLocaly() : base()
	{
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(15)]
	public override CommandData genMockData()
	{
		// The command has no fields, so a plain new instance is already a complete sample.
		return new CommandStoreAppUsageLocaly();
	}

	[global::IKVM.Attributes.LineNumberTable(25)]
	public override string createDesc()
	{
		return "Store application usage data locally";
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(30)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ovr;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandStoreAppUsageLocaly(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
