/*
 * Coordinates stored triggers for commands and policies. Each one is saved as a TriggerMetaData
 * record through the subclass's storage methods, with the whole Trigger serialized as JSON. A
 * record is started or stopped by passing its deserialized TriggerData to one of four managers,
 * picked by its subtype: geo, wifi, schedule or startup. init must run first: it stores the
 * managers, prepares storage and then initializes each manager with this coordinator. On updates,
 * the old and new trigger data are compared, and a trigger is restarted only when it changed. The
 * record is saved in both cases.
 */
using System.Runtime.CompilerServices;
using com.valrerel.kiosk.commons.entities.policies;
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.services.trigger;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities;
using com.evsazo.entities.commands;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang3;
using org.slf4j;

namespace com.evsazo.agent.commons.services
{
	[SourceFile("CommonTriggerManagerBase.java")]
	public abstract class CommonTriggerManagerBase : Object
	{
		[Modifiers(Modifiers.Public)]
		public ManagerBase managerBase;

		[Modifiers(Modifiers.Public)]
		public GeoFencingManagerBase geoFencingManagerBase;

		[Modifiers(Modifiers.Public)]
		public TriggerWifiManagerBase triggerWifiManagerBase;

		/// <summary>
		/// Together with the two public manager fields, these hold the four managers used by
		/// getTriggerManagerBase; they are assigned only in init.
		/// </summary>
		[Modifiers(Modifiers.Private)]
		private ScheduleManagerBase scheduleManagerBase;

		[Modifiers(Modifiers.Private)]
		private TriggerStartupBase triggerStartupBase;

		internal static Logger log;

		protected internal abstract void initDB();

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(26)]
		public CommonTriggerManagerBase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 131, 66, 104, 104, 104, 105, 137,
			135, 137, 137, 138, 140
		})]
		public virtual void init(ManagerBase managerBase, GeoFencingManagerBase geoFencingManager, TriggerWifiManagerBase triggerWifiManagerBase, ScheduleManagerBase scheduleManagerBase, TriggerStartupBase triggerStartupBase)
		{
			this.managerBase = managerBase;
			geoFencingManagerBase = geoFencingManager;
			this.triggerWifiManagerBase = triggerWifiManagerBase;
			this.scheduleManagerBase = scheduleManagerBase;
			this.triggerStartupBase = triggerStartupBase;
			// Storage is prepared before any manager is initialized with this coordinator.
			initDB();
			geoFencingManager.init(managerBase, this);
			triggerWifiManagerBase.init(managerBase, this);
			scheduleManagerBase.init(managerBase, this);
			triggerStartupBase.init(managerBase, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.lang.Exception"
		})]
		[LineNumberTable(new byte[]
		{
			159, 88, 65, 67, 137, 100, 143, 173,
			137, 100, 141, 203
		})]
		public virtual void handleStartStopCommand(string triggerID, bool isStart)
		{
			// Read before the status update; it is null when no record exists for the ID.
			TriggerData triggerDataById = getTriggerDataById(triggerID);
			if (isStart)
			{
				updateDBTriggerStatus(triggerID, "COMMAND_STATE_ACTIVE");
			}
			else
			{
				updateDBTriggerStatus(triggerID, "COMMAND_STATE_STOPPED");
			}
			TriggerManagerBase triggerManagerBase = getTriggerManagerBase(triggerDataById);
			if (isStart)
			{
				// Starting re-adds the stored trigger with its own data and the start flag true.
				triggerManagerBase.handleTriggerAddedOrUpdated(triggerID, triggerDataById, isStart, false);
			}
			else
			{
				triggerManagerBase.handleTriggerRemove(triggerID, triggerDataById);
			}
		}

		public abstract TriggerMetaData getTriggerMetaDataByID(string str);

		[Signature("()Ljava/util/List<Lcom/evsazo/agent/commons/model/TriggerMetaData;>;")]
		protected internal abstract List getPolicyTriggerMetaDatas();

		public abstract void removeFromDB(string str);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 70, 130, 104, 156, 191, 0, 3,
			99, 146, 131
		})]
		public virtual void removeAllTriggers()
		{
			// Each removal that throws IOException is logged and the loop continues; any other
			// exception ends the loop.
			List triggerMetaDatas = getTriggerMetaDatas();
			Iterator iterator = triggerMetaDatas.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				TriggerMetaData triggerMetaData = (TriggerMetaData)iterator.next();
				try
				{
					handleRemoveTrigger(triggerMetaData.triggerID);
				}
				catch (IOException e)
				{
					log.error("", e);
				}
			}
		}

		protected internal abstract void updateDBTriggerStatus(string str1, string str2);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			159, 96, 130, 105, 168, 107
		})]
		public virtual void handleRemoveTrigger(string triggerID)
		{
			// The trigger data must be read before the record is deleted, since a later lookup
			// would return null and removeTrigger would only log a warning.
			TriggerData triggerDataById = getTriggerDataById(triggerID);
			removeFromDB(triggerID);
			removeTrigger(triggerID, triggerDataById);
		}

		public abstract void save(TriggerMetaData tmd);

		[Signature("()Ljava/util/List<Lcom/evsazo/agent/commons/model/TriggerMetaData;>;")]
		protected internal abstract List getTriggerMetaDatas();

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 73, 130, 105, 100, 131, 127, 22,
			163
		})]
		public virtual bool isAlreadyRunning(string id)
		{
			// Example: a state of "command_state_stopped" gives false, while
			// "COMMAND_STATE_ACTIVE" or a null state gives true; an unknown ID gives false.
			TriggerMetaData triggerMetaData = getTriggerMetaDataByID(id);
			if (triggerMetaData == null)
			{
				return false;
			}
			string triggerState = triggerMetaData.getTriggerState();
			if (StringUtils.equalsIgnoreCase((CharSequence)triggerState, (CharSequence)"COMMAND_STATE_STOPPED"))
			{
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 117, 161, 67, 99, 103, 110, 100,
			115, 114, 105, 177, 145, 116, 133, 206,
			136, 100, 130, 127, 19, 105, 138, 154
		})]
		[Throws(new string[] {
			"java.lang.Exception"
		})]
		public virtual void handleCommandTrigger(Command command, bool updated)
		{
			// Stays true for new commands (updated false), so they are always considered for
			// starting.
			bool restart = true;
			TriggerData triggerData;
			if (updated)
			{
				triggerData = getTriggerDataById(command.getId());
				// For an update, a missing record means the trigger is gone; a first-time-only
				// startup trigger gets its own message.
				if (triggerData == null)
				{
					TriggerData newTriggerData = command.getTrigger().getTriggerData();
					if (newTriggerData is TriggerStartup)
					{
						TriggerStartup triggerStartup = (TriggerStartup)newTriggerData;
						if (triggerStartup.isFirstTimeonly())
						{
							throw new Exception("Startup Trigger already done");
						}
					}
					throw new Exception("Trigger already removed");
				}
				// Unchanged trigger data leaves the running trigger alone, but the command is
				// still saved so its stored action data and state are refreshed.
				if (!triggerData.checkIfHasChanges(command.getTrigger().getTriggerData()))
				{
					restart = false;
				}
				else
				{
					// Changed data stops the old trigger before the new version is saved and
					// started.
					removeTrigger(command.getId(), triggerData);
				}
			}
			saveCommandToDB(command);
			if (!restart)
			{
				return;
			}
			string state = command.getState();
			// Only commands whose state equals active, ignoring case, are started here.
			if (StringUtils.isNotEmpty((CharSequence)state) && StringUtils.equalsIgnoreCase((CharSequence)state, (CharSequence)"COMMAND_STATE_ACTIVE"))
			{
				Trigger trigger = command.getTrigger();
				triggerData = trigger.getTriggerData();
				getTriggerManagerBase(triggerData).handleTriggerAddedOrUpdated(command.getId(), triggerData, true, false);
			}
		}

		/// <summary>
		/// Empty hook that subclasses may override to do periodic work.
		/// </summary>
		[LineNumberTable(305)]
		public virtual void onPendingTasksTick()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 105, 130, 104, 156, 191, 0, 3,
			99, 146, 99
		})]
		public virtual void removePolicyTriggers()
		{
			// Removes only the records that the subclass returns as policy triggers; IOException
			// failures are logged per record.
			List policyTriggerMetaDatas = getPolicyTriggerMetaDatas();
			Iterator iterator = policyTriggerMetaDatas.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				TriggerMetaData triggerMetaData = (TriggerMetaData)iterator.next();
				try
				{
					handleRemoveTrigger(triggerMetaData.triggerID);
				}
				catch (IOException e)
				{
					log.error("", e);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/PolicyMetaData;>;)V")]
		[LineNumberTable(new byte[]
		{
			159, 108, 98, 167, 156, 191, 0, 3,
			98, 145, 99
		})]
		public virtual void handlePolicyTriggers(List policyMetaDatas)
		{
			// Existing policy triggers are removed first, so the given list replaces the stored
			// set. handlePolicyTrigger then normally finds no record and starts each trigger
			// fresh.
			removePolicyTriggers();
			Iterator iterator = policyMetaDatas.iterator();
			while (true)
			{
				if (!iterator.hasNext())
				{
					break;
				}
				PolicyMetaData policyMetaData = (PolicyMetaData)iterator.next();
				try
				{
					handlePolicyTrigger(policyMetaData);
				}
				catch (global::System.Exception ex)
				{
					// A failing policy is logged and the remaining policies are still processed.
					Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (e == null)
					{
						throw;
					}
					log.error("", e);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			159, 123, 130, 137, 100, 131, 127, 11,
			156, 144
		})]
		public virtual TriggerData getTriggerDataById(string triggerID)
		{
			// Returns null when no record exists, which callers use to tell new triggers from
			// stored ones.
			TriggerMetaData triggerMetaData = getTriggerMetaDataByID(triggerID);
			if (triggerMetaData == null)
			{
				return null;
			}
			log.debug(new StringBuilder().append("triggerMetaDataByID.triggerData: ").append(triggerMetaData.triggerData).toString());
			// The stored JSON holds the whole Trigger, as written by the save methods, so it is
			// parsed back as a Trigger and then unwrapped.
			Trigger trigger = (Trigger)JsonTools.get().StrToObj(triggerMetaData.triggerData, ClassLiteral<Trigger>.Value);
			log.debug("after triggerData ");
			return trigger.getTriggerData();
		}

		[Signature("(Ljava/lang/String;)Ljava/util/List<Lcom/evsazo/agent/commons/model/TriggerMetaData;>;")]
		public abstract List getTriggerMetaDataByTriggerType(string str);

		[Signature("(Ljava/lang/String;)Ljava/util/List<Lcom/evsazo/agent/commons/model/TriggerMetaData;>;")]
		public abstract List getActiveTriggerMetaDataByTriggerType(string str);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 94, 162, 100, 127, 8, 130, 145
		})]
		private void removeTrigger(string triggerID, TriggerData triggerData)
		{
			// Without trigger data no manager can be picked, so the call only logs a warning.
			if (triggerData == null)
			{
				log.warn(new StringBuilder().append("trigger data is null, cant remove trigger. triggerID: ").append(triggerID).toString());
				return;
			}
			getTriggerManagerBase(triggerData).handleTriggerRemove(triggerID, triggerData);
		}

		public abstract void printTriggers();

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			159, 82, 162, 103, 109, 114, 104, 140,
			114, 104, 124, 109, 126, 172, 106
		})]
		public virtual void saveCommandToDB(Command command)
		{
			TriggerMetaData triggerMetaData = new TriggerMetaData();
			// The command ID becomes the record key, which is the same ID later passed to
			// getTriggerDataById and removeFromDB.
			triggerMetaData.triggerID = command.getId();
			string actionData = JsonTools.get().ObjToString(command.getCommandData());
			triggerMetaData.actionData = actionData;
			triggerMetaData.actionType = "command";
			string triggerData = JsonTools.get().ObjToString(command.getTrigger());
			triggerMetaData.triggerData = triggerData;
			// Stores the simple class name of the TriggerData subtype, for example TriggerGeo for
			// a geo trigger.
			triggerMetaData.triggerType = Object.instancehelper_getClass(command.getTrigger().getTriggerData()).getSimpleName();
			triggerMetaData.triggerState = command.getState();
			// A null or empty state is stored as active.
			if (StringUtils.isEmpty((CharSequence)triggerMetaData.triggerState))
			{
				triggerMetaData.triggerState = "COMMAND_STATE_ACTIVE";
			}
			save(triggerMetaData);
		}

		public abstract void updateDBTriggerField(string str1, string str2, string str3);

		[LineNumberTable(new byte[]
		{
			159, 127, 162, 105, 104, 105, 104, 105,
			104, 105, 136
		})]
		private TriggerManagerBase getTriggerManagerBase(TriggerData triggerData)
		{
			// Subtype checks in fixed order; any other subtype yields null.
			if (triggerData is TriggerGeo)
			{
				return geoFencingManagerBase;
			}
			if (triggerData is TriggerWifi)
			{
				return triggerWifiManagerBase;
			}
			if (triggerData is TriggerSchedule)
			{
				return scheduleManagerBase;
			}
			if (triggerData is TriggerStartup)
			{
				return triggerStartupBase;
			}
			return null;
		}

		public abstract void handlePolicyTriggerEvent(Policy p, bool b);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 102, 98, 99, 115, 100, 116, 133,
			243, 69, 136, 100, 162, 104, 104, 105,
			119
		})]
		[Throws(new string[] {
			"java.lang.Exception"
		})]
		public virtual void handlePolicyTrigger(PolicyMetaData policyMetaData)
		{
			bool restart = true;
			// The policy ID serves as the trigger ID for lookup, removal and saving.
			TriggerData triggerData = getTriggerDataById(policyMetaData.getPolicy().getPolicyId());
			if (triggerData != null)
			{
				if (!triggerData.checkIfHasChanges(policyMetaData.getTrigger().getTriggerData()))
				{
					restart = false;
				}
				else
				{
					removeTrigger(policyMetaData.getPolicy().getPolicyId(), triggerData);
				}
			}
			savePolicyToDB(policyMetaData);
			if (!restart)
			{
				return;
			}
			Trigger trigger = policyMetaData.getTrigger();
			triggerData = trigger.getTriggerData();
			TriggerManagerBase triggerManagerBase = getTriggerManagerBase(triggerData);
			triggerManagerBase.handleTriggerAddedOrUpdated(policyMetaData.getPolicy().getPolicyId(), triggerData, true, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {
			"java.io.IOException"
		})]
		[LineNumberTable(new byte[]
		{
			159, 77, 98, 103, 114, 114, 104, 140,
			114, 104, 124, 140, 106
		})]
		public virtual void savePolicyToDB(PolicyMetaData policyMetaData)
		{
			TriggerMetaData triggerMetaData = new TriggerMetaData();
			triggerMetaData.triggerID = policyMetaData.getPolicy().getPolicyId();
			string actionData = JsonTools.get().ObjToString(policyMetaData.getPolicy());
			triggerMetaData.actionData = actionData;
			triggerMetaData.actionType = "policy";
			string triggerData = JsonTools.get().ObjToString(policyMetaData.getTrigger());
			triggerMetaData.triggerData = triggerData;
			triggerMetaData.triggerType = Object.instancehelper_getClass(policyMetaData.getTrigger().getTriggerData()).getSimpleName();
			// Policy records are always stored as active, regardless of any state in the policy.
			triggerMetaData.triggerState = "COMMAND_STATE_ACTIVE";
			save(triggerMetaData);
		}

		[LineNumberTable(34)]
		static CommonTriggerManagerBase()
		{
			// One logger shared by all instances, set when the class is first used.
			log = LoggerFactory.getLogger(ClassLiteral<CommonTriggerManagerBase>.Value);
		}
	}
}
