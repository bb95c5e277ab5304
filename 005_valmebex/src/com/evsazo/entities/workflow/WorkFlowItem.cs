/*
 * Extends RepositoryItemBase with an ordered list of WorkFlowListEntry steps, set either through
 * the one-argument constructor or through setWorkflowList. The list is stored by reference without
 * copying or checking, so a null or empty list is accepted. The no-argument constructor leaves the
 * list null until it is set.
 */
namespace com.evsazo.entities.workflow
{
	public class WorkFlowItem : global::com.evsazo.entities.RepositoryItemBase
	{
		[global::IKVM.Attributes.LineNumberTable(21)]
		public virtual global::java.util.List getWorkflowList()
		{
			return this.workflowList;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(19)]
		public WorkFlowItem()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			128,
			105,
			104
		})]
		public WorkFlowItem(global::java.util.List workflowList)
		{
			this.workflowList = workflowList;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			134,
			106,
			104
		})]
		public virtual void setWorkflowList(global::java.util.List workflowList)
		{
			this.workflowList = workflowList;
		}

		[global::IKVM.Attributes.Signature("Ljava/util/List<Lcom/evsazo/entities/workflow/WorkFlowListEntry;>;")]
		internal global::java.util.List workflowList;
	}
}
