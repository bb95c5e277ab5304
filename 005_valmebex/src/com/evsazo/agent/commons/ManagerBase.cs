using com.evsazo.agent.commons.commands;
using com.evsazo.agent.commons.services;
using com.evsazo.agent.commons.tools;
using com.evsazo.entities.commands;
using java.lang;
using java.util.concurrent;
using org.apache.commons.lang3;
using org.slf4j;

namespace com.evsazo.agent.commons
{
	/// <summary>
	/// The agent's hub: it holds the config manager, the REST client and the sub-managers, the
	/// executor that runs background work, and the observables the managers use to talk to each
	/// other. A platform subclass creates the sub-managers and supplies the platform actions
	/// (lock, unlock, toast, network state).
	/// </summary>
	public abstract class ManagerBase : Object
	{
		internal static Logger log = LoggerFactory.getLogger(typeof(ManagerBase));

		public ConfigManagerCommon configManagerCommon;

		public RestClientBase restClientBase;

		/// <summary>
		/// Runs background work (command fetches, ticks, push messages) off the caller's thread.
		/// </summary>
		public Executor threadExecutor = new ThreadPoolExecutor();

		/// <summary>
		/// True while the device is suspended; registration is then skipped unless forced.
		/// </summary>
		public bool isSuspended;

		/// <summary>
		/// Fired with each push message string.
		/// </summary>
		public ValrerelObservable onGCMMessageObservable = new ValrerelObservable();

		public ValrerelObservable onFullSyncTick = new ValrerelObservable();

		public ValrerelObservable onCheckPendingTasksEvent = new ValrerelObservable();

		public ValrerelObservable onCheckPendingTasksTick = new ValrerelObservable();

		public ValrerelObservable onRemoteSettingsDone = new ValrerelObservable();

		protected internal CommandsManagerBase commandsManagerBase;

		protected internal PendingOpsManagerBase pendingOpsManagerBase;

		protected internal CommonTriggerManagerBase commonTriggerManagerBase;

		protected internal RemoteViewManager remoteViewManager;

		protected internal AppUsageManagerBase appUsageManagerBase;

		protected internal LocationHandlerBase locationHandlerBase;

		public abstract void doLock(string message);

		public abstract void doUnlock();

		public abstract bool networkAvailable();

		public abstract void handleToast(ToastCommand toastCommand);

		/// <summary>
		/// The push registration id of this install (the queue the server pushes to).
		/// </summary>
		public abstract string getRegistrationId();

		public virtual CommandsManagerBase getCommandsManager()
		{
			return commandsManagerBase;
		}

		public virtual PendingOpsManagerBase getPendingOpsManager()
		{
			return pendingOpsManagerBase;
		}

		public virtual CommonTriggerManagerBase getTriggerManager()
		{
			return commonTriggerManagerBase;
		}

		public virtual RemoteViewManager getRemoteViewManager()
		{
			return remoteViewManager;
		}

		public virtual AppUsageManagerBase getAppUsageManager()
		{
			return appUsageManagerBase;
		}

		public virtual LocationHandlerBase getLocationHandlerBase()
		{
			return locationHandlerBase;
		}

		public virtual RestClientBase getRestClientBase()
		{
			return restClientBase;
		}

		/// <summary>
		/// An OEM switch; the platform subclass may read it from the OEM branding, the default
		/// reads the preference of the same name.
		/// </summary>
		public virtual bool getOEMBoolean(string key, bool defaultValue)
		{
			return configManagerCommon == null ? defaultValue : configManagerCommon.getBoolean(key, defaultValue);
		}

		/// <summary>
		/// Whether the user allowed this kind of data ("memory", "network", "storage", ...) to be
		/// collected: the "allow_data_&lt;kind&gt;" preference, true when unset.
		/// </summary>
		public virtual bool getAllowedData(string kind)
		{
			return configManagerCommon.getBoolean("allow_data_" + kind, true);
		}

		/// <summary>
		/// A URL (or host) may be reached when no "allowed_urls" preference is set, or when it
		/// starts, after the given prefix, with one of that comma-separated list's entries.
		/// </summary>
		public virtual bool checkIsUrlAllowed(string url, string prefix)
		{
			string allowed = configManagerCommon == null ? null : configManagerCommon.getString("allowed_urls", null);
			if (StringUtils.isEmpty(allowed))
			{
				return true;
			}
			if (url == null)
			{
				return false;
			}
			string rest = url;
			if (!string.IsNullOrEmpty(prefix) && rest.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase))
			{
				rest = rest.Substring(prefix.Length);
			}
			foreach (string entry in allowed.Split(','))
			{
				string e = entry.Trim();
				if (e.Length > 0 && (rest.StartsWith(e, System.StringComparison.OrdinalIgnoreCase) || url.StartsWith(e, System.StringComparison.OrdinalIgnoreCase)))
				{
					return true;
				}
			}
			return false;
		}

		public virtual string getAuthToken()
		{
			return configManagerCommon.getSecuredString(ConfigManagerCommon.AUTH_TOKEN_KEY, null);
		}

		public virtual void saveAuthTokenToLocalStorage(string authToken)
		{
			configManagerCommon.putSecuredString(ConfigManagerCommon.AUTH_TOKEN_KEY, authToken);
		}

		public virtual void setRegisteredOnServer(bool registered)
		{
			configManagerCommon.putBoolean("registered_on_server", registered);
		}

		public virtual bool isRegisteredOnServer()
		{
			return configManagerCommon.getBoolean("registered_on_server", false);
		}

		/// <summary>
		/// The push cluster name that the server assigned ("rabbit_cluster_name"), or null.
		/// </summary>
		public virtual string getRabbitClusterName()
		{
			return configManagerCommon.getString("rabbit_cluster_name", null);
		}

		public virtual bool isStudent()
		{
			return false;
		}

		/// <summary>
		/// Whether a second OS user may not register this device again.
		/// </summary>
		public virtual bool denyMutiUserRegistration()
		{
			return getOEMBoolean("deny_multi_user_registration", false);
		}

		/// <summary>
		/// Called after registration so default preferences held back until then can be sent.
		/// </summary>
		public virtual void handlePendingDefPrefs()
		{
		}

		/// <summary>
		/// Called after registration when permissions were granted late.
		/// </summary>
		public virtual void doOnLatePermissionsGrant()
		{
		}

		/// <summary>
		/// A push message arrived: every observer of onGCMMessageObservable gets it.
		/// </summary>
		public virtual void onGCMMessage(string message)
		{
			log.debug("push message: " + message);
			onGCMMessageObservable.notifyObservers(message);
		}

		/// <summary>
		/// The executor behind threadExecutor: each task runs on the .NET thread pool.
		/// </summary>
		internal sealed class ThreadPoolExecutor : Object, Executor
		{
			public void execute(Runnable command)
			{
				if (command == null)
				{
					throw new NullPointerException();
				}
				System.Threading.ThreadPool.QueueUserWorkItem(_ =>
				{
					try
					{
						command.run();
					}
					catch (System.Exception ex)
					{
						log.error("", ex);
					}
				});
			}
		}
	}
}
