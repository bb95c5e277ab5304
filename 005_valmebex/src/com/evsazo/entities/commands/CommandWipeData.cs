/*
 * Carries one message string for a command described as wiping data from the device. The
 * parameterless constructor sets the message to an empty string. The one-argument constructor and
 * setWipe_message store the value as given, null included. createDesc does not use the message,
 * genMockData returns a parameterless instance, and getPermission returns ovz, which no other
 * command in these files uses.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandWipeData : CommandData
{
	private const long serialVersionUID = -6523648381433900938L;
	/// <summary>
	/// The field is private, so other classes reach it only through getWipe_message and
	/// setWipe_message.
	/// </summary>
	private string? wipe_message;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 138, 130, 105, 108})]
	public CommandWipeData() : base()
	{
			wipe_message = "";
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 139, 130, 105, 104})]
	public CommandWipeData(string? wipe_message) : base()
	{
			this.wipe_message = wipe_message;
	}

	[global::IKVM.Attributes.LineNumberTable(22)]
	public virtual string? getWipe_message()
	{
		return wipe_message;
	}

	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 136, 98, 104})]
	public virtual void setWipe_message(string? wipe_message)
	{
		this.wipe_message = wipe_message;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(29)]
	public override CommandData genMockData()
	{
		return new CommandWipeData();
	}

	[global::IKVM.Attributes.LineNumberTable(34)]
	public override string? createDesc()
	{
		// The text is fixed, so two commands with different messages describe themselves alike.
		return "Wipe data from device";
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(39)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ovz;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandWipeData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
