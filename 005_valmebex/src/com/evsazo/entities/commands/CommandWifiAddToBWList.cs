/*
 * Carries a list of WifiWBListEntry items for a command described as adding Wi-Fi networks to a
 * list, and summarises the list by SSID in createDesc. The parameterless constructor starts with
 * an empty ArrayList. The other constructor and setWbList store whatever list is passed, by
 * reference. genMockData returns an instance with the empty list, getPermission returns ouy like
 * CommandWifiConnect, and the protected constructor hands deserialization to CommandData.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandWifiAddToBWList : CommandData
{
	private const long serialVersionUID = -2293273790001595207L;
	[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/evsazo/entities/WifiWBListEntry;>;")]
	internal global::java.util.List? wbList;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 135, 98, 105, 108})]
	public CommandWifiAddToBWList() : base()
	{
			// Starting with an empty list lets createDesc run on a new instance; it then returns
			// "Add wifi to networks list : " with no names.
			wbList = new global::java.util.ArrayList();
	}

	[global::IKVM.Attributes.Signature("()Ljava/util/List<Lcom/evsazo/entities/WifiWBListEntry;>;")]
	[global::IKVM.Attributes.LineNumberTable(18)]
	public virtual global::java.util.List? getWbList()
	{
		return wbList;
	}

	[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/evsazo/entities/WifiWBListEntry;>;)V")]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 137, 98, 104})]
	public virtual void setWbList(global::java.util.List? wbList)
	{
		this.wbList = wbList;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.Signature("(Ljava/util/List<Lcom/evsazo/entities/WifiWBListEntry;>;)V")]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 136, 98, 105, 104})]
	public CommandWifiAddToBWList(global::java.util.List? wbList) : base()
	{
			this.wbList = wbList;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(36)]
	public override CommandData genMockData()
	{
		return new CommandWifiAddToBWList();
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 132, 98, 103, 120, 101, 124, 115, 253, 60, 
234, 70, 111, 124})]
	public override string? createDesc()
	{
		string? desc = "Add wifi to networks list : ";
		// Shows at most three entries. For example, SSIDs home and office give "Add wifi to
		// networks list : home , office".
		for (int i = 0; i < 3 && i < wbList!.size(); i++)
		{
			if (i > 0)
			{
				desc = new global::java.lang.StringBuilder().append(desc).append(" , ").toString();
			}
			// Elements must be WifiWBListEntry objects, matching the Signature attribute on
			// wbList, or the cast fails.
			WifiWBListEntry wifiWBListEntry = (WifiWBListEntry)wbList!.get(i);
			desc = new global::java.lang.StringBuilder().append(desc).append(wifiWBListEntry.getNetworkSSID()).toString();
		}
		// With four or more entries, the first three are followed by "...", as in "Add wifi to
		// networks list : a , b , c...".
		if (wbList!.size() > 3)
		{
			desc = new global::java.lang.StringBuilder().append(desc).append("...").toString();
		}
		return desc;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(55)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ouy;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandWifiAddToBWList(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
