/*
 * Wraps an out-of-process COM recovery engine (IRefetch), obtained through OutProcComSiteClass,
 * behind a lazily created singleton. InitRefetClass connects with retries under a lock, caches the
 * configuration, partition list and snapshot list, and then sets a manual-reset event; the
 * cached-data getters wait on that event for up to 20 seconds. The Refet property probes the COM
 * object on each access and reconnects after RPC errors, and every restore, delete, snapshot,
 * baseline, uninstall, schedule and registration call goes through it. Overloads that take a name
 * or a date first resolve it to a recovery-point key. Static helpers read the product's uninstall
 * registry entry, and stop or start its services around direct use.
 */
using System;
using System.Diagnostics;
using System.Linq;

using Microsoft.Win32;

using log4net;

using Zalneren;
using System.Runtime.InteropServices;
using System.Threading;
using System.ServiceProcess;

using SmartRecoveryNet.Exceptions;
using OUTPROCSITELib;

namespace SmartRecoveryNet
{
	public class RefetNet
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(RefetNet));
		/// <summary>
		/// Uninstall-registry subkey names that GetUninstallRegistryKey probes in this order, ahead
		/// of three further literal subkeys.
		/// </summary>
		private const string ORG_SETUP_LTE_GUID = @"{EA316CBE-3B74-49E0-97E2-C7AE2E079C23}";
		private const string ORG_SETUP_EDU_GUID = @"{DB715143-9EB8-4217-B143-5F70BD69AD16}";
		private const string ORG_SETUP_PRM_GUID = @"{4CB8EC5A-E76E-4139-B65B-EDE3B4620800}";
		/// <summary>
		/// Baseline name used by UpdateBaseline and ResetBaseline; BASELINE_NAME_ACTI is the name
		/// UpdateBaseline retries with when the first save raises a COMException.
		/// </summary>
		private const string BASELINE_NAME = @"First Setup";
		private const string BASELINE_NAME_ACTI = @"First Setup-Acti";
		private const string DEFAULT_USERNAME = @"Admin";


		private static RefetNet instance;
        
		/// <summary>
		/// GetProductType picks a value from Configuration.MaxRpCount: 1 gives Lte, 2 gives Edu,
		/// more than 2 gives Pro, and anything else gives Unknown.
		/// </summary>
		public enum ProductType
		{
			Lte = 1,
			Edu = 2,
			Pro = 3,
			Unknown = -1
		};

        /// <summary>
        /// Special keys for the restore methods
        /// </summary>
        public enum RestoreSpecialKeys
        {
			/// <summary>
			/// The values are ToBaseline = 0, ToCurrent = 1 and ToLatest = 2, but Restore and
			/// Uninstall translate each one through a switch, so these numbers are never passed to
			/// the engine as keys.
			/// </summary>
			ToBaseline = (int)REFRPKEY.REFRPKEY_BASERP,
			ToCurrent,
			ToLatest
		}

		/// <summary>
		/// Raw recovery-point keys sent to the engine: -1 is used for ToCurrent and 0 for the
		/// baseline.
		/// </summary>
		private enum REFRPKEY
		{
			/// <summary>
			/// Anybody
			/// </summary>
			REFRPKEY_ANYBODY = -1,
			/// <summary>
			/// Base recoveryPoint
			/// </summary>
			REFRPKEY_BASERP = 0,
		};

		/// <summary>
		/// Each value is an index into the pieces of RegisterInfo after SplitRegistrationData
		/// splits it on line breaks and colons.
		/// </summary>
		private enum RegisterStringData
		{
			OrgName = 3,
			NumOfLicenses = 1,
			LicenseStartDate = 5,
		}

		/// <summary>
		/// The COMException.ErrorCode that makes Refet and ChangePass reconnect through
		/// InitRefetClass instead of failing.
		/// </summary>
		public const int RPC_ERROR_CODE = -2147023174;


		private const int MAX_INIT_REFET_CLASS_ITERATIONS = 1;


		/// <summary>
		/// Incremented only when the constructor's connection attempt ends in a COMException
		/// carrying RPC_ERROR_CODE.
		/// </summary>
		private int _initRefetClassIteration = 0;


		/// <summary>
		/// Reading this field directly skips the readiness wait and the liveness probe that the
		/// Refet property performs.
		/// </summary>
		public IRefetch _refet;
		private string _registerInfo;
		private REF_STATE _state;
		private REF_TRIAL _trial;
		private string _versionInfo;

		private RefetNet() : this(60)
		{

		}

		private RefetNet(int tries)
		{
			try
			{
				// The event must exist before InitRefetClass runs, because InitRefetClass resets
				// and sets it.
				this.eventWaitHandleRefetReady = new EventWaitHandle(false, EventResetMode.ManualReset);
				this.InitRefetClass(tries, 2000);
			}
			catch (COMException cex)
			{
				// An RPC COMException here is counted and not rethrown, so the instance is still
				// created; every other exception is logged and propagates out of the constructor.
				if (cex.ErrorCode == SmartRecoveryNet.RefetNet.RPC_ERROR_CODE)
				{
					this._initRefetClassIteration++;
				}
			}
			catch (Exception e)
			{
				log.Error(e);
				throw;
			}
		}

		public static RefetNet Instance
		{
			get
			{
				// The instance is built on the first read, which blocks for as long as the initial
				// connection takes. Assigning null through the setter makes the next read build a
				// fresh instance.
				if (instance == null)
				{
					instance = new RefetNet();
				}
				return instance;
			}
			set { instance = value; }
		}

		readonly Object InitRefetClassLock = new object();


		public IRefetch Refet
		{
			get
			{
				try
				{
					// On timeout this only logs and carries on, so the probe below may act on a
					// stale or null _refet.
					if (false == eventWaitHandleRefetReady.WaitOne(20000, false))
					{
						log.Error(@"eventWaitHandleRefetReady timed out");
					}
					// The value read here is discarded; the read exists to make a dead COM
					// connection throw, so that the handlers below can react.
					int refetMaxRPCount = _refet.Configuration.MaxRpCount;
					return _refet;
				}
				catch (COMException cex)
				{
					log.Error(@"TEMP");
					// A "not installed" engine error becomes RefetNetExceptionNotInstalled, which
					// is checked before the raw ErrorCode switch.
					if (RefetErrorsDictionary.CRefetErrorValueToInt(cex) == (int)RefetErrorsDictionary.RefetErrors.E_FET_NOINSTALLRE)
					{
						log.Debug(RefetErrorsDictionary.GetRefetErrorString(cex));
						throw new RefetNetExceptionNotInstalled();
					}

					switch (cex.ErrorCode)
					{
						case SmartRecoveryNet.RefetNet.RPC_ERROR_CODE:
							{
								try
								{
									log.DebugFormat("RPC error; trying to init refet again");
									// Reconnects, which resets the ready event, and returns the
									// new proxy; if every retry fails, the iteration-exceeded
									// exception reaches the caller.
									InitRefetClass();
									return _refet;
								}
								catch (RefetNetExceptionInitRefetClassIterationExceeded e)
								{
									log.Error(e);
									throw;
								}
							}
						default:
							{
								log.Error(cex);
								// Other COM errors, and any non-COM exception below, are logged
								// and turn into a null result instead of an exception.
								return null;
							}
					}
				}
				catch (Exception e)
				{
					log.Error(e);
					return null;
				}
			}
		}


		private readonly EventWaitHandle eventWaitHandleRefetReady;


		private Configuration globalConfiguration;
		public Configuration GlobalConfiguration
		{
			get
			{
				// As with Refet, a timeout only logs, and the last cached value (possibly null) is
				// returned.
				if (false == eventWaitHandleRefetReady.WaitOne(20000, false))
				{
					log.Error(@"eventWaitHandleRefetReady timed out");
				}
				return globalConfiguration;
			}
		}

		/// <summary>
		/// Holds the COM site from the most recent connection attempt; a new one is created on each
		/// retry.
		/// </summary>
		private OutProcComSiteClass outProcSite;


		private PartitionInfoList partitionsInfo;
		public PartitionInfoList PartitionsInfo
		{
			get
			{
				if(false == eventWaitHandleRefetReady.WaitOne(20000, false))
				{
					log.Error(@"eventWaitHandleRefetReady timed out");
				}
				return partitionsInfo;
			}
		}


		private SnapshotList snapshotsInfo; 
		public SnapshotList SnapshotsInfo
		{
			get
			{
				if(false == eventWaitHandleRefetReady.WaitOne(20000, false))
				{
					log.Error(@"eventWaitHandleRefetReady timed out");
				}
				return snapshotsInfo;
			}
		}

        public REF_STATE State
        {
            get { return Refet.State; }
        }

        public REF_TRIAL Trial
        {
            get { return Refet.Trial; }
        }

        public String RegisterInfo
        {
            get { return Refet.RegisterInfo; }
        }
        
        public String VersionInfo
        {
            get { return Refet.VersionInfo; }
        }

		public bool CheckForService()
		{
			{
				ServiceController ctlOutProcSite = null;
				try
				{
					// OutProcSite must be running. If that service does not exist, the
					// InvalidOperationException from Status is not caught here and propagates.
					ctlOutProcSite = new ServiceController("OutProcSite");

					if (ctlOutProcSite.Status != ServiceControllerStatus.Running)
					{
						return false;
					}
				}
				finally
				{
					if(ctlOutProcSite != null)
					{
						ctlOutProcSite.Close();
					}
				}
			}

			{
				// Any one of the three product services being in the Running state is enough. A
				// missing product service is skipped through the empty catch, and each controller
				// is closed in its finally block.
				ServiceController edu = null;
				try
				{
					edu = new ServiceController("SmartRecovery EDU Service");

					if (edu.Status == ServiceControllerStatus.Running)
					{
						return true;
					}
				}
				catch (InvalidOperationException) // in case service dos not present
				{
				}
				finally
				{
					if (edu != null)
					{
						edu.Close();
					}
				}

				ServiceController pro = null;
				try
				{
					pro = new ServiceController("SmartRecovery PRO Service");

					if (pro.Status == ServiceControllerStatus.Running)
					{
						return true;
					}
				}
				catch (InvalidOperationException) // in case service dos not present
				{
				}
				finally
				{
					if (pro != null)
					{
						pro.Close();
					}
				}

				ServiceController lte = null;
				try
				{
					lte = new ServiceController("SmartRecovery LTE Service");
					if (lte.Status == ServiceControllerStatus.Running)
					{
						return true;
					}
				}
				catch (InvalidOperationException) // in case service dos not present
				{
				}
				finally
				{
					if (lte != null)
					{
						lte.Close();
					}
				}
			}

            return false;
		}

		public void OnSessionChange(SessionChangeDescription changeDescription)
		{
			// Logon and logoff both force a full reconnect, which blocks the calling thread while
			// the retries run.
			if (changeDescription.Reason == SessionChangeReason.SessionLogon ||
				changeDescription.Reason == SessionChangeReason.SessionLogoff)
			{
				log.Info("Session change!");
				InitRefetClass();
			}
		}

        public void InitRefetClass()
        {
			InitRefetClass(60, 2000);
        }

		/// <summary>
		/// With the defaults of 60 tries and a 2000 ms sleep, a failing engine holds the caller for
		/// at least about two minutes before RefetNetExceptionInitRefetClassIterationExceeded is
		/// thrown.
		/// </summary>
		public void InitRefetClass(int tries, int sleepBetweenTries)
        {
			int curIteration = 0;
			
			// A second caller waits for up to 120 seconds for a reconnect that is already in
			// progress, then receives a TimeoutException.
			bool lockTaken = Monitor.TryEnter(InitRefetClassLock, TimeSpan.FromSeconds(120));
			
			if(false == lockTaken)
			{
				throw new System.TimeoutException();
			}

            try
            {
				// Resetting the event makes the getters block while the reconnect runs, so they do
				// not hand out the old proxy.
				eventWaitHandleRefetReady.Reset();
				for (curIteration = 0; curIteration < tries; curIteration++)
				{
                    try
                    {
       				    outProcSite = new OutProcComSiteClass();
						Guid g = typeof (IRefetch).GUID;
                        // Asks the site for the object that implements IRefetch, identified by the
                        // interface's GUID, and casts the result.
                        _refet = (IRefetch) outProcSite.GetComObject(ref g);
                        globalConfiguration = _refet.Configuration;
                        try
                        {
                            // Partition and snapshot lists are optional: a failure is logged, the
                            // previous cached list stays in place, and the connection still counts
                            // as successful.
                            partitionsInfo = new PartitionInfoList(_refet.PartInfo);
                        }
                        catch (Exception e) { log.Error("Failed to get PartitionInfoList!", e); }
                        try
                        {
                            snapshotsInfo = new SnapshotList(_refet.RecoveryPoint);
                        }
                        catch (Exception e) { log.Error("Failed to get SnapshotList!", e); }
                        // Readiness is signalled only after the configuration and lists are
                        // cached, so waiting getters see consistent data.
                        eventWaitHandleRefetReady.Set();
						log.DebugFormat("Refet ready({0})...", curIteration);
                        return;
                    }
                    catch (COMException cex)
                    {
						log.Debug(cex);

						int refetError = RefetErrorsDictionary.CRefetErrorValueToInt(cex);
						log.DebugFormat("refetError = {0}", refetError);
						log.DebugFormat("(int) RefetErrorsDictionary.RefetErrors.E_FET_NOINSTALLRE = {0}", (int)RefetErrorsDictionary.RefetErrors.E_FET_NOINSTALLRE);

						switch (refetError)
						{
							case (int) RefetErrorsDictionary.RefetErrors.E_FET_NOINSTALLRE:
								{
									log.Debug(RefetErrorsDictionary.GetRefetErrorString(cex));
									// "Not installed" ends the retry loop at once. Because
									// curIteration is still below tries, the outer finally does
									// not replace this exception.
									throw new RefetNetExceptionNotInstalled();
								}
							default:
								{
									if (cex.ErrorCode == SmartRecoveryNet.RefetNet.RPC_ERROR_CODE)
									{
										log.Debug(cex);
									}
								}
								break;
						}
                    }
				    catch (InvalidCastException) { }
				    catch (ArgumentException) { }
				    catch (Exception) { }
					finally
					{
						// This sleep runs even after a successful attempt, because finally
						// executes on return; each successful connection therefore costs an extra
						// sleepBetweenTries.
						Thread.Sleep(sleepBetweenTries);
					}
				}
            }
			catch (Exception e)
			{
				log.Error(e);
				throw;
			}
			finally
			{
				Monitor.Exit(InitRefetClassLock);
				
				// The loop ends with curIteration equal to tries only when every attempt failed;
				// the lock has already been released at that point.
				if(curIteration >= tries)
				{
					throw new RefetNetExceptionInitRefetClassIterationExceeded();
				}
			}
 
        }

        /// <summary>
        /// Stops the product service (named from the uninstall DisplayName plus " Service") and
        /// then OutProcSite, each through sc.exe and waiting for it to finish. It then runs
        /// yistart.exe with /stop, pauses 2 seconds, and runs yistart.exe with no arguments,
        /// waiting at most 12 seconds for it.
        /// </summary>
        public static void BeforeStratUsingRefet()
        {
            Process proc = new Process();
            proc.StartInfo.FileName = String.Format("{0}\\{1}", Environment.SystemDirectory, "sc.exe");
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // If the registry lookup returns null, Format inserts an empty string, so the service
            // name becomes just " Service".
            proc.StartInfo.Arguments = String.Format("{0} \"{1} {2}\"", "stop", GetUninstallRegistryValue("DisplayName"), "Service");
            proc.Start();
            proc.WaitForExit();
            proc.StartInfo.Arguments = String.Format("{0} {1}", "stop", "\"OutProcSite\"");
            proc.Start();
            proc.WaitForExit();

            proc.StartInfo.FileName = String.Format("{0}\\{1}", GetUninstallRegistryValue("InstallLocation"), @"\yistart.exe");
            proc.StartInfo.Arguments = @"/stop";
            proc.Start();
            proc.WaitForExit();
            Thread.Sleep(2000);
            proc.StartInfo.Arguments = "";
            proc.Start();
            proc.WaitForExit(12000);
        }

        /// <summary>
        /// Undoes BeforeStratUsingRefet: runs yistart.exe /stop (waiting at most 2 seconds), then
        /// starts the product service and OutProcSite again through sc.exe.
        /// </summary>
        public static void AfterUsingRefet()
        {
            Process proc = new Process();
            proc.StartInfo.FileName = String.Format("{0}\\{1}", GetUninstallRegistryValue("InstallLocation"), @"\yistart.exe");
            proc.StartInfo.Arguments = @"/stop";
            proc.Start();
            proc.WaitForExit(2000);
            proc.StartInfo.FileName = String.Format("{0}\\{1}", Environment.SystemDirectory, "sc.exe");
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.Arguments = String.Format("{0} \"{1} {2}\"", "start", GetUninstallRegistryValue("DisplayName"), "Service");
            proc.Start();
            proc.WaitForExit();
            proc.StartInfo.Arguments = String.Format("{0} {1}", "start", "\"OutProcSite\"");
            proc.Start();
            proc.WaitForExit();
        }

        private static String ProgramFilesx86()
        {
            string processorArchitecture = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            if (!(String.IsNullOrEmpty(processorArchitecture) || String.Compare(processorArchitecture, 0, "x86", 0, 3, true) == 0))
            {
                log.Debug(@"ProgramFilesx86 -> " + Environment.GetEnvironmentVariable(@"ProgramFiles(x86)"));
                return Environment.GetEnvironmentVariable(@"ProgramFiles(x86)");
            }
            log.Debug(@"ProgramFilesx86 -> " + Environment.GetEnvironmentVariable(@"ProgramFiles"));
            return Environment.GetEnvironmentVariable(@"ProgramFiles");
        }

        public void Login(string password)
        {
            try
            {
                // A false result from the engine becomes RefetNetExceptionWrongPassword;
                // exceptions from the engine itself propagate unchanged.
                if (!Refet.CheckPassword(password))
                {
					throw new RefetNetExceptionWrongPassword();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void Delete(DateTime closesDate, bool bRestart)
        {
            Delete(this.GetSnapshotKeyByClosestDate(closesDate), bRestart);
        }

        public void Delete(string rpName, bool bRestart)
        {
            Delete(GetSnapshotKeyByName(rpName), bRestart);
        }

        public void Delete(int reKey, bool bRestart)
        {
            // bRestart is boxed because the interop Delete method takes the restart flag as an
            // object.
            Object oRestart = bRestart;
			Refet.Delete(reKey, oRestart);
        }

        public void Restore(int reKey, bool bRestart)
        {
            Object oRestart = bRestart;
			Refet.Recover(reKey, oRestart);
        }

		public void Restore(RestoreSpecialKeys reRestoreSpecialKey, bool bRestart)
		{
			switch (reRestoreSpecialKey)
			{
				case RestoreSpecialKeys.ToBaseline:
					{
						Restore((int)REFRPKEY.REFRPKEY_BASERP, bRestart);
						break;
					}
				case RestoreSpecialKeys.ToLatest:
					{
						// "Latest" is the last index: with 4 recovery points, the key passed on is
						// 3.
						Restore(Refet.RecoveryPoint.Count - 1, bRestart);
						break;
					}
				case RestoreSpecialKeys.ToCurrent:
					{
						// ToCurrent is sent as key -1 and is not resolved to the current point's
						// index first.
						Restore((int)REFRPKEY.REFRPKEY_ANYBODY, bRestart);
						break;
					}
				default:
					{
						break;
					}
			}
		}

		public void Restore(string rpName, bool bRestart)
		{
			Restore(this.GetSnapshotKeyByName(rpName), bRestart);
		}

		public void Restore(DateTime closesDate, bool bRestart)
		{
			Restore(this.GetSnapshotKeyByClosestDate(closesDate), bRestart);
		}

        public void TakeSnapshot(string name, string description, bool bRestart)
        {
            ProductType productType = GetProductType();
            // Edu saves at level 1 and every other product type saves at -1; each call to
            // GetProductType queries the engine again through Refet.
            int level = (productType == ProductType.Edu) ? 1 : -1;

            Refet.Save(REF_ACTION.REF_ACTION_SAVE, name, description, level, bRestart);
        }

		public void TakeSnapshotEx(string name, string description, bool bSaveOnSubsystem = false, bool bLock = false, bool bRestart = false)
		{
			ProductType  productType = GetProductType();
			int level = -1;
			uint opt = 0;
			// The option flags are added together. For example, a Pro save that is not on the
			// subsystem and is locked gives 1046 + 8 + 512 = 1566, while an Edu save on the
			// subsystem with exactly two recovery points gives 1.
			opt += (uint)((bSaveOnSubsystem) ? 1 : 1046);
			
			if(productType == ProductType.Edu)
			{
				//no locking if it's the only snapshot
				if (Refet.RecoveryPoint.Count - 1 == 1)
				{
				    level = 1;
				}
				else
				{
					opt += 8;
				}
			}
			else
			{
					opt += 8;
			}
			
			// An empty or null name replaces both name and description, overwriting any
			// description that was passed in.
			if (String.IsNullOrEmpty(name))
			{
				name = @"Dynamic Point";
				description = @"Dynamic Point";
			}
	
			if(bLock)
			{
				opt += 512;
			}

			Refet.SaveEx(REF_ACTION.REF_ACTION_SAVE, name, description, level, opt, null);

			// bRestart is acted on only for subsystem saves; otherwise it is ignored, because
			// SaveEx is not given a restart flag.
			if(bSaveOnSubsystem)
			{
				if (bRestart)
				{
					valrerel.common.windows.Tools.PowerCommands.DoPowerCommands("POWER_COMMAND_RESTART");
				}
			}
		}

        public void UpdateBaseline(bool bRestart)
        {
            try
            {
                // A FLUSH save under the baseline name. A COMException triggers one retry under
                // the alternative name, and non-COM errors from this first call propagate.
                Refet.Save(REF_ACTION.REF_ACTION_FLUSH, BASELINE_NAME, "", -1, bRestart);
            }
            catch (COMException)
            {
                try
                {
                    Refet.Save(REF_ACTION.REF_ACTION_FLUSH, BASELINE_NAME_ACTI, "", -1, bRestart);
                }
                catch(Exception e)
                {
                    throw e;
                }
            }
        }

        public void ResetBaseline(bool bRestart)
        {
        }

        public void ResetBaseline(int reKey, bool bRestart)
        {
            // The recovery-point key is passed in the parameter where TakeSnapshot passes its
            // level.
            Refet.Save(REF_ACTION.REF_ACTION_FLUSH, BASELINE_NAME, "", reKey, bRestart);
        }

        public void ResetBaseline(string rpName, bool bRestart)
        {
            ResetBaseline(GetSnapshotKeyByName(rpName), bRestart);
        }

        public void ResetBaseline(DateTime closesDate, bool bRestart)
        {
            ResetBaseline(GetSnapshotKeyByClosestDate(closesDate), bRestart);
        }

        ///<remarks>
        ///This function may be called only if the user is logged in.
        ///</remarks>
        public void ChangePass(string newPassword)
        {
            try
            {
                // Per the remarks, this is meant only for a caller who is already logged in. After
                // an RPC error the connection is rebuilt and the assignment is tried once more; a
                // second failure propagates.
                Refet.Configuration.Password = newPassword;
            }
            catch (COMException cex)
            {
				switch (cex.ErrorCode)
				{
					case SmartRecoveryNet.RefetNet.RPC_ERROR_CODE:
						{
							InitRefetClass();
							Refet.Configuration.Password = newPassword;
							break;
						}
					default:
						{
							throw cex;
						}
				}
            }
        }

        public void Schedule(REF_CONF_RM scheduleMode, ReAutoType? reAutoType, int nDays, int nTimeHour, int nTimeMinutes)
        {
            // Time-based recovery needs an auto type, so Schedule(scheduleMode) with
            // REF_CONF_RM_TIMERECOVERY always throws here.
            if (scheduleMode == REF_CONF_RM.REF_CONF_RM_TIMERECOVERY && reAutoType == null)
            {
				throw new RefetNetExceptionInvalidNullReAutoType();
            }

			(Refet.Configuration).SetRemode(scheduleMode, 0);

            // Auto parameters are applied only for time recovery or auto-save with a non-null
            // type; for any other mode, nDays and the time values are ignored.
            if (scheduleMode == REF_CONF_RM.REF_CONF_RM_TIMERECOVERY ||
                scheduleMode == REF_CONF_RM.REF_CONF_RM_AUTOSAVE)
            {
                if (reAutoType != null)
                {
				    Refet.Configuration.SetAutoParam((ReAutoType)reAutoType, nDays, nTimeHour, nTimeMinutes);
                }
            }
        }

        public void Schedule(REF_CONF_RM scheduleMode)
        {
            this.Schedule(scheduleMode, null, 0, 0, 0);
        }

        public void Register(string orgName, string serialCode)
        {
            // orgName is rejected only when it is exactly empty, so whitespace passes. serialCode
            // is rejected when it is blank after trimming, which means it must not be null.
            if (orgName == "")
            {
				throw new RefetNetExceptionEmptyOrganizationName();
            }

            if (serialCode.Trim() == "")
            {
				throw new RefetNetExceptionEmptySerialCode();
            }

            Refet.Register(orgName, serialCode);
        }


        public void Uninstall(int reKey, bool bRestart)
        {
            Object oRestart = bRestart;
            Refet.Uninstall(reKey, oRestart);
        }

        public void Uninstall(RestoreSpecialKeys reRestoreSpecialKey, bool bRestart)
        {
            switch (reRestoreSpecialKey)
            {
                case RestoreSpecialKeys.ToBaseline:
                    {
                        Uninstall((int)REFRPKEY.REFRPKEY_BASERP, bRestart);
                        break;
                    }
                case RestoreSpecialKeys.ToLatest:
                    {
						// Uninstall uses the same key mapping as Restore; with 4 recovery points,
						// ToLatest sends key 3.
						Uninstall(Refet.RecoveryPoint.Count - 1, bRestart);
                        break;
                    }
                case RestoreSpecialKeys.ToCurrent:
                    {
                        Uninstall((int)REFRPKEY.REFRPKEY_ANYBODY, bRestart);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        public void Uninstall(string rpName, bool bRestart)
        {
            Uninstall(GetSnapshotKeyByName(rpName), bRestart);
        }

        public void Uninstall(DateTime closesDate, bool bRestart)
        {
            Uninstall(GetSnapshotKeyByClosestDate(closesDate), bRestart);
        }

		public void RenameSnapshotName(string rpOldName, string rpNewName)
		{
			Refet.RecoveryPoint.SetName(GetSnapshotKeyByName(rpOldName), rpNewName);
		}

		public void RenameSnapshotName(int reKey, string rpNewName)
		{
			// Only this overload refreshes the cached SnapshotsInfo after renaming; the name and
			// date overloads leave the cached names unchanged.
			Refet.RecoveryPoint.SetName(reKey, rpNewName);
			SnapshotsInfo.Refresh();
		}

		public void RenameSnapshotName(DateTime closesDate, string rpNewName)
		{
			Refet.RecoveryPoint.SetName(GetSnapshotKeyByClosestDate(closesDate), rpNewName);
		}

		public int GetSnapshotKeyByName(string rpName)
		{
			int indexOfName = 0;
			try
			{
				indexOfName = Refet.RecoveryPoint.Find(rpName);
			}
			catch (COMException cex)
			{
				log.Debug("Error code: " + cex.ErrorCode.ToString());
				// This specific COM code from Find is reported as SnapshotNotFound, carrying the
				// cause and the name; other COM errors are rethrown as they are.
				if (cex.ErrorCode == -2147467259)
				{
					throw new RefetNetExceptionSnapshotNotFound(cex, rpName);
				}
				else
				{
					throw;
				}
			}

			// A -1 from Find is also treated as not found, but this exception carries no name.
			if (indexOfName == -1)
			{
				throw new RefetNetExceptionSnapshotNotFound();
			}
			else
			{
				return indexOfName;
			}
		}

        public int GetSnapshotKeyByClosestDate(DateTime date)
        {
            // Needs at least one cached snapshot, since SnapshotsInfo[0] throws on an empty list.
            // Because the comparison is strict, ties keep the earlier entry. Example: with points
            // at 10:00 and 12:00 and a date of 11:30, the differences are 90 and 30 minutes, so
            // the 12:00 key is returned.
            long minDiff = Math.Abs(date.Ticks - SnapshotsInfo[0].Date.Ticks);
            long curdiff;
            int minKey = SnapshotsInfo[0].Key;
            foreach (var snapshot in SnapshotsInfo)
            {
                curdiff = Math.Abs(date.Ticks - snapshot.Date.Ticks);
                if (curdiff < minDiff)
                {
                    minDiff = curdiff;
                    minKey = snapshot.Key;
                }
            }

            return minKey;
        }

		public int GetCurrentSnapshotKey()
		{
			return Refet.RecoveryPoint.CurrentRp;
		}

		public int GetLatestSnapshotKey()
		{
			// "Latest" here means the cached snapshot whose date is closest to the current time,
			// which is not necessarily the last index.
			return GetSnapshotKeyByClosestDate(DateTime.Now);
		}

        private static RegistryKey GetUninstallRegistryKey()
        {
            // On a 64-bit OS the Wow6432Node view is read, where entries written by 32-bit
            // installers are stored.
            string currKeyPath = Environment.Is64BitOperatingSystem ? 
                "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" : 
                "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\";

            // Product subkeys are probed in a fixed order and the first one that exists wins; null
            // means none of them is present.
            RegistryKey hp = Registry.LocalMachine.OpenSubKey(currKeyPath + ORG_SETUP_LTE_GUID);
			if (hp != null) { return hp; }
			
			RegistryKey edu = Registry.LocalMachine.OpenSubKey(currKeyPath + ORG_SETUP_EDU_GUID);
            if (edu != null) { return edu; }
			
			RegistryKey hps = Registry.LocalMachine.OpenSubKey(currKeyPath + ORG_SETUP_PRM_GUID);
			if (hps != null) { return hps; }

            RegistryKey acti = Registry.LocalMachine.OpenSubKey(currKeyPath + @"{B3985F70-8BE5-4158-A215-0A5D15EBA01A}");
            if (acti != null) { return acti; }

			RegistryKey ssi = Registry.LocalMachine.OpenSubKey(currKeyPath + @"{05723B33-E4E2-4480-838A-26273A3E6A38}");
            if (ssi != null) { return ssi; }

			RegistryKey jalvirex = Registry.LocalMachine.OpenSubKey(currKeyPath + @"{642A6DBF-F1E5-4944-977B-4B27604F71EA}");
			if (jalvirex != null) { return jalvirex; }

            return null;
        }
        
        /// <remarks>
        /// This class should check for the installed product(LTE ,Edu ,Pro) and return the appropriate
        /// value from each registry if exist .
        /// </remarks>
        public static String GetUninstallRegistryValue(string valueName)
        {
            try
            {
                RegistryKey hpOrSetupKey = GetUninstallRegistryKey();
                if (hpOrSetupKey != null)
                {
                    // A missing value gives null. A value that is not a string makes the cast
                    // fail, which the catch below logs and turns into null.
                    return (string)hpOrSetupKey.GetValue(valueName);
                }
                return null;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }

        public int GetTrialRemainDays()
        {
            try
            {
                if (RefetNet.Instance.Trial == REF_TRIAL.REF_TRIAL_AVAILABLE)
                {
                    // Splitting on "in " and "days" leaves the day count as element 1: for text
                    // such as "Expires in 12 days", element 1 is "12 ", which Convert.ToInt16
                    // parses to 12. Any parse or index error returns -1, and a trial that is not
                    // available returns 0.
                    return Convert.ToInt16(RefetNet.Instance.RegisterInfo.Split(new string[] { "in ", "days" }, StringSplitOptions.None)[1]);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return -1;
            }
        }

        public string GetRegisterOrgName()
        {
            return SplitRegistrationData(RegisterStringData.OrgName);
        }

        public int GetRegisterNumOfLicenses()
        {
            return Convert.ToInt32(SplitRegistrationData(RegisterStringData.NumOfLicenses));
        }

        public string GetRegisterLicenseStartDate()
        {
			// With an empty character array, TrimStart removes leading whitespace, such as the
			// space left after the colon.
			return SplitRegistrationData(RegisterStringData.LicenseStartDate).TrimStart(new char[]{ });
        }

        private string SplitRegistrationData(RegisterStringData registerStringData)
        {
            try
            {
                if (RefetNet.Instance.Trial == REF_TRIAL.REF_TRIAL_FORMAL)
                {
                    // Splitting on line breaks and on colons makes odd indexes the values after
                    // each colon. For "A:B\r\nC:D\r\nE:F", index 1 gives B (license count), 3
                    // gives D (organization) and 5 gives F (start date). A colon inside a value
                    // would shift every later index.
                    return RefetNet.Instance.RegisterInfo.Split(new string[] { "\r\n", ":" }, StringSplitOptions.None)[(int)registerStringData];
                }
                else
                {
					throw new RefetNetExceptionNotRegistered();
                }
            }
            catch (Exception ex)
            {
                // Only the not-registered case propagates; any other failure is logged and returns
                // an empty string.
                if (ex is RefetNetExceptionNotRegistered)
                {
                    throw ex;
                }
                else
                {
                    log.Error(ex);
                }
                return "";
            }
        }

        public static Exception ToRefetException(Exception exception)
        {
            //use regular exception exception for closed software to prevent popup
            //only human understandable exceptions are RefetNetExceptions
            
            try
            {
                log.Debug(@"Convertiong to Refet exception: " + exception);
                // A COMException is wrapped in a plain Exception whose message comes from the
                // error dictionary, with the original kept as the inner exception. Any other
                // exception, or a failed lookup, returns the input unchanged.
                if (exception is COMException)
                {
                    return new Exception(RefetErrorsDictionary.GetRefetErrorString((System.Runtime.InteropServices.COMException)exception), exception);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return exception;
        }

		public ProductType GetProductType()
		{
			try
			{
				// MaxRpCount is read again in each branch, and each read goes through Refet with
				// its wait and probe.
				if (RefetNet.Instance.Refet.Configuration.MaxRpCount == 1)
				{
					return ProductType.Lte;
				}
				else if (RefetNet.Instance.Refet.Configuration.MaxRpCount == 2)
				{
					return ProductType.Edu;
				}
				else if (RefetNet.Instance.Refet.Configuration.MaxRpCount > 2)
				{
					return ProductType.Pro;
				}
				else
				{
					return ProductType.Unknown;
				}
			}
			catch (Exception)
			{
				throw;
			}
		}

		public string GetProductTypeString()
		{
			return GetProductType().ToString();
		}

        public static bool IsInstalled()
        {
            try
            {
                RegistryKey hpOrSetupKey = GetUninstallRegistryKey();
                // Counts as installed only when a product uninstall key exists and it has a
                // ProductGuid value; registry errors are logged and give false.
                return (hpOrSetupKey != null && (hpOrSetupKey.GetValue("ProductGuid") != null));
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }
	}
}
