/*
 * Holds the SSID, password and security protocol for a command described as connecting to a Wi-Fi
 * network, with a getter and setter for each. The three-argument constructor stores the values as
 * given. The parameterless constructor chains to it with empty strings, so no field starts null.
 * createDesc uses only the SSID, genMockData builds an all-empty instance, getPermission returns
 * ouy as CommandWifiAddToBWList does, and the protected constructor hands deserialization to
 * CommandData.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandWifiConnect : CommandData
{
	private const long serialVersionUID = -6980499943958179042L;
	internal string? networkSSID;
	internal string? networkPass;
	/// <summary>
	/// Kept as a free-form string; nothing here checks its value.
	/// </summary>
	internal string? securityProtocol;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 136, 130, 105, 104, 104, 104})]
	public CommandWifiConnect(string? networkSSID, string? networkPass, string? securityProtocol) : base()
	{
			// No argument is checked, so null or empty values are stored exactly as passed.
			this.networkSSID = networkSSID;
			this.networkPass = networkPass;
			this.securityProtocol = securityProtocol;
	}

	[global::IKVM.Attributes.LineNumberTable(20)]
	public virtual string? getSecurityProtocol()
	{
		return securityProtocol;
	}

	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 137, 162, 104})]
	public virtual void setSecurityProtocol(string? securityProtocol)
	{
		this.securityProtocol = securityProtocol;
	}

	/// <summary>
	/// Chaining here keeps all field setup inside the three-argument constructor.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 134, 66, 105, 108, 108, 108})]
	public CommandWifiConnect() : this("", "", "")
	{
	}

	[global::IKVM.Attributes.LineNumberTable(39)]
	public virtual string? getNetworkSSID()
	{
		return networkSSID;
	}

	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 132, 162, 104})]
	public virtual void setNetworkSSID(string? networkSSID)
	{
		this.networkSSID = networkSSID;
	}

	[global::IKVM.Attributes.LineNumberTable(47)]
	public virtual string? getNetworkPass()
	{
		return networkPass;
	}

	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 130, 162, 104})]
	public virtual void setNetworkPass(string? networkPass)
	{
		this.networkPass = networkPass;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(57)]
	public override CommandData genMockData()
	{
		// Gives the same state as the parameterless constructor.
		return new CommandWifiConnect("", "", "");
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(62)]
	public override string? createDesc()
	{
		// Only the SSID appears in the text: an SSID of home gives "Connect to wifi home",
		// whatever the password or protocol.
		return new global::java.lang.StringBuilder().append("Connect to wifi ").append(networkSSID).toString();
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(67)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ouy;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandWifiConnect(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
