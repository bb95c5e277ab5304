/*
 * Keeps a persistent queue of pending operations (remote commands to run, commands fetched from
 * the server, and network sends) and retries them on a timer until each succeeds or runs out of
 * time. Storage, the timer and status updates are abstract, so a subclass supplies them. Ops enter
 * through addDoCommandOpToDB, addGetCommandOP or addNetworkOp, which fill in a record, store it
 * and start the timer. Each tick from managerBase's onCheckPendingTasksTick runs tick() on
 * managerBase.threadExecutor. tick() drops expired ops, skips ops not yet due, marks the rest
 * running and sends each to a handler by opType. init must run first, because every path reads
 * managerBase.
 */
using com.evsazo.agent.commons.commands;
using com.evsazo.agent.commons.model;
using com.evsazo.agent.commons.tools;
using ikvm.@internal;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.slf4j;

namespace com.evsazo.agent.commons.services
{
    public abstract class PendingOpsManagerBase : Object
    {
        internal static Logger log;

        /// <summary>
        /// Set only by init; the add, tick and handler paths all dereference it, so none of them
        /// may run before init.
        /// </summary>
        protected internal ManagerBase managerBase;

        /// <summary>
        /// One observer is created per instance and registered in init, so each tick schedules
        /// exactly one tick() on this manager.
        /// </summary>
        private Observer onCheckPendingTasksTick;

        static PendingOpsManagerBase()
        {
            log = LoggerFactory.getLogger(ClassLiteral<PendingOpsManagerBase>.Value);
        }

        public PendingOpsManagerBase()
        {
            this.onCheckPendingTasksTick = new PendingTasksTickObserver(this);
        }

        protected internal abstract void clearAllStates();

        protected internal abstract java.util.List getAllPendingTasks();

        protected internal abstract com.evsazo.agent.commons.model.PendingOpDBRecordData getPendingOpDBRecordDataByID(string str);

        protected internal abstract void initDB();

        protected internal abstract void insertPendingOp(com.evsazo.agent.commons.model.PendingOpDBRecordData podbrd);

        protected internal abstract void removeOpFromDBByID(string str);

        protected internal abstract void startTimer();

        protected internal abstract void cancelTimer();

        /// <summary>
        /// Called from tick() as updateStatus(opID, state) with "CURR_STATE_RUNNING"; tick() then
        /// skips any op whose currState matches that value, ignoring case.
        /// </summary>
        protected internal abstract void updateStatus(string str1, string str2);

        /// <summary>
        /// Called with an opID after each failed run. isTimedUp and isTimeToRetry read
        /// opLastAttempt and currWaitInterval, so this call sets when the next retry or expiry
        /// falls.
        /// </summary>
        protected internal abstract void updateFailedAttempt(string str);

        public virtual void init(ManagerBase managerBase)
        {
            log.debug("initializing PendingOpsManager");
            this.managerBase = managerBase;
            // The storage must be ready before clearAllStates and getAllPendingTasks touch it.
            this.initDB();
            try
            {
                // A failure here is logged and init goes on, so the observer is still registered
                // and the timer can still start.
                this.clearAllStates();
            }
            catch (System.Exception ex)
            {
                // Converts the .NET exception to a Java Exception; if it does not map, the
                // original is rethrown unchanged.
                Exception mapped = ByteCodeHelper.MapException<Exception>(ex,
                    ByteCodeHelper.MapFlags.None);
                if (mapped == null)
                {
                    throw;
                }

                log.error("", mapped);
            }

            // From here on, every tick on managerBase schedules a tick() on the thread executor.
            managerBase.onCheckPendingTasksTick.addObserver(this.onCheckPendingTasksTick);
            // Restarts the timer for ops already stored before this run; an empty store leaves the
            // timer off.
            this.startTimerIfAnyPendingOps();
        }

        /// <summary>
        /// The counterpart of afterOpRemoved: the timer runs only while at least one op is stored.
        /// </summary>
        protected internal virtual void startTimerIfAnyPendingOps()
        {
            java.util.List allPendingTasks = this.getAllPendingTasks();
            if (allPendingTasks.size() > 0)
            {
                this.startTimer();
            }
        }

        /// <summary>
        /// Stores a failed command for retry, keyed by its command id. ttl, the start interval, the
        /// exponent and the max wait are copied into the record. exception supplies the message
        /// kept as lastError.
        /// </summary>
        public virtual void addDoCommandOpToDB(CommandAndDeviceCommandId commandAndDeviceCommandId, bool isNetwork, long ttl, long startIntervalDurationMilliseconds, float download_file_retry_interval_exponent, int download_file_retry_max_wait_interval, Exception exception)
        {
            PendingOpDBRecordData pendingOpDBRecordDataById = this.getPendingOpDBRecordDataByID(commandAndDeviceCommandId.getCommand().getId());
            if (pendingOpDBRecordDataById != null)
            {
                log.debug("pending op: doCommand of " + commandAndDeviceCommandId.getCommand().getId() + " already registered");
                // A repeat for an id already queued counts as one more failed attempt. It may
                // remove the op and report failure instead of adding a duplicate.
                this.handleFailedCommand(commandAndDeviceCommandId, exception);
            }
            else
            {
                HashMap hashMap = new HashMap();
                // The message is saved in extra so tick() can rebuild an Exception and report it
                // if the op later expires.
                hashMap.put("lastError", Throwable.instancehelper_getMessage(exception));

                PendingOpDBRecordData pendingOpDBRecordData = new PendingOpDBRecordData();
                pendingOpDBRecordData.isNetwork = isNetwork ? 1 : 0;

                string objStr = JsonTools.get().ObjToString(commandAndDeviceCommandId);
                pendingOpDBRecordData.opData = objStr;
                pendingOpDBRecordData.opID = commandAndDeviceCommandId.getCommand().getId();
                // opLastAttempt is set to now, so the first retry waits a full interval. With
                // startIntervalDurationMilliseconds = 5000 and the op added at time T,
                // isTimeToRetry first returns true at T + 5000.
                pendingOpDBRecordData.opLastAttempt = Long.valueOf(java.lang.System.currentTimeMillis());
                pendingOpDBRecordData.opOriginTime = Long.valueOf(java.lang.System.currentTimeMillis());
                pendingOpDBRecordData.opTTL = Long.valueOf(ttl);
                pendingOpDBRecordData.opType = "doCommand";
                pendingOpDBRecordData.currWaitInterval = startIntervalDurationMilliseconds;
                pendingOpDBRecordData.intervalExponent = download_file_retry_interval_exponent;
                pendingOpDBRecordData.maxWaitInterval = download_file_retry_max_wait_interval;

                string extraStr = JsonTools.get().ObjToString(hashMap);
                pendingOpDBRecordData.extra = extraStr;

                // A zero exponent or max wait is replaced with a default in addOpToDB.
                this.addOpToDB(pendingOpDBRecordData);
            }
        }

        public virtual void addGetCommandOP(string hashMapJsonStr)
        {
            string opType = "getcommand";
            // An empty id makes addOp assign a random UUID. isNetwork is set to 1, so this op is
            // skipped while the network is down.
            this.addOp(hashMapJsonStr, opType, "");
        }

        public virtual void addNetworkOp(string path, string body, string pendingOPID)
        {
            PendingOpMetaDataNetwork pendingOpMetaDataNetwork =
                new PendingOpMetaDataNetwork(path, body);
            string opDataStr = JsonTools.get().ObjToString(
                    pendingOpMetaDataNetwork);
            // The class's canonical name is the opType; handlePendingOp compares against that same
            // name to send the op to handleNetworkOp.
            string opType =
                Object.instancehelper_getClass(pendingOpMetaDataNetwork).getCanonicalName();
            this.addOp(opDataStr, opType, pendingOPID);
        }

        /// <summary>
        /// Reports success first, then removes the op by command id. Removing it may cancel the
        /// timer if the queue becomes empty. The reported flag is not read.
        /// </summary>
        public virtual void handleCommandSuccess(CommandAndDeviceCommandId commandAndDeviceCommandId,
            bool reported)
        {
            this.managerBase.getCommandsManager().reportSuccess(commandAndDeviceCommandId);
            this.removePendingOpFromDB(commandAndDeviceCommandId.getCommand().getId());
        }

        /// <summary>
        /// The failed attempt is recorded before the record is read back, so isTimedUp sees the
        /// updated opLastAttempt.
        /// </summary>
        public virtual void handleFailedCommand(CommandAndDeviceCommandId commandAndDeviceCommandId, Exception e)
        {
            this.updateFailedAttempt(commandAndDeviceCommandId.getCommand().getId());
            var pendingOpDBRecordData =
                this.getPendingOpDBRecordDataByID(commandAndDeviceCommandId.getCommand().getId());
            // Gives up when the command asks to stop retrying or its time is up. Otherwise the op
            // stays stored and is retried by tick() once it is due.
            if (commandAndDeviceCommandId.isStopRetrying() || this.isTimedUp(pendingOpDBRecordData))
            {
                this.removePendingOpFromDB(pendingOpDBRecordData.opID);
                this.managerBase.getCommandsManager().reportFailure(commandAndDeviceCommandId,
                    e);
            }
        }

        /// <summary>
        /// Shared by getcommand and network ops. Both always count as network ops and get a fixed
        /// TTL and max wait, plus a start interval read from config.
        /// </summary>
        private void addOp(string opDataStr, string opType, string pendingOPID)
        {
            PendingOpDBRecordData pendingOpDBRecordData =
                new PendingOpDBRecordData();
            pendingOpDBRecordData.isNetwork = 1;
            pendingOpDBRecordData.opData = opDataStr;
            pendingOpDBRecordData.opID = pendingOPID;
            // A null or empty id gets a random UUID, so each such op gets its own key.
            if (string.IsNullOrEmpty(pendingOpDBRecordData.opID))
            {
                pendingOpDBRecordData.opID = UUID.randomUUID().toString();
            }

            // A zero last attempt makes the op due at once. For example, with currWaitInterval =
            // 60000, the due time is 0 + 60000, which is long past now. In isTimedUp,
            // opLastAttempt - opOriginTime is negative until the first failed attempt is recorded.
            pendingOpDBRecordData.opLastAttempt =
                Long.valueOf(0L);
            pendingOpDBRecordData.opOriginTime = Long.valueOf(
                java.lang.System.currentTimeMillis());
            // This TTL is below Long.MAX_VALUE, so in isTimedUp it replaces the
            // max_pending_op_interval config value.
            pendingOpDBRecordData.opTTL = Long.valueOf(2419200000L);
            pendingOpDBRecordData.maxWaitInterval = 172800000L;
            pendingOpDBRecordData.opType = opType;
            pendingOpDBRecordData.currWaitInterval = this.managerBase.configManagerCommon.getInt(
                "pending_tasks_interval", ConfigManagerCommon.DEFAULT_PENDING_TASKS_INTERVAL);
            this.addOpToDB(pendingOpDBRecordData);
        }

        /// <summary>
        /// Each insert goes through here, so the defaults below apply to every op.
        /// </summary>
        protected internal virtual void addOpToDB(PendingOpDBRecordData pendingOpDBRecordData)
        {
            // An exponent of 0 is treated as unset and becomes 2.
            if (pendingOpDBRecordData.intervalExponent == 0f)
            {
                pendingOpDBRecordData.intervalExponent = 2f;
            }

            // A max wait of 0 is treated as unset and becomes Integer.MAX_VALUE milliseconds.
            if (pendingOpDBRecordData.maxWaitInterval == 0L)
            {
                pendingOpDBRecordData.maxWaitInterval = 2147483647L;
            }

            this.insertPendingOp(pendingOpDBRecordData);
            // Starts the timer on each insert, even if it was already started.
            this.afterOpAdded(pendingOpDBRecordData);
        }

        private void afterOpAdded(PendingOpDBRecordData pendingOpDBRecordData)
        {
            this.startTimer();
        }

        /// <summary>
        /// Runs after each removal and cancels the timer only once no ops are left.
        /// </summary>
        protected internal virtual void afterOpRemoved()
        {
            java.util.List allPendingTasks = this.getAllPendingTasks();
            if (allPendingTasks.size() == 0)
            {
                this.cancelTimer();
            }
        }

        /// <summary>
        /// Measures the time from the op's creation to its last attempt, not to now, so an op that
        /// is never attempted again never expires here.
        /// </summary>
        private bool isTimedUp(PendingOpDBRecordData pendingOpDBRecordData)
        {
            long elapsed = pendingOpDBRecordData.opLastAttempt.longValue() - pendingOpDBRecordData.opOriginTime.longValue();
            long maxInterval = this.managerBase.configManagerCommon.getLong("max_pending_op_interval", ConfigManagerCommon.DEFAULT_MAX_PENDING_OP_INTERVAL);
            // Any TTL below Long.MAX_VALUE overrides the config value. With opTTL = 10000, origin
            // 1000 and last attempt 12000, elapsed is 11000, which is above 10000, so the op is
            // timed up. Elapsed equal to the limit still counts as in time.
            if (pendingOpDBRecordData.opTTL.longValue() < Long.MAX_VALUE)
            {
                maxInterval = pendingOpDBRecordData.opTTL.longValue();
            }

            if (elapsed <= maxInterval)
            {
                return false;
            }

            log.warn("time up for : " + pendingOpDBRecordData.toString());
            return true;
        }

        /// <summary>
        /// All removals go through here, so the timer is cancelled once the last op is gone.
        /// </summary>
        protected internal virtual void removePendingOpFromDB(string opID)
        {
            this.removeOpFromDBByID(opID);
            this.afterOpRemoved();
        }

        /// <summary>
        /// An op is due once its last attempt plus currWaitInterval is at or before now. With last
        /// attempt 1000 and interval 500, it is due from 1500 on.
        /// </summary>
        private bool isTimeToRetry(PendingOpDBRecordData pendingOpDBRecordData)
        {
            long dueTime = pendingOpDBRecordData.opLastAttempt.longValue() + pendingOpDBRecordData.currWaitInterval;
            long currentTimeMillis = java.lang.System.currentTimeMillis();
            return dueTime <= currentTimeMillis;
        }

        /// <summary>
        /// Runs on the thread executor. Network availability is read once per tick, so every op in
        /// a pass sees the same value.
        /// </summary>
        private void tick()
        {
            bool networkAvailable = this.managerBase.networkAvailable();
            java.util.List pendingTasks = this.getAllPendingTasks();
            java.util.Iterator iterator = pendingTasks.iterator();
            while (true)
            {
                if (!iterator.hasNext()) break;
                PendingOpDBRecordData pendingOpDbRecordData =
                    (PendingOpDBRecordData)iterator.next();
                // While the network is down, network ops are kept without counting an attempt;
                // others still run.
                if (pendingOpDbRecordData.isNetwork == 1 && !networkAvailable)
                {
                    continue;
                }

                // Ops already marked running are skipped, so a tick does not start an op that is
                // still marked running.
                if (!string.IsNullOrEmpty(pendingOpDbRecordData.currState) && String
                    .instancehelper_equalsIgnoreCase(pendingOpDbRecordData.currState,
                        "CURR_STATE_RUNNING"))
                {
                    log.debug("op " + pendingOpDbRecordData.opID +
                                    " is now running, will not run again now");

                    continue;
                }

                // The time-up check comes before the due check, so an expired op is dropped even
                // if it is not due.
                if (this.isTimedUp(pendingOpDbRecordData))
                {
                    // Removed before any failure report; if the report throws, the error is logged
                    // and the op is still gone.
                    this.removePendingOpFromDB(pendingOpDbRecordData.opID);
                    try
                    {
                        // Only doCommand ops report the failure. Other expired ops are just
                        // dropped.
                        if (String.instancehelper_equalsIgnoreCase("doCommand",
                            pendingOpDbRecordData.opType))
                        {
                            CommandAndDeviceCommandId deviceCommandId =
                                (CommandAndDeviceCommandId)JsonTools.get().StrToObj(
                                    pendingOpDbRecordData.opData,
                                    ClassLiteral<CommandAndDeviceCommandId>.Value);
                            HashMap hashMap =
                                (HashMap)JsonTools.get().StrToObj(
                                    pendingOpDbRecordData.extra,
                                    ClassLiteral<HashMap>.Value);
                            // Rebuilt from the lastError message saved by addDoCommandOpToDB.
                            Exception exception = new Exception(
                                (string)hashMap.get("lastError"));
                            this.managerBase.getCommandsManager().reportFailure(
                                deviceCommandId, exception);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Exception ex2 = ByteCodeHelper.MapException<Exception>(ex,
                            ByteCodeHelper.MapFlags.None);
                        if (ex2 == null)
                        {
                            throw;
                        }

                        log.error("", ex2);
                    }

                    continue;
                }

                if (!this.isTimeToRetry(pendingOpDbRecordData))
                {
                    continue;
                }

                // A failed status update is logged and the op still runs this tick.
                try
                {
                    this.updateStatus(pendingOpDbRecordData.opID, "CURR_STATE_RUNNING");
                }
                catch (System.Exception ex)
                {
                    Exception ex2 = ByteCodeHelper.MapException<Exception>(ex,
                        ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }

                    log.error("", ex2);
                }

                // Runs in the tick thread, so each op finishes before the next one is checked.
                this.handlePendingOp(pendingOpDbRecordData);
            }
        }

        private void handleDoCommandOp(PendingOpDBRecordData pendingOpDBRecordData)
        {
            CommandAndDeviceCommandId opData =
                (CommandAndDeviceCommandId)JsonTools.get().StrToObj(pendingOpDBRecordData.opData,
                    ClassLiteral<CommandAndDeviceCommandId>.Value);
            // Marks the command as coming from the queue before handing it to the commands
            // manager. Its result returns here through handleCommandSuccess or
            // handleFailedCommand.
            opData.isFromPendingOp = true;
            this.managerBase.getCommandsManager().notifyDoCommand(opData);
        }

        /// <summary>
        /// Rebuilds the stored command map and runs it at once through OpRunnableGetCommand.
        /// </summary>
        private void handleGetCommandOp(PendingOpDBRecordData pendingOpDBRecordData)
        {
            HashMap opData =
                (HashMap)JsonTools.get().StrToObj(pendingOpDBRecordData.opData,
                    ClassLiteral<HashMap>.Value);
            this.doOp(new OpRunnableGetCommand(this, pendingOpDBRecordData.opID,
                opData));
        }

        private void handleNetworkOp(PendingOpDBRecordData pendingOpDBRecordData)
        {
            PendingOpMetaDataNetwork opData =
                (PendingOpMetaDataNetwork)JsonTools.get().StrToObj(
                    pendingOpDBRecordData.opData,
                    ClassLiteral<PendingOpMetaDataNetwork>.Value);
            OpRunnableNetwork opRunnableNetwork =
                new OpRunnableNetwork(this, pendingOpDBRecordData.opID, opData);
            this.doOp(opRunnableNetwork);
        }

        /// <summary>
        /// Calls run() directly rather than on another thread.
        /// </summary>
        private void doOp(OpRunnable opRunnable)
        {
            opRunnable.run();
        }

        /// <summary>
        /// Chooses a handler by opType, ignoring case. Any other type is left as it is, still
        /// marked running.
        /// </summary>
        private void handlePendingOp(PendingOpDBRecordData pendingOpDBRecordData)
        {
            log.debug("handlePendingOp: " + pendingOpDBRecordData.toString());
            if (String.instancehelper_equalsIgnoreCase(pendingOpDBRecordData.opType,
                ClassLiteral<PendingOpMetaDataNetwork>.Value.getCanonicalName()))
            {
                this.handleNetworkOp(pendingOpDBRecordData);
            }
            else if (String.instancehelper_equalsIgnoreCase(pendingOpDBRecordData.opType,
                "getcommand"))
            {
                this.handleGetCommandOp(pendingOpDBRecordData);
            }
            else
            {
                if (!String.instancehelper_equalsIgnoreCase(pendingOpDBRecordData.opType,
                    "doCommand"))
                {
                    return;
                }

                this.handleDoCommandOp(pendingOpDBRecordData);
            }
        }

        /// <summary>
        /// Resends a stored body to a stored path through the REST client. The base run() removes
        /// the op on success or records a failed attempt if the send throws.
        /// </summary>
        internal class OpRunnableNetwork : OpRunnable
        {
            public OpRunnableNetwork(PendingOpsManagerBase owner, string opID, PendingOpMetaDataNetwork pendingOpMetaDataNetwork) : base(owner, opID)
            {
                this.pendingOpMetaDataNetwork = pendingOpMetaDataNetwork;
            }

            protected internal override void doRun()
            {
                RestClientBase restClientBase = this.owner.managerBase.getRestClientBase();
                restClientBase.sendData(this.pendingOpMetaDataNetwork.getData(),
                    this.pendingOpMetaDataNetwork.getPath());
            }

            internal PendingOpMetaDataNetwork pendingOpMetaDataNetwork;
        }

        /// <summary>
        /// Handles a queued getcommand in two stages. It replaces the base run(), so doRun is never
        /// used.
        /// </summary>
        internal class OpRunnableGetCommand : OpRunnable
        {
            public OpRunnableGetCommand(PendingOpsManagerBase owner, string opID, HashMap hashMap) : base(owner, opID)
            {
                this.hashMap = hashMap;
            }

            protected internal override void doRun()
            {
            }

            public override void run()
            {
                CommandsManagerBase.GetCommandFromServerResult commandFromServerResult = null;
                try
                {
                    log.debug("handling pending get command: " + this.opID);
                    commandFromServerResult = this.owner.managerBase.getCommandsManager().
                        handleCommandHashMapPreHandleArrivedCommand(this.hashMap);
                    log.debug("pending get command: " + this.opID + " success");
                    // The op is removed as soon as pre-handling succeeds, before the command is
                    // handled.
                    this.owner.removePendingOpFromDB(this.opID);
                }
                catch (System.Exception ex)
                {
                    Exception ex2 = ByteCodeHelper.MapException<Exception>(ex,
                        ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }

                    // If pre-handling throws, the op stays queued with one more failed attempt,
                    // and the second stage is skipped.
                    this.owner.updateFailedAttempt(this.opID);
                    log.error("", ex2);
                    return;
                }

                // A null pre-handle result means there is nothing more to handle. A failure in
                // this stage is only logged, because the op has already been removed.
                try
                {
                    if (commandFromServerResult == null)
                    {
                        return;
                    }

                    this.owner.managerBase.getCommandsManager().handleArrivedCommand(
                        commandFromServerResult.devicecommandid,
                        commandFromServerResult.command, commandFromServerResult.updated);
                }
                catch (System.Exception ex)
                {
                    Exception ex2 = ByteCodeHelper.MapException<Exception>(ex,
                        ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }

                    log.error("", ex2);
                }
            }

            internal HashMap hashMap;
        }

        /// <summary>
        /// Base for the ops that tick() runs. run() calls doRun, removes the op if it succeeds, and
        /// records a failed attempt and logs if it throws.
        /// </summary>
        internal abstract class OpRunnable : Object, Runnable
        {
            protected internal abstract void doRun();

            public virtual void run()
            {
                try
                {
                    this.doRun();
                    // Removal comes only after doRun returns normally, so a throwing op stays
                    // stored for a later retry.
                    this.owner.removePendingOpFromDB(this.opID);
                }
                catch (System.Exception ex)
                {
                    Exception ex2 = ByteCodeHelper.MapException<Exception>(ex,
                        ByteCodeHelper.MapFlags.None);
                    if (ex2 == null)
                    {
                        throw;
                    }

                    this.owner.updateFailedAttempt(this.opID);
                    log.error("", ex2);
                }
            }

            public virtual string getOpID()
            {
                return this.opID;
            }

            public virtual void setOpID(string opID)
            {
                this.opID = opID;
            }

            public OpRunnable(PendingOpsManagerBase owner, string opID)
            {
                this.owner = owner;
                this.opID = opID;
            }

            internal string opID;

            internal PendingOpsManagerBase owner;
        }

        /// <summary>
        /// Bridges managerBase's tick notifications to tick(), moving the work onto
        /// managerBase.threadExecutor so the notifier does not wait for it.
        /// </summary>
        internal sealed class PendingTasksTickObserver : Object, Observer
        {
            public void update(Observable observable, object data)
            {
                this.owner.managerBase.threadExecutor.execute(new TickRunnable(this));
            }

            internal PendingTasksTickObserver(PendingOpsManagerBase owner)
            {
                this.owner = owner;
            }

            internal PendingOpsManagerBase owner;

            /// <summary>
            /// Wraps tick() so that an error from one pass is logged rather than thrown out to the
            /// executor.
            /// </summary>
            private sealed class TickRunnable : Object, Runnable
            {
                internal TickRunnable(PendingOpsManagerBase.PendingTasksTickObserver observer)
                {
                    this.observer = observer;
                }

                public void run()
                {
                    try
                    {
                        this.observer.owner.tick();
                    }
                    catch (System.Exception ex)
                    {
                        Exception ex2 = ByteCodeHelper.MapException<Exception>(ex,
                            ByteCodeHelper.MapFlags.None);
                        if (ex2 == null)
                        {
                            throw;
                        }

                        PendingOpsManagerBase.log.error("", ex2);
                    }
                }

                internal PendingOpsManagerBase.PendingTasksTickObserver observer;
            }
        }
    }
}
