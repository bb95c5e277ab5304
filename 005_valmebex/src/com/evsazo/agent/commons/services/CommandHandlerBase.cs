/*
 * Connects an abstract command handler to the commands manager's onCommandArrived observable and
 * runs each arriving command through a fixed flow. The nested observer casts the notification data
 * to a command and calls handleCommand. handleCommand asks the subclass through isMyCommand
 * whether to act, then calls preHandleCommand and processCommand. It reports success or failure
 * either to the pending-ops manager or to the commands manager. init must run before any command
 * arrives, because handleCommand relies on the managerBase and commandsManagerBase fields that
 * init sets.
 */
using System.Runtime.CompilerServices;
using com.evsazo.agent.commons.commands;
using com.evsazo.agent.commons.services;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.lang;
using java.util;
using org.slf4j;

namespace com.evsazo.agent.commons.services
{
	[SourceFile("CommandHandlerBase.java")]
	public abstract class CommandHandlerBase : Object
	{
		/// <summary>
		/// One logger shared by all handlers and by the nested observer; it is assigned once in the
		/// static constructor.
		/// </summary>
		internal static Logger log;

		/// <summary>
		/// Created in the constructor but only subscribed in init, so no command reaches this
		/// handler before init runs.
		/// </summary>
		private Observer onCommand;

		[Modifiers(Modifiers.Public)]
		public CommandsManagerBase commandsManagerBase;

		[Modifiers(Modifiers.Public)]
		public ManagerBase managerBase;

		public abstract bool isMyCommand(CommandAndDeviceCommandId cadci);

		[Throws(new string[] {
			"java.lang.Exception"
		})]
		public abstract bool processCommand(CommandAndDeviceCommandId cadci);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 139, 98, 201
		})]
		public CommandHandlerBase()
		{
			onCommand = new CommandObserver(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 134, 98, 104, 109, 121
		})]
		public virtual void init(ManagerBase managerBase)
		{
			this.managerBase = managerBase;
			commandsManagerBase = managerBase.getCommandsManager();
			// From here on, every command arriving at the commands manager is passed to this
			// handler, which filters it through isMyCommand.
			commandsManagerBase.onCommandArrived.addObserver((Observer)onCommand);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 132, 98, 106, 110, 99, 100, 137,
			233, 70, 115, 131, 132, 255, 6, 79,
			227, 52, 98, 105, 115, 130, 104, 137,
			140, 110, 177
		})]
		[Throws(new string[] {
			"java.lang.Exception"
		})]
		protected internal virtual void handleCommand(CommandAndDeviceCommandId commandAndDeviceCommandId)
		{
			try
			{
				// Commands this handler does not claim are ignored, and nothing is reported for
				// them.
				if (isMyCommand(commandAndDeviceCommandId))
				{
					// When preHandleCommand returns true, processCommand is skipped and resultSend
					// stays false.
					bool reported = commandsManagerBase.preHandleCommand(commandAndDeviceCommandId);
					bool resultSend = false;
					if (!reported)
					{
						// A true result means processCommand already sent its own result, so the
						// generic success report below is skipped.
						resultSend = processCommand(commandAndDeviceCommandId);
					}
					// Pending-op commands always go to the pending-ops manager, which also
					// receives resultSend to decide what else to report.
					if (commandAndDeviceCommandId.isFromPendingOp)
					{
						managerBase.getPendingOpsManager().handleCommandSuccess(commandAndDeviceCommandId, resultSend);
					}
					else if (!resultSend)
					{
						// Example: processCommand returns false for a normal command, so
						// reportSuccess sends the default success.
						commandsManagerBase.reportSuccess(commandAndDeviceCommandId);
					}
				}
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (e == null)
				{
					throw;
				}
				// Failures of pending-op commands go only to the pending-ops manager; they are
				// neither reported nor logged here.
				if (commandAndDeviceCommandId.isFromPendingOp)
				{
					managerBase.getPendingOpsManager().handleFailedCommand(commandAndDeviceCommandId, e);
					return;
				}
				// Stores the original exception before any replacement, so reportedFailure keeps
				// the real cause.
				commandAndDeviceCommandId.reportedFailure = e;
				if (e is NullPointerException)
				{
					// A NullPointerException is reported as a generic "Unknown error", and this
					// replacement is also what the log line below records.
					e = new Exception("Unknown error");
				}
				commandsManagerBase.reportFailure(commandAndDeviceCommandId, e);
				log.error("", e);
			}
		}

		[LineNumberTable(14)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		static CommandHandlerBase()
		{
			log = LoggerFactory.getLogger(ClassLiteral<CommandHandlerBase>.Value);
		}

		[EnclosingMethod(null, null, null)]
		[SourceFile("CommandHandlerBase.java")]
		[Implements(new string[] {
			"java.util.Observer"
		})]
		[Signature("Ljava/lang/Object;Ljava/util/Observer;")]
		internal class CommandObserver : Object, Observer
		{
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			[Signature("Lcom/evsazo/agent/commons/services/CommandHandlerBase;")]
			internal CommandHandlerBase handler;

			[LineNumberTable(17)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			[Signature("(Lcom/evsazo/agent/commons/services/CommandHandlerBase;)V")]
			internal CommandObserver(CommandHandlerBase handler)
			{
				this.handler = handler;
			}

			[LineNumberTable(new byte[]
			{
				159, 137, 130, 191, 10, 3, 98, 177
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void update(Observable observable, object data)
			{
				try
				{
					// Exceptions from handleCommand that map to Java exceptions are logged here
					// instead of being passed back to the notifying observable.
					handler.handleCommand((CommandAndDeviceCommandId)data);
				}
				catch (global::System.Exception ex)
				{
					Exception e = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (e == null)
					{
						throw;
					}
					CommandHandlerBase.log.error("", e);
				}
			}
		}
	}
}
