/*
 * Groups what one device's dashboard carries: account, IP address, app usage list, system info and
 * installed apps data. It is a plain holder with no logic. Every field starts null because the
 * constructor sets nothing, and each getter returns the stored reference itself.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
	public class DeviceDashboardData : Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			66,
			105
		})]
		public DeviceDashboardData()
		{

		}

		[LineNumberTable(20)]
		public virtual string getAccount()
		{
			return this.account;
		}

		[LineNumberTable(new byte[]
		{
			159,
			136,
			66,
			104
		})]
		public virtual void setAccount(string account)
		{
			this.account = account;
		}

		[LineNumberTable(28)]
		public virtual string getIpAddress()
		{
			return this.ipAddress;
		}

		[LineNumberTable(new byte[]
		{
			159,
			134,
			66,
			104
		})]
		public virtual void setIpAddress(string ipAddress)
		{
			this.ipAddress = ipAddress;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/AppUsage;>;")]
		[LineNumberTable(36)]
		public virtual List getAppUsageList()
		{
			return this.appUsageList;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/AppUsage;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			132,
			66,
			104
		})]
		public virtual void setAppUsageList(List appUsageList)
		{
			this.appUsageList = appUsageList;
		}

		[LineNumberTable(44)]
		public virtual DeviceSystemInfo getDeviceSystemInfo()
		{
			return this.deviceSystemInfo;
		}

		[LineNumberTable(new byte[]
		{
			159,
			130,
			66,
			104
		})]
		public virtual void setDeviceSystemInfo(DeviceSystemInfo deviceSystemInfo)
		{
			this.deviceSystemInfo = deviceSystemInfo;
		}

		[LineNumberTable(52)]
		public virtual InstalledAppsData getInstalledAppsData()
		{
			return this.installedAppsData;
		}

		[LineNumberTable(new byte[]
		{
			159,
			128,
			66,
			104
		})]
		public virtual void setInstalledAppsData(InstalledAppsData installedAppsData)
		{
			this.installedAppsData = installedAppsData;
		}

		/// <summary>
		/// Holds AppUsage entries, the same element type AppUsages wraps, but as a bare list with
		/// no empty default.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/AppUsage;>;")]
		internal List appUsageList;

		/// <summary>
		/// Set separately from the other fields; nothing here ties the system info, installed apps
		/// and usage data to the same device.
		/// </summary>
		internal DeviceSystemInfo deviceSystemInfo;

		internal InstalledAppsData installedAppsData;

		internal string account;

		/// <summary>
		/// Stored as text with no format check.
		/// </summary>
		internal string ipAddress;
	}
}
