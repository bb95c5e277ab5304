using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.commands;
using com.valrerel.kiosk.commons.entities.policies;
using ikvm.@internal;
using java.lang;
using java.util;
using org.slf4j;

namespace com.evsazo.agent.commons.services.trigger
{
	/// <summary>
	/// Base of the per-type trigger managers (geo, Wi-Fi, schedule, startup). CommonTriggerManagerBase
	/// stores the triggers and hands each one to the manager of its type; the manager watches its
	/// condition and, when it is met, runs the stored action (a command or a policy).
	/// </summary>
	public abstract class TriggerManagerBase : Object
	{
		internal static Logger log = LoggerFactory.getLogger(typeof(TriggerManagerBase));

		public const string TRIGGER_STATE_IN_RANGE = "IN_RANGE";

		public const string TRIGGER_STATE_OUT_OF_RANGE = "OUT_OF_RANGE";

		public ManagerBase managerBase;

		public CommonTriggerManagerBase commonTriggerManagerBase;

		/// <summary>
		/// The simple class name of the trigger data this manager handles ("TriggerSchedule", ...),
		/// as CommonTriggerManagerBase stores it in the trigger type column.
		/// </summary>
		protected internal abstract string getTriggerType();

		public abstract void handleTriggerAddedOrUpdated(string triggerID, TriggerData triggerData, bool isStart, bool fromStartup);

		public abstract void handleTriggerRemove(string triggerID, TriggerData triggerData);

		public virtual void init(ManagerBase managerBase, CommonTriggerManagerBase commonTriggerManagerBase)
		{
			this.managerBase = managerBase;
			this.commonTriggerManagerBase = commonTriggerManagerBase;
		}

		/// <summary>
		/// Starts again every active stored trigger of this manager's type, as after a restart.
		/// </summary>
		public virtual void handleTriggerManagerReady()
		{
			List triggers = commonTriggerManagerBase.getActiveTriggerMetaDataByTriggerType(getTriggerType());
			if (triggers == null)
			{
				return;
			}
			Iterator iterator = triggers.iterator();
			while (iterator.hasNext())
			{
				TriggerMetaData triggerMetaData = (TriggerMetaData)iterator.next();
				try
				{
					Trigger trigger = (Trigger)JsonTools.get().StrToObj(triggerMetaData.triggerData, ClassLiteral<Trigger>.Value);
					handleTriggerAddedOrUpdated(triggerMetaData.triggerID, trigger.getTriggerData(), true, true);
				}
				catch (System.Exception ex)
				{
					log.error("", ex);
				}
			}
		}

		/// <summary>
		/// Whether the trigger's action may run now; by default it always may.
		/// </summary>
		protected internal virtual bool checkExecCondition(TriggerData triggerData)
		{
			return true;
		}

		/// <summary>
		/// The trigger entered (inRange) or left its range: the new state is kept in
		/// TRIGGER_MORE_DATA1 and the matching action runs.
		/// </summary>
		protected internal virtual void handleOnTriggerWithRangeStateChanged(TriggerMetaData triggerMetaData, bool inRange, HashMap props)
		{
			string state = inRange ? TRIGGER_STATE_IN_RANGE : TRIGGER_STATE_OUT_OF_RANGE;
			commonTriggerManagerBase.updateDBTriggerField(triggerMetaData.triggerID, TriggerDBSchema.TRIGGER_MORE_DATA1, state);
			triggerMetaData.triggerMoreData1 = state;
			doActualTriggerAction(triggerMetaData, inRange, props);
		}

		/// <summary>
		/// Runs the stored action: a command row fires its command with the trigger's enter or exit
		/// action in the "action" header; a policy row hands the policy to handlePolicyTriggerEvent.
		/// </summary>
		protected internal virtual void doActualTriggerAction(TriggerMetaData triggerMetaData, bool isEnter, HashMap props)
		{
			Trigger trigger = (Trigger)JsonTools.get().StrToObj(triggerMetaData.triggerData, ClassLiteral<Trigger>.Value);
			TriggerData triggerData = trigger == null ? null : trigger.getTriggerData();
			string action = null;
			if (triggerData is TriggerRange)
			{
				action = isEnter ? ((TriggerRange)triggerData).getOnEnterAction() : ((TriggerRange)triggerData).getOnExitAction();
			}
			if (String.instancehelper_equalsIgnoreCase("policy", triggerMetaData.actionType))
			{
				Policy policy = (Policy)JsonTools.get().StrToObj(triggerMetaData.actionData, ClassLiteral<Policy>.Value);
				commonTriggerManagerBase.handlePolicyTriggerEvent(policy, isEnter);
				return;
			}
			CommandData commandData = (CommandData)JsonTools.get().StrToObj(triggerMetaData.actionData, ClassLiteral<CommandData>.Value);
			Command command = new Command();
			command.setId(triggerMetaData.triggerID);
			command.setCommandData(commandData);
			managerBase.getCommandsManager().fireCommandNow(triggerMetaData.triggerID, command, props, action);
		}
	}
}
