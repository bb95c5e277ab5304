/*
 * Holds the data for the command described as "Wake on lan": target device IDs, device filters,
 * MAC addresses, a broadcast address and a port, each with a plain getter and setter. Every field
 * starts null, because the constructor sets nothing, and no field is checked or combined here. The
 * description is fixed, genMockData returns null, and getPermission returns ouz like
 * CommandToggleSuspendDevice. The protected constructor routes deserialization through
 * CommandData.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandWOL : CommandData
{
	/// <summary>
	/// A list of strings; the Signature attribute records the String element type, which the raw
	/// java.util.List does not carry.
	/// </summary>
	[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
	internal global::java.util.List? deviceIDs;
	[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
	internal global::java.util.List? deviceFilters;
	[global::IKVM.Attributes.Signature("Ljava/util/List<Ljava/lang/String;>;")]
	internal global::java.util.List? macAddressToWake;
	internal string? broadcastAddress;
	/// <summary>
	/// A boxed java.lang.Integer, so the port can be left null rather than forced to a number.
	/// </summary>
	internal global::java.lang.Integer? port;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(10)]
	public CommandWOL() : base()
	{
	}

	[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
	[global::IKVM.Attributes.LineNumberTable(20)]
	public virtual global::java.util.List? getDeviceIDs()
	{
		return deviceIDs;
	}

	/// <summary>
	/// Stores the caller's list itself rather than a copy, so later changes to that list show
	/// through here; the same holds for the other list setters.
	/// </summary>
	[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 136, 66, 104})]
	public virtual void setDeviceIDs(global::java.util.List? deviceIDs)
	{
		this.deviceIDs = deviceIDs;
	}

	[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
	[global::IKVM.Attributes.LineNumberTable(28)]
	public virtual global::java.util.List? getDeviceFilters()
	{
		return deviceFilters;
	}

	[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 134, 66, 104})]
	public virtual void setDeviceFilters(global::java.util.List? deviceFilters)
	{
		this.deviceFilters = deviceFilters;
	}

	[global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
	[global::IKVM.Attributes.LineNumberTable(36)]
	public virtual global::java.util.List? getMacAddressToWake()
	{
		return macAddressToWake;
	}

	[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 132, 66, 104})]
	public virtual void setMacAddressToWake(global::java.util.List? macAddressToWake)
	{
		this.macAddressToWake = macAddressToWake;
	}

	[global::IKVM.Attributes.LineNumberTable(44)]
	public virtual string? getBroadcastAddress()
	{
		return broadcastAddress;
	}

	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 130, 66, 104})]
	public virtual void setBroadcastAddress(string? broadcastAddress)
	{
		this.broadcastAddress = broadcastAddress;
	}

	[global::IKVM.Attributes.LineNumberTable(52)]
	public virtual global::java.lang.Integer? getPort()
	{
		return port;
	}

	/// <summary>
	/// Passing null clears the port.
	/// </summary>
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 128, 66, 104})]
	public virtual void setPort(global::java.lang.Integer? port)
	{
		this.port = port;
	}

	[global::IKVM.Attributes.LineNumberTable(61)]
	public override CommandData genMockData()
	{
		// No sample instance is offered; callers of genMockData get null.
		return null;
	}

	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 126, 130, 103})]
	public override string? createDesc()
	{
		// The text ignores every field, so all instances share the same description.
		return "Wake on lan";
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(72)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ouz;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandWOL(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
