/*
 * Gathers a device's memory, network, storage, general and vendor-specific data into a
 * DeviceSystemInfo and posts it to a REST endpoint keyed by the device ID. Subclasses supply the
 * platform-specific calc and hook methods. This base runs them in a fixed order and gates some
 * sections by the manager's allowed-data flags. init attaches two nested observers to the manager:
 * one reacts to full-sync ticks, and the other routes text commands to posting, app-usage resync,
 * live data or file collection. init must run first, because every path reads the manager it
 * stores.
 */
namespace com.evsazo.agent.commons.services
{
	public abstract class SystemInfoHandlerBase : java.lang.Object
	{
		/// <summary>
		/// Observer for the manager's full-sync tick; it is created in the constructor so init can
		/// attach it.
		/// </summary>
		private java.util.Observer handleFullSync;

		internal static org.slf4j.Logger log;

		/// <summary>
		/// Set only by init and null before then, so calc, sendDeviceSystemInfo and both observers
		/// fail if they run earlier.
		/// </summary>
		private global::com.evsazo.agent.commons.ManagerBase managerBase;

		/// <summary>
		/// Observer for the manager's message observable; it dispatches each message by its prefix.
		/// </summary>
		private java.util.Observer onMessage;

		/// <summary>
		/// Hook that runs after calc and before the hardware ID is set and the post is made; if it
		/// fails, the failure is logged and the post still goes ahead.
		/// </summary>
		protected internal abstract void updateMoreDataBeforePost(com.evsazo.entities.data.DeviceSystemInfo dsi);

		/// <summary>
		/// Runs only if updateData returns without throwing.
		/// </summary>
		protected internal abstract void doAfterUpdateSystemData();

		public abstract void calcMemData(com.evsazo.entities.data.MemData md);

		protected internal abstract void calcNetwork(com.evsazo.entities.data.NetworkUsageData nud);

		protected internal abstract void calcStorage(com.evsazo.entities.data.StorageData sd);

		public abstract void calcNetworkInfo(com.evsazo.entities.data.NetworkInfo ni);

		public abstract void calcSystemGeneralInfo(com.evsazo.entities.data.SystemGeneralInfo sgi);

		protected internal abstract void calcMoreData(com.evsazo.entities.data.DeviceSystemInfo dsi);

		protected internal abstract void calcOEMdata(com.evsazo.entities.data.DeviceSystemInfo dsi);

		/// <summary>
		/// Receives the message text with every "getlivedata:" occurrence removed.
		/// </summary>
		public abstract void handleGetLiveData(string str);

		public abstract void handleCollectFile(string str);

		static SystemInfoHandlerBase()
		{
			log = org.slf4j.LoggerFactory.getLogger(ikvm.@internal.ClassLiteral<SystemInfoHandlerBase>.Value);
		}

		public SystemInfoHandlerBase()
		{
			handleFullSync = new FullSyncObserver(this);
			onMessage = new MessageObserver(this);
		}

		/// <summary>
		/// Each registration and the startup sync sit in their own try block, so a failure in one
		/// is logged and the next step still runs. Exceptions that do not map to
		/// java.lang.Exception are rethrown.
		/// </summary>
		public virtual void init(global::com.evsazo.agent.commons.ManagerBase managerBase)
		{
			this.managerBase = managerBase;
			try
			{
				managerBase.onGCMMessageObservable.addObserver(onMessage);
			}
			catch (global::System.Exception baseException)
			{
				java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(baseException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
					throw;
				log.error("", exception);
			}
			try
			{
				managerBase.onFullSyncTick.addObserver(handleFullSync);
			}
			catch (global::System.Exception baseException)
			{
				java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(baseException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
					throw;
				log.error("", exception);
			}
			// One-shot startup sync: the flag is removed once sendDeviceSystemInfo returns. That
			// method logs its own errors and returns early without consent, so the flag is cleared
			// even when nothing was posted.
			if (managerBase.configManagerCommon.getBoolean("do_full_sync_at_startup", false))
			{
				try
				{
					sendDeviceSystemInfo();
					managerBase.configManagerCommon.remove("do_full_sync_at_startup");
				}
				catch (global::System.Exception baseException)
				{
					java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(baseException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (exception == null)
						throw;
					log.error("", exception);
				}
			}
		}

		/// <summary>
		/// Builds, enriches and posts a fresh snapshot, or returns without posting when the user
		/// has not consented to data collection. Mapped exceptions are logged here and do not reach
		/// the caller.
		/// </summary>
		public virtual void sendDeviceSystemInfo()
		{
			try
			{
				if (!managerBase.configManagerCommon.didUserConsentDataCollect())
				{
					log.warn("user didn't approve, will not sendDeviceSystemInfo");
					return;
				}
				com.evsazo.entities.data.DeviceSystemInfo deviceSystemInfo = new com.evsazo.entities.data.DeviceSystemInfo();
				calc(deviceSystemInfo);
				try
				{
					updateMoreDataBeforePost(deviceSystemInfo);
				}
				catch (global::System.Exception baseException)
				{
					java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(baseException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (exception == null)
						throw;
					log.error("", exception);
				}
				// The ID is set after the hook, so the posted object carries the configured ID
				// whatever the hook did. The same ID ends the URL: ID "abc" gives
				// "/device2/updatedata/updatedevicesystemdata/abc".
				deviceSystemInfo.setHardwareID(managerBase.configManagerCommon.getID());
				managerBase.restClientBase.updateData(deviceSystemInfo, new java.lang.StringBuilder().append("/device2/updatedata/updatedevicesystemdata/").append(managerBase.configManagerCommon.getID()).toString());
				doAfterUpdateSystemData();
			}
			catch (global::System.Exception baseException)
			{
				java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(baseException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
					throw;
				log.error("", exception);
			}
		}

		/// <summary>
		/// Fills each section in place and creates a section only when it is null, so a caller may
		/// pass a partly filled object. Memory, network and storage are gated by allowed-data
		/// flags, and both network usage and network info depend on the same "network" flag.
		/// General info, more data and OEM data always run, in that order, after the gated
		/// sections. There is no consent check here.
		/// </summary>
		public virtual void calc(com.evsazo.entities.data.DeviceSystemInfo deviceSystemInfo)
		{
			if (managerBase.getAllowedData("memory"))
			{
				if (deviceSystemInfo.getMemData() == null)
				{
					deviceSystemInfo.setMemData(new com.evsazo.entities.data.MemData());
				}
				calcMemData(deviceSystemInfo.getMemData());
			}
			if (managerBase.getAllowedData("network"))
			{
				if (deviceSystemInfo.getNetworkUsageData() == null)
				{
					deviceSystemInfo.setNetworkUsageData(new com.evsazo.entities.data.NetworkUsageData());
				}
				calcNetwork(deviceSystemInfo.getNetworkUsageData());
			}
			if (managerBase.getAllowedData("storage"))
			{
				if (deviceSystemInfo.getStorageData() == null)
				{
					deviceSystemInfo.setStorageData(new com.evsazo.entities.data.StorageData());
				}
				calcStorage(deviceSystemInfo.getStorageData());
			}
			if (managerBase.getAllowedData("network"))
			{
				if (deviceSystemInfo.getNetworkInfo() == null)
				{
					deviceSystemInfo.setNetworkInfo(new com.evsazo.entities.data.NetworkInfo());
				}
				calcNetworkInfo(deviceSystemInfo.getNetworkInfo());
			}
			if (deviceSystemInfo.getSystemGeneralInfo() == null)
			{
				deviceSystemInfo.setSystemGeneralInfo(new com.evsazo.entities.data.SystemGeneralInfo());
			}
			calcSystemGeneralInfo(deviceSystemInfo.getSystemGeneralInfo());
			calcMoreData(deviceSystemInfo);
			calcOEMdata(deviceSystemInfo);
		}

		/// <summary>
		/// Triggered by an "appusage_sync" message; the work is delegated to the manager's app
		/// usage manager.
		/// </summary>
		protected internal virtual void handleAppUsageSync()
		{
			managerBase.getAppUsageManager().resyncall();
		}

		/// <summary>
		/// Returns a snapshot without the consent check, the hook, the hardware ID or the post that
		/// sendDeviceSystemInfo adds.
		/// </summary>
		public virtual com.evsazo.entities.data.DeviceSystemInfo getDeviceSystemInfo()
		{
			com.evsazo.entities.data.DeviceSystemInfo deviceSystemInfo = new com.evsazo.entities.data.DeviceSystemInfo();
			calc(deviceSystemInfo);
			return deviceSystemInfo;
		}

		/// <summary>
		/// Keeps the owner so it can reach the owner's private managerBase and its send method.
		/// </summary>
		internal class FullSyncObserver : java.lang.Object, java.util.Observer
		{
			internal global::com.evsazo.agent.commons.services.SystemInfoHandlerBase owner;

			internal FullSyncObserver(SystemInfoHandlerBase owner)
				: base()
			{
				this.owner = owner;
			}

			public virtual void update(java.util.Observable observable, object data)
			{
				try
				{
					// Sends on each tick unless the OEM setting is false; the setting defaults to
					// true when absent.
					if (this.owner.managerBase.getOEMBoolean("send_device_system_info_on_sync", true))
					{
						this.owner.sendDeviceSystemInfo();
					}
				}
				catch (global::System.Exception baseException)
				{
					java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(baseException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (exception == null)
						throw;
					global::com.evsazo.agent.commons.services.SystemInfoHandlerBase.log.error("", exception);
				}
			}
		}

		internal class MessageObserver : java.lang.Object, java.util.Observer
		{
			internal global::com.evsazo.agent.commons.services.SystemInfoHandlerBase owner;

			internal MessageObserver(SystemInfoHandlerBase owner)
				: base()
			{
				this.owner = owner;
			}

			/// <summary>
			/// Expects data to be a string. Prefixes are checked in order, only the first match
			/// runs, and a message that matches none is ignored. StringUtils.replace removes every
			/// occurrence of the prefix, not just the leading one, so "collectfile:a/collectfile:b"
			/// becomes "a/b". Cast or handler failures that map to java.lang.Exception are logged.
			/// </summary>
			public virtual void update(java.util.Observable observable, object data)
			{
				string message;
				try
				{
					message = (string)data;
					if (global::java.lang.String.instancehelper_startsWith(message, "getsystemdata:"))
					{
						message = org.apache.commons.lang3.StringUtils.replace(message, "getsystemdata:", "");
						this.owner.sendDeviceSystemInfo();
					}
					else
					{
						// This prefix has no colon and carries no argument; any text after it is
						// ignored.
						if (global::java.lang.String.instancehelper_startsWith(message, "appusage_sync"))
						{
							this.owner.handleAppUsageSync();
						}
						else
						{
							if (global::java.lang.String.instancehelper_startsWith(message, "getlivedata:"))
							{
								message = org.apache.commons.lang3.StringUtils.replace(message, "getlivedata:", "");
								this.owner.handleGetLiveData(message);
							}
							else
							{
								if (global::java.lang.String.instancehelper_startsWith(message, "collectfile:"))
								{
									message = org.apache.commons.lang3.StringUtils.replace(message, "collectfile:", "");
									this.owner.handleCollectFile(message);
								}
							}
						}
					}
				}
				catch (global::System.Exception baseException)
				{
					java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(baseException, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (exception == null)
						throw;
					global::com.evsazo.agent.commons.services.SystemInfoHandlerBase.log.error("", exception);
				}
			}
		}
	}
}
