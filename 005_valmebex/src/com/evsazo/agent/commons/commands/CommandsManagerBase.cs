/*
 * Takes commands from pushed messages that start with "command:" and from a full server pull on
 * pending-task checks, and resolves each to a Command. Commands with a trigger go to the trigger
 * manager, and all others are published to onCommandArrived subscribers. Every status report
 * passes through the six-argument updateCommandStatus, which filters by id, adds header data and
 * rewrites workflow step results, and then through sendCommandStatusToServer, which notifies
 * preUpdateCommandStatus before uploading. reportSuccess and reportFailure wrap that path and then
 * notify afterReportSuccess or afterReportFailure. managerBase and commonTriggerManagerBase stay
 * null until init, and init is also where the two internal observers are subscribed.
 */
using ikvm.extensions;
using java.util;
using org.apache.commons.lang3;
using org.slf4j;
using System;
namespace com.evsazo.agent.commons.commands
{
using CommonTriggerManagerBase = com.evsazo.agent.commons.services.CommonTriggerManagerBase;
using ValrerelObservable = com.evsazo.agent.commons.tools.ValrerelObservable;
using JsonTools = com.evsazo.agent.commons.tools.JsonTools;
using ClientResponseMetaData = com.evsazo.entities.ClientResponseMetaData;
using CommandStatus = com.evsazo.entities.CommandStatus;
using Command = com.evsazo.entities.commands.Command;
using CommandsList = com.evsazo.entities.commands.CommandsList;
using ToastCommand = com.evsazo.entities.commands.ToastCommand;
using Trigger = com.evsazo.entities.commands.Trigger;
using TriggerGeo = com.evsazo.entities.commands.TriggerGeo;
/// <summary>
/// The CommandsManagerBase
/// The that manage the commands.
/// </summary>
/// <version>1.1.1</version>
public abstract class CommandsManagerBase : System.Object
{
	/// <summary>
	/// Static so the nested observer and runnable classes can log through the same logger.
	/// </summary>
	internal static Logger log = LoggerFactory.getLogger(typeof(CommandsManagerBase));
	/// <summary>
	/// Set by init. It provides config, the REST client, the thread executor and the observables.
	/// It is internal so the nested CheckPendingTasksObserver can reach threadExecutor.
	/// </summary>
	internal ManagerBase managerBase;
	/// <summary>
	/// Set by init. It receives stop, remove and trigger registration requests and answers whether
	/// a command is already running.
	/// </summary>
	private CommonTriggerManagerBase commonTriggerManagerBase;
	/// <summary>
	/// The ValrerelObservable for command that arrived. </summary>
	/// <seealso cref= java.util.Observable </seealso>
	public ValrerelObservable onCommandArrived;
	/// <summary>
	/// The ValrerelObservable for after command failure. </summary>
	/// <seealso cref= java.util.Observable </seealso>
	public ValrerelObservable afterReportFailure;
	/// <summary>
	/// The ValrerelObservable for after command success. </summary>
	/// <seealso cref= java.util.Observable </seealso>
	public ValrerelObservable afterReportSuccess;
	/// <summary>
	/// The ValrerelObservable for before update command status. </summary>
	/// <seealso cref= java.util.Observable </seealso>
	public ValrerelObservable preUpdateCommandStatus;
	/// <summary>
	/// The Observer for commands. </summary>
	/// <seealso cref= java.util.Observer </seealso>
	private Observer onMessage;
	/// <summary>
	/// The Observer for checkPendingTask. </summary>
	/// <seealso cref= java.util.Observer </seealso>
	private Observer onCheckPendingTasksEvent;
	public abstract void onPreReboot(CommandAndDeviceCommandId cadci);
	private void handleMessage(string msg)
	{
		// StringUtils.replace removes every occurrence of the prefix, not only the leading one, so
		// "command:{...}" becomes "{...}".
		string json = StringUtils.replace(msg, "command:", "");
		// Parsing happens outside the try, so a malformed body propagates to
		// MessageObserver.update, which logs it. Only a failure while handling is queued for
		// retry.
		HashMap commandMap = (HashMap)JsonTools.get().StrToObj(json, typeof(HashMap));
		try
		{
			this.handleCommandHashMap(commandMap);
		}
		catch (Exception)
		{
			// The stripped JSON is queued with the pending-ops manager as a get-command operation,
			// so it can be replayed later.
			this.managerBase.getPendingOpsManager().addGetCommandOP(json);
			log.error("");
		}
	}
	private void syncCommandsWithServer()
	{
		// The flag defaults to true, so the first pending-task check on a fresh configuration
		// pulls the full command list.
		bool refreshPending = this.managerBase.configManagerCommon.getBoolean("is_command_refresh_pending", true);
		if (refreshPending)
		{
			this.refreshFromServer();
		}
	}
	private void refreshFromServer()
	{
		try
		{
			// Fetches every command for this device id. The cast assumes the REST client returns a
			// CommandsList.
			CommandsList commandsList = (CommandsList) this.managerBase.restClientBase.getDataFromServer("/device/command/getdevicecommands/" + this.managerBase.configManagerCommon.getID(), typeof(CommandsList));
			for (Iterator iterator = commandsList.getCommands().iterator(); iterator.hasNext();)
			{
				Command command = (Command) iterator.next();
				// Each command's own id is used as its device command id, with updated false. As a
				// result, triggered commands that are already running are skipped by
				// handleTriggeredCommand.
				this.handleArrivedCommand(command.getId(), command, false);
			}
			// The flag is cleared only after the whole loop completes. Any exception leaves it
			// true, so the next check pulls and handles the entire list again, including commands
			// that were already handled.
			this.managerBase.configManagerCommon.putBoolean("is_command_refresh_pending", false);
		}
		catch (Exception ex)
		{
			log.error("", ex);
			try
			{
				this.managerBase.configManagerCommon.putBoolean("is_command_refresh_pending", true);
			}
			catch (Exception ex1)
			{
				log.error("", ex1);
			}
		}
	}
	/// <summary>
	/// Handle arrived command.
	/// @throws Exception
	/// </summary>
	/// <param name="devicecommandid"> the devicecommandid </param>
	/// <param name="command"> the command </param>
	/// <param name="updated"> <code> true </code> if the command updated data. </param>
	/// <exception cref="Exception"> </exception>
	/// <seealso cref= java.lang.Exception </seealso>
	public virtual void handleArrivedCommand(string devicecommandid, Command command, bool updated)
	{
		// Passes a null push map, so fireCommandNow receives null headers.
		this.handleArrivedCommand(devicecommandid, command, updated, null);
	}
	/// <summary>
	/// Handle the command hash map.
	/// @throws Exception
	/// </summary>
	/// <param name="hashMap"> the hashMap </param>
	/// <exception cref="Exception"> </exception>
	/// <seealso cref= java.util.HashMap </seealso>
	public virtual void handleCommandHashMap(HashMap hashMap)
	{
		// A null result means the request was fully handled here (stop or remove) or the server
		// reported no such command.
		GetCommandFromServerResult result = this.handleCommandHashMapPreHandleArrivedCommand(hashMap);
		if (result == null)
		{
			return;
		}
		this.handleArrivedCommand(result.devicecommandid, result.command, result.updated, result.commandPushMap);
	}
	/// <summary>
	/// Handle the command hash map
	/// @throws Exception
	/// </summary>
	/// <param name="hashMap"> the <code> HashMap<String, String> </code> map </param>
	public virtual GetCommandFromServerResult handleCommandHashMapPreHandleArrivedCommand(HashMap hashMap)
	{
		// commandid names the command on the server. devicecommandid is the per-device id that
		// later becomes the status path and the id given to onCommandArrived subscribers.
		string commandId = (string) hashMap.get("commandid");
		string devicecommandid = (string) hashMap.get("devicecommandid");
		// Only the presence of the key matters, not its value. Stop and remove are handled before
		// any server fetch, and this path always passes isStart as false.
		if (hashMap.containsKey("COMMAND_STATE_STOPPED"))
		{
			this.handleStartStopCommand(commandId, false);
			return null;
		}
		if (hashMap.containsKey("remove"))
		{
			this.handleRemoveCommand(commandId);
			return null;
		}
		// A null command skips the empty-id check below and continues. handleArrivedCommand then
		// routes it to fireCommandNow.
		Command command = this.getCommandFromServer(commandId);
		if (command != null)
		{
			// A returned command with an empty id is treated as the server having no such command.
			if (StringUtils.isEmpty(command.getId()))
			{
				log.debug("command doesnt exist:" + commandId);
				return null;
			}
		}
		// The presence of an "update" key makes a triggered command report UPDATED and bypass the
		// already-running check.
		bool updated = hashMap.containsKey("update");
		GetCommandFromServerResult result = new GetCommandFromServerResult(this);
		result.updated = updated;
		result.devicecommandid = devicecommandid;
		result.command = command;
		// The whole push map becomes the wrapper's headers, so keys such as "gr" or "dont_report"
		// later change how status is reported.
		result.commandPushMap = hashMap;
		return result;
	}
	public virtual void handleArrivedCommand(string devicecommandid, Command command, bool updated, HashMap commandPushMap)
	{
		// Commands that carry a trigger are registered rather than run. Everything else, including
		// a null command, goes straight to the observers.
		if ((!object.ReferenceEquals(command, null)) && (!object.ReferenceEquals(command.getTrigger(), null)))
		{
			this.handleTriggeredCommand(command, updated);
			return;
		}
		this.fireCommandNow(devicecommandid, command, commandPushMap);
	}
	private void handleStartStopCommand(string commandid, bool isStart)
	{
		this.commonTriggerManagerBase.handleStartStopCommand(commandid, isStart);
	}
	public virtual void handleRemoveCommand(string commandid)
	{
		this.commonTriggerManagerBase.handleRemoveTrigger(commandid);
	}
	private Command getCommandFromServer(string commandId)
	{
		// The command is read from the "command" entry of the response's data map. A missing entry
		// yields null.
		ClientResponseMetaData response = (ClientResponseMetaData) this.managerBase.restClientBase.getDataFromServer("/device2/command/getcommandbyid4/" + commandId + "?deviceid=" + this.managerBase.configManagerCommon.getID(), typeof(ClientResponseMetaData));
		return (Command) response.getData().get("command");
	}
	/// <summary>
	/// Handle a triggered command.
	/// 
	/// @throws Exception
	/// </summary>
	/// <param name="command"> the command </param>
	/// <param name="updated"> <code> true </code> if the command updated data. </param>
	/// <exception cref="Exception"> </exception>
	/// <seealso cref= java.lang.Exception </seealso>
	private void handleTriggeredCommand(Command command, bool updated)
	{
		// A new triggered command starts as READY. Example: an update push gives "UPDATED", and a
		// first arrival gives "READY".
		string status = "READY";
		if (updated)
		{
			status = "UPDATED";
		}
		else
		{
			// Only non-update requests check whether the command is running. A duplicate arrival
			// for a running command is dropped without any status report.
			if (this.commonTriggerManagerBase.isAlreadyRunning(command.getId()))
			{
				log.warn("command " + command.getId() + " already running, ignoring new command request");
				return;
			}
		}
		// The command id also serves as the device command id for triggered commands.
		CommandAndDeviceCommandId commandAndDeviceCommandId = new CommandAndDeviceCommandId(command, command.getId());
		try
		{
			// Status is reported before registration. A reporting error is only logged, and
			// registration still proceeds.
			this.updateCommandStatus(command.getId(), status, "", commandAndDeviceCommandId);
		}
		catch (Exception ex)
		{
			log.error("", ex);
		}
		try
		{
			this.commonTriggerManagerBase.handleCommandTrigger(command, updated);
		}
		catch (Exception ex)
		{
			log.error("", ex);
			try
			{
				// A registration failure is reported as FAILURE, with the exception message as the
				// note.
				this.updateCommandStatus(command.getId(), "FAILURE", ex.getMessage(), commandAndDeviceCommandId);
			}
			catch (Exception ex1)
			{
				log.error("", ex1);
			}
		}
	}
	public virtual void fireCommandNow(string commandID, Command command, HashMap headers)
	{
		// The headers ride on the wrapper so later status reports can read "gr" and "dont_report"
		// from them.
		CommandAndDeviceCommandId commandAndDeviceCommandId = new CommandAndDeviceCommandId(command, commandID);
		commandAndDeviceCommandId.headers = headers;
		this.notifyDoCommand(commandAndDeviceCommandId);
	}
	public virtual void notifyDoCommand(CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		// Nothing here executes the command. The wrapper is only handed to onCommandArrived
		// subscribers.
		this.onCommandArrived.notifyObservers(commandAndDeviceCommandId);
	}
	public virtual void updateCommandStatus(string deviceCommandStatusId, string commandStatus, string note, CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		// An empty command type means no commandtype query parameter is added.
		this.updateCommandStatus(deviceCommandStatusId, commandStatus, note, "", commandAndDeviceCommandId);
	}
	public virtual void reportSuccess(CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		this.reportSuccess(commandAndDeviceCommandId, "");
	}
	public virtual void updateCommandStatus(string deviceCommandStatusId, string commandStatus, string note, string commandType, CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		// Null properties may later be filled from the "gr" header.
		this.updateCommandStatus(deviceCommandStatusId, commandStatus, note, commandType, null, commandAndDeviceCommandId);
	}
	public virtual void updateCommandStatus(string deviceCommandStatusId, string commandStatus, string note, string commandType, HashMap properties, CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		// Unless the OEM flag is on, an id of "ws" (case-insensitive) stops here and no REST call
		// is made.
		if (!this.managerBase.getOEMBoolean("ws_command_response", false))
		{
			if (StringUtils.equalsIgnoreCase(deviceCommandStatusId, "ws"))
			{
				log.debug("command from ws , will not send status via rest");
				return;
			}
		}
		if (!this.managerBase.getOEMBoolean("intent_command_response", false))
		{
			if (StringUtils.equalsIgnoreCase(deviceCommandStatusId, "agent_internal_command"))
			{
				log.debug("command from internal intent , will not send status via rest");
				return;
			}
		}
		log.debug("updating command status: " + deviceCommandStatusId + " , " + commandStatus + " , " + note + " , " + commandType);
		// This null check runs after the id filters, so a null wrapper with id "ws" returns above
		// instead.
		if (commandAndDeviceCommandId == null)
		{
			log.debug("no commandAndDeviceCommandId, will not update status");
			return;
		}
		// The "gr" header is copied only when the caller passed no properties. Caller-supplied
		// properties are left without it.
		if ((!object.ReferenceEquals(commandAndDeviceCommandId.headers, null)) && commandAndDeviceCommandId.headers.containsKey("gr") && object.ReferenceEquals(properties, null))
		{
			properties = new HashMap();
			properties.put("gr", commandAndDeviceCommandId.headers.get("gr"));
		}
		CommandStatus status = new CommandStatus();
		status.setDate(new Date());
		status.setDeviceid(this.managerBase.configManagerCommon.getID());
		status.setStatus(commandStatus);
		status.setProperties(properties);
		status.setNote(note);
		string path = "/device2/command/updatedevicecommandstatus/" + deviceCommandStatusId;
		// Example: id "42" with type "ToastCommand" gives
		// "/device2/command/updatedevicecommandstatus/42?commandtype=ToastCommand".
		if (StringUtils.isNotEmpty(commandType))
		{
			path = path + "?commandtype=" + commandType;
		}
		// For a workflow step, the status object is stored on the wrapper, the caller's status
		// moves to "step_result", and the top-level status becomes a step status. The rewritten
		// status is then sent like any other.
		if ((!object.ReferenceEquals(commandAndDeviceCommandId, null)) && commandAndDeviceCommandId.isFromWorkflow)
		{
			log.debug("from workflow, will not send update");
			commandAndDeviceCommandId.commandStatus = status;
			if (status.getProperties() == null)
			{
				status.setProperties(new HashMap());
			}
			status.getProperties().put("step_result", commandStatus);
			status.setStatus("STEP_DONE");
			if (commandStatus == "FAILURE")
			{
				status.setStatus("STEP_FAILED");
			}
			// "step" and "total" must be present as numeric strings in the properties. Otherwise
			// int.Parse throws, and the exception propagates to the caller.
			string step = (string) status.getProperties().get("step");
			string total = (string) status.getProperties().get("total");
			int totalCount = int.Parse(total);
			int stepIndex = int.Parse(step);
			// Steps are zero-based. Example: step "2" of total "3" gives 2 == 3 - 1, so the status
			// becomes EXECUTED even if it was STEP_FAILED.
			if (stepIndex == totalCount - 1)
			{
				status.setStatus("EXECUTED");
			}
			// With stop-on-failure, a failed step reports FAILURE. This overrides both STEP_FAILED
			// and EXECUTED on the last step.
			if (commandStatus == "FAILURE")
			{
				if ((!object.ReferenceEquals(commandAndDeviceCommandId.workFlowListEntry, null)) && commandAndDeviceCommandId.workFlowListEntry.isStopOnFailure())
				{
					status.setStatus("FAILURE");
				}
			}
		}
		this.sendCommandStatusToServer(status, path, commandAndDeviceCommandId);
	}
	public virtual void sendCommandStatusToServer(CommandStatus commandStatus, string path, CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		try
		{
			HashMap statusUpdate = new HashMap();
			statusUpdate.put("commandStatus", commandStatus);
			statusUpdate.put("commandAndDeviceCommandId", commandAndDeviceCommandId);
			// Subscribers receive the same status instance that is uploaded next. A subscriber
			// error is logged and the upload still happens.
			this.preUpdateCommandStatus.notifyObservers(statusUpdate);
		}
		catch (Exception ex)
		{
			log.error("", ex);
		}
		// This call is outside the try, so REST errors propagate to the caller.
		this.managerBase.restClientBase.updateData(commandStatus, path);
	}
	public virtual void reportFailure(CommandAndDeviceCommandId commandAndDeviceCommandId, java.lang.Exception e)
	{
		string note;
		try
		{
			// The exception is recorded on the wrapper before reporting, so afterReportFailure
			// subscribers can read it.
			commandAndDeviceCommandId.reportedFailure = e;
			note = "";
			// Concatenating with "" turns a null message into an empty note.
			note = note + e.getMessage();
			if (commandAndDeviceCommandId.headers == null)
			{
				commandAndDeviceCommandId.headers = new HashMap();
			}
			if (!object.ReferenceEquals(e, null))
			{
				// The exception class and text are added to the headers, and the headers are sent
				// as status properties. Creating missing headers above ensures these values reach
				// the server.
				commandAndDeviceCommandId.headers.put("exception_class", e.getClass().getCanonicalName());
				commandAndDeviceCommandId.headers.put("exception_trace", e.toString());
			}
			// Failure reports use an empty command type, so the path has no query parameter.
			this.updateCommandStatus(commandAndDeviceCommandId.getDeviceCommandID(), "FAILURE", note, "", commandAndDeviceCommandId.headers, commandAndDeviceCommandId);
		}
		catch (Exception ex)
		{
			log.error("", ex);
		}
		try
		{
			// This is a separate try, so subscribers are notified even when the status upload
			// threw.
			this.afterReportFailure.notifyObservers(commandAndDeviceCommandId);
		}
		catch (Exception ex)
		{
			log.error("", ex);
		}
	}
	public virtual void reportSuccess(CommandAndDeviceCommandId commandAndDeviceCommandId, string _note)
	{
		try
		{
			if (!object.ReferenceEquals(commandAndDeviceCommandId, null))
			{
				// A "dont_report" header suppresses both the status upload and the
				// afterReportSuccess notification.
				if ((!object.ReferenceEquals(commandAndDeviceCommandId.headers, null)) && commandAndDeviceCommandId.headers.containsKey("dont_report"))
				{
					log.debug("not reporting :" + commandAndDeviceCommandId.deviceCommandID);
					return;
				}
			}
		}
		catch (Exception ex)
		{
			log.error("", ex);
		}
		string note = _note;
		string commandType = "";
		try
		{
			if (!object.ReferenceEquals(commandAndDeviceCommandId.command, null))
			{
				if (!object.ReferenceEquals(commandAndDeviceCommandId.command.getCommandData(), null))
				{
					// The command type is the simple class name of the command data. For example,
					// a ToastCommand payload yields "ToastCommand".
					commandType = commandAndDeviceCommandId.command.getCommandData().getClass().getSimpleName();
				}
			}
		}
		catch (Exception ex)
		{
			log.error("", ex);
		}
		try
		{
			// These steps share one try. If the upload throws, the note property and the
			// afterReportSuccess notification are both skipped.
			this.updateCommandStatus(commandAndDeviceCommandId.getDeviceCommandID(), "EXECUTED", note, commandType, commandAndDeviceCommandId.headers, commandAndDeviceCommandId);
			commandAndDeviceCommandId.addInternalStringProp("note", _note);
			this.afterReportSuccess.notifyObservers(commandAndDeviceCommandId);
		}
		catch (Exception ex)
		{
			log.error("", ex);
		}
	}
	/// <summary>
	/// Creates the observables and the two internal observers. The observers are not subscribed
	/// until init.
	/// </summary>
	public CommandsManagerBase()
	{
		this.onCommandArrived = new ValrerelObservable();
		this.afterReportFailure = new ValrerelObservable();
		this.afterReportSuccess = new ValrerelObservable();
		this.preUpdateCommandStatus = new ValrerelObservable();
		this.onMessage = new MessageObserver(this);
		this.onCheckPendingTasksEvent = new CheckPendingTasksObserver(this);
	}
	public virtual void init(ManagerBase managerBase, CommonTriggerManagerBase commonTriggerManagerBase)
	{
		this.managerBase = managerBase;
		this.commonTriggerManagerBase = commonTriggerManagerBase;
		// From here on, pushed messages reach MessageObserver and pending-task events trigger a
		// background server sync.
		managerBase.onGCMMessageObservable.addObserver(this.onMessage);
		managerBase.onCheckPendingTasksEvent.addObserver(this.onCheckPendingTasksEvent);
	}
	public virtual void fireCommandNow(string commandID, Command command, HashMap headers, string action)
	{
		// An existing "action" header is kept. The caller's map is modified in place when it is
		// not null.
		if (headers == null)
		{
			headers = new HashMap();
		}
		if (!headers.containsKey("action"))
		{
			headers.put("action", action);
		}
		this.fireCommandNow(commandID, command, headers);
	}
	public virtual void clearAllCommands()
	{
		this.commonTriggerManagerBase.removeAllTriggers();
	}
	public virtual void createMockTriggeredCommand()
	{
		// Builds a test command with a random UUID id, a toast payload, and a geo trigger of
		// radius 1000 whose enter and exit actions are both ACTION_START.
		Command command = new Command();
		command.setId(UUID.randomUUID().toString());
		{
			command.setCommandData(new ToastCommand("alala lili", ToastCommand.Duration.LENGTH_SHORT));
			TriggerGeo triggerGeo = new TriggerGeo();
			triggerGeo.setLat(java.lang.Double.valueOf(32.020455));
			triggerGeo.setLon(java.lang.Double.valueOf(34.862088));
			triggerGeo.setRadius(1000);
			triggerGeo.setOnEnterAction("ACTION_START");
			triggerGeo.setOnExitAction("ACTION_START");
			Trigger trigger = new Trigger();
			trigger.setTriggerData(triggerGeo);
			command.setTrigger(trigger);
			// Routed with updated false, so a READY status is reported for the random id before
			// the trigger is registered.
			this.handleTriggeredCommand(command, false);
		}
	}
	private void handleMsg(CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		// Only ToastCommand payloads are handled. Any other payload is ignored and no status is
		// reported.
		if (commandAndDeviceCommandId.command.getCommandData() is ToastCommand)
		{
			this.managerBase.handleToast((ToastCommand) commandAndDeviceCommandId.command.getCommandData());
			this.reportSuccess(commandAndDeviceCommandId);
		}
	}
	public virtual void reportFailure(string commandID, java.lang.Exception e)
	{
		// A null command is acceptable because reportFailure reads only the id and headers.
		CommandAndDeviceCommandId commandAndDeviceCommandId = new CommandAndDeviceCommandId(null, commandID);
		this.reportFailure(commandAndDeviceCommandId, e);
	}
	/// <summary>
	/// This method checks if a command need to stop from running.
	/// If it does it return <code> true </code>
	/// 
	/// @throws Exception
	/// </summary>
	/// <param name="commandAndDeviceCommandId"> </param>
	/// <returns> if it run or not. </returns>
	/// <exception cref="Exception"> </exception>
	public virtual bool preHandleCommand(CommandAndDeviceCommandId commandAndDeviceCommandId)
	{
		// The base implementation never asks to stop a command. Subclasses override it to decide.
		return false;
	}
	public virtual void sendStep(string step, string total, string commandID, string note, HashMap properties)
	{
		CommandStatus status = new CommandStatus();
		// The status id includes the version when one is given. Example: command "c1", version
		// "3", device "d9", step "2" gives "c1_3_d9_2", and without a version it gives "c1_d9_2".
		if (!object.ReferenceEquals(properties, null) && !object.ReferenceEquals(properties.get("version"), null))
		{
			status.setId(commandID + "_" + (string) properties.get("version") + "_" + this.managerBase.configManagerCommon.getID() + "_" + step);
		}
		else
		{
			status.setId(commandID + "_" + this.managerBase.configManagerCommon.getID() + "_" + step);
		}
		status.setDate(new Date());
		status.setDeviceid(this.managerBase.configManagerCommon.getID());
		status.setStatus("STEP_DONE");
		status.setCommandid(commandID);
		status.setNote(note);
		HashMap stepProperties = new HashMap();
		stepProperties.put("step", step);
		stepProperties.put("total", total);
		stepProperties.put("step_result", "EXECUTED");
		if (!object.ReferenceEquals(properties, null))
		{
			// Caller properties are added after the defaults, so they can override "step", "total"
			// or "step_result".
			stepProperties.putAll(properties);
		}
		status.setProperties(stepProperties);
		string path = "/device2/command/updatedevicecommandstatus/" + commandID;
		// Sent directly to the REST client, bypassing preUpdateCommandStatus, the id filters and
		// the workflow rewrite.
		this.managerBase.restClientBase.updateData(status, path);
	}
	internal class MessageObserver : System.Object, Observer
	{
		internal readonly CommandsManagerBase outerInstance;

		internal MessageObserver(CommandsManagerBase outerInstance)
		{
			this.outerInstance = outerInstance;
		}

		/// <summary>
		/// A non-string payload fails the cast and is logged. Strings without the "command:" prefix
		/// are ignored.
		/// </summary>
		public void update(Observable observable, object o)
		{
			try
			{
				string message = (string) o;
				if (message.StartsWith("command:", StringComparison.Ordinal))
				{
					outerInstance.handleMessage(message);
				}
			}
			catch (Exception ex)
			{
				CommandsManagerBase.log.error("", ex);
			}
		}
	}
	internal class CheckPendingTasksObserver : System.Object, Observer
	{
		internal readonly CommandsManagerBase outerInstance;

		internal CheckPendingTasksObserver(CommandsManagerBase outerInstance)
		{
			this.outerInstance = outerInstance;
		}

		public void update(Observable observable, object o)
		{
			// The sync runs on the executor rather than on the thread that raised the event.
			outerInstance.managerBase.threadExecutor.execute(new SyncCommandsRunnable(this));
		}
		internal class SyncCommandsRunnable : System.Object, java.lang.Runnable
		{
			internal readonly CheckPendingTasksObserver outerInstance;

			internal SyncCommandsRunnable(CheckPendingTasksObserver outerInstance)
			{
				this.outerInstance = outerInstance;
			}

			public void run()
			{
				try
				{
					outerInstance.outerInstance.syncCommandsWithServer();
				}
				catch (Exception ex)
				{
					CommandsManagerBase.log.error("", ex);
				}
			}
		}
	}
	/// <summary>
	/// Carries the routing decision from handleCommandHashMapPreHandleArrivedCommand to the
	/// four-argument handleArrivedCommand. commandPushMap becomes the wrapper's headers.
	/// </summary>
	public class GetCommandFromServerResult : System.Object
	{
		public bool updated;
		public string devicecommandid;
		public Command command;
		public HashMap commandPushMap;
		internal readonly CommandsManagerBase outerInstance;

		public GetCommandFromServerResult(CommandsManagerBase outerInstance)
		{
			this.outerInstance = outerInstance;
		}
	}
}
}
