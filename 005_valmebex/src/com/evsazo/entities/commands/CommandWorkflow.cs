/*
 * Wraps a WorkFlowItem as a single command and derives the combined requirements of the commands
 * inside it. getCommandRequirements starts from the requirements returned by
 * CommandRequirements.createANDROID. When an item is set, it adds one child entry per inner
 * command, plus an extra entry for each CommandSendPolicy. createDesc names the item's repository
 * entry or reports it missing, genMockData returns null, and getPermission returns ovc.
 */
using System;


namespace com.evsazo.entities.commands
{

[Serializable]
public class CommandWorkflow : CommandData
{
	/// <summary>
	/// Null until setWorkFlowItem is called; both createDesc and getCommandRequirements check for
	/// null first.
	/// </summary>
	internal global::com.evsazo.entities.workflow.WorkFlowItem? workFlowItem;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 139, 162, 105})]
	public CommandWorkflow() : base()
	{
	}

	[global::IKVM.Attributes.LineNumberTable(19)]
	public virtual global::com.evsazo.entities.workflow.WorkFlowItem? getWorkFlowItem()
	{
		return workFlowItem;
	}

	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 137, 162, 104})]
	public virtual void setWorkFlowItem(global::com.evsazo.entities.workflow.WorkFlowItem? workFlowItem)
	{
		this.workFlowItem = workFlowItem;
	}

	[global::IKVM.Attributes.LineNumberTable(28)]
	public override CommandData genMockData()
	{
		return null;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 134, 98, 105, 135})]
	public override string? createDesc()
	{
		if (workFlowItem == null)
		{
			// Returns readable text instead of reading a name from a missing item.
			return "( Repository item missing )";
		}
		return new global::java.lang.StringBuilder().append("Workflow : ").append(workFlowItem!.getRepositoryItemName()).toString();
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(41)]
	public override global::evsazo.security.ACLConsts.PermissionsAC1 getPermission()
	{
		return global::evsazo.security.ACLConsts.PermissionsAC1.ovc;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]{159, 131, 130, 103, 105, 99, 140, 127, 10, 104, 
105, 101, 105, 175, 105, 104, 109, 175, 166})]
	public override CommandRequirements getCommandRequirements()
	{
		CommandRequirements commandRequirements = CommandRequirements.createANDROID();
		// Without an item, the base requirements are returned as created, and no child list is
		// assigned here.
		if (workFlowItem == null)
		{
			return commandRequirements;
		}
		commandRequirements.childrenCommandRequirements = new global::java.util.ArrayList();
		global::java.util.Iterator iterator = workFlowItem!.getWorkflowList().iterator();
		while (iterator.hasNext())
		{
			global::com.evsazo.entities.workflow.WorkFlowListEntry workFlowListEntry = (global::com.evsazo.entities.workflow.WorkFlowListEntry)iterator.next();
			CommandData commandData = workFlowListEntry.getCommandData();
			CommandRequirements childRequirements = commandData.getCommandRequirements();
			if (childRequirements != null)
			{
				// Links the child requirements to the command that produced them; an inner command
				// that returns null requirements adds no entry here.
				childRequirements.commandData = commandData;
				commandRequirements.childrenCommandRequirements.add(childRequirements);
			}
			// This check runs separately from the null test above. A CommandSendPolicy therefore
			// adds its own requirements, if any, and then a second entry that carries only
			// minVersion 250900000.
			if (commandData is CommandSendPolicy)
			{
				CommandRequirements policyRequirements = new CommandRequirements();
				policyRequirements.minVersion = 250900000;
				commandRequirements.childrenCommandRequirements.add(policyRequirements);
			}
		}
		return commandRequirements;
	}

	[global::IKVM.Attributes.HideFromJava]
	protected CommandWorkflow(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}
}

}
