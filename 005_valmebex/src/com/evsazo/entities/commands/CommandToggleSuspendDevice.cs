/*
 * Defines a parameterless serializable CommandData subclass with a fixed description, a new empty
 * instance as its mock data, and the ouz permission constant. The protected constructor taking
 * SerializationInfo and StreamingContext hands deserialization to CommandData, and the class has
 * no fields of its own to restore.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandToggleSuspendDevice : CommandData
{
	private const long serialVersionUID = 1L;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(5)]
	public CommandToggleSuspendDevice() : base()
	{
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(14)]
	public override CommandData genMockData()
	{
		return new CommandToggleSuspendDevice();
	}

	[global::IKVM.Attributes.LineNumberTable(18)]
	public override string createDesc()
	{
		return "Toggle suspend the device";
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(23)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		// CommandWOL returns the same ouz constant, so both commands come under one permission
		// value.
		return global::evsazo.security.ACLConsts.PermissionsAC1.ouz;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandToggleSuspendDevice(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
