/*
 * Holds one device as a record stored in the "devices" collection, keyed by its hardware id, with
 * JSON output that leaves out null fields. Most members are plain getters and setters over boxed
 * Java values and raw collections, so any of them can be null until it is set. A few helpers carry
 * real logic. The version checks parse the version string into an int and compare it with a
 * minimum. The tag merge skips tags already present, isV2Auth reads a flag from the properties
 * map, and a pre-save step runs the save hooks of three nested data objects. Java compareTo and
 * .NET IComparable share one ordering, and the .NET serialization members hand off to the
 * runtime's Serialization helper.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using com.fasterxml.jackson.annotation;
using com.evsazo.entities.afw;
using com.evsazo.entities.data;
using com.evsazo.entities.ios;
using com.evsazo.entities.profiles;
using com.evsazo.entities.smartrecovery;
using com.evsazo.entities.visomobi;
using com.evsazo.entities.windows;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;
using org.apache.commons.lang3;
using org.slf4j;
using org.springframework.data.annotation;
using org.springframework.data.mongodb.core.mapping;

namespace com.evsazo.entities
{
	/// <summary>
	/// Mapped to the "devices" collection. NON_NULL keeps null fields out of JSON, so an unset
	/// boxed field such as lat or locked is absent from the output rather than written as null.
	/// </summary>
	[Document(collection = "devices")]
	[JsonInclude(JsonInclude.Include.NON_NULL)]
	[System.Serializable]
	public class Device : java.lang.Object, java.io.Serializable.__Interface, java.lang.Comparable, System.IComparable, System.Runtime.Serialization.ISerializable
	{
		static Device()
		{
			// Runs once, before the type is first used. isV2Auth is the only method in this class
			// that writes to this logger.
			log = LoggerFactory.getLogger(ClassLiteral<Device>.Value);
		}

		internal static Logger log;


		/// <summary>
		/// The [Id] field is the document key. It is set by the one-argument constructor or
		/// setHardwareId, and it is also the first sort key in compareTo.
		/// </summary>
		[Id]
		private string hardwareId;

		/// <summary>
		/// Boxed Double, so a device with no position holds null here, and getLat passes that null
		/// straight through.
		/// </summary>
		private Double lat;

		private Double lon;

		private Boolean locked;

		private string userIpAddress;

		private Boolean hidden;

		/// <summary>
		/// Free-form text. getVersionInt parses it, so only a plain decimal integer string yields a
		/// nonzero version number.
		/// </summary>
		private string version;

		private string emailAccount;

		private string groupTag;

		private string imei;

		private string regid;

		private Date lastSeen;

		private string os;

		private IOSData iosData;

		private WinInventory winInventory;

		internal string label;

		internal string profileImage;

		internal string oemName;

		internal SmartRecoveryData smartRecoveryData;

		internal MobiToken mobiToken;

		internal string authToken;

		internal string brand;

		internal string deviceType;

		internal DeviceAFWData deviceAFWData;

		internal string rabbitClusterName;

		internal HashMap pushData;

		/// <summary>
		/// Kept separately from version; nothing in this class derives one from the other.
		/// </summary>
		internal Integer versionNumber;

		internal Boolean appendTags;

		internal ProfileStatus profileStatus;

		internal Set triggerCommands;

		internal ArrayList groupsAndProfiles;

		internal HashSet ssf;

		internal HashMap currRoomData;

		/// <summary>
		/// Raw map of extra values. isV2Auth reads its "isV2Auth" key and expects a Boolean stored
		/// there.
		/// </summary>
		internal HashMap properties;

		internal List browsingLogEntries;

		private Boolean geofenceLocked;

		internal InstalledAppsData installedAppsData;

		internal AppUsageData appUsageData;

		internal DeviceSystemInfo deviceSystemInfo;

		/// <summary>
		/// Raw List of DeviceTag entries. addTags can replace this reference with the caller's own
		/// list instead of copying it.
		/// </summary>
		internal List tags;

		internal List policies;

		internal List appliedPolicies;

		internal SecurityInfo securityInfo;

		public virtual string getOs()
		{
			return this.os;
		}

		public virtual string getVersion()
		{
			return this.version;
		}

		[JsonIgnore]
		public virtual bool isMinVersionByBuildAndRevisionAndMinor(int minVersion)
		{
			int versionInt = this.getVersionInt();
			// Delegates to the static overload so both values go through the same seven-digit
			// truncation.
			return com.evsazo.entities.Device.isMinVersionByBuildAndRevisionAndMinor(minVersion, versionInt);
		}

		[JsonIgnore]
		public virtual int getVersionInt()
		{
			string os = this.getVersion();
			int result = 0;
			try
			{
				// Integer.parseInt throws NumberFormatException on null, empty or non-numeric text
				// such as "7.1" or "abc". The catch absorbs that, so the method returns 0.
				result = Integer.parseInt(os);
			}
			catch (System.Exception exception)
			{
				// Only exceptions that map to java.lang.Exception are swallowed. Anything else,
				// such as a java.lang.Error, is rethrown unchanged.
				Exception ex = ByteCodeHelper.MapException<Exception>(exception, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
			}
			return result;
		}

		public virtual DeviceSystemInfo getDeviceSystemInfo()
		{
			return this.deviceSystemInfo;
		}

		public virtual void setTags(List tags)
		{
			this.tags = tags;
		}

		[JsonIgnore]
		public static bool isMinVersionByBuildAndRevisionAndMinor(int minVersion, int deviceVersion)
		{
			// Only the low seven decimal digits of each value count. Example: minVersion 123456789
			// becomes 3456789 and deviceVersion 203456790 becomes 3456790, so the result is true
			// even though the leading digits differ. C# % keeps the sign, so a negative input
			// stays negative.
			minVersion %= 10000000;
			deviceVersion %= 10000000;
			return deviceVersion >= minVersion;
		}

		public virtual HashMap getProperties()
		{
			return this.properties;
		}

		public virtual Set getTriggerCommands()
		{
			return this.triggerCommands;
		}

		public virtual void setTriggerCommands(Set triggerCommands)
		{
			this.triggerCommands = (Set)triggerCommands;
		}

		public virtual ProfileStatus getProfileStatus()
		{
			return this.profileStatus;
		}

		public virtual void setProfileStatus(ProfileStatus profileStatus)
		{
			this.profileStatus = (ProfileStatus)profileStatus;
		}

		public virtual Boolean getAppendTags()
		{
			return this.appendTags;
		}

		public virtual void setAppendTags(Boolean appendTags)
		{
			this.appendTags = (Boolean)appendTags;
		}

		public virtual Integer getVersionNumber()
		{
			return this.versionNumber;
		}

		public virtual void setVersionNumber(Integer versionNumber)
		{
			this.versionNumber = (Integer)versionNumber;
		}

		public virtual HashMap getPushData()
		{
			return this.pushData;
		}

		public virtual void setPushData(HashMap pushData)
		{
			this.pushData = (HashMap)pushData;
		}

		public virtual ArrayList getGroupsAndProfiles()
		{
			return this.groupsAndProfiles;
		}

		public virtual void setGroupsAndProfiles(ArrayList groupsAndProfiles)
		{
			this.groupsAndProfiles = (ArrayList)groupsAndProfiles;
		}

		public virtual HashSet getSsf()
		{
			return this.ssf;
		}

		public virtual void setSsf(HashSet ssf)
		{
			this.ssf = (HashSet)ssf;
		}

		public virtual string getRabbitClusterName()
		{
			return this.rabbitClusterName;
		}

		public virtual void setRabbitClusterName(string rabbitClusterName)
		{
			this.rabbitClusterName = rabbitClusterName;
		}

		public virtual void setProperties(HashMap properties)
		{
			this.properties = (HashMap)properties;
		}

		public virtual HashMap getCurrRoomData()
		{
			return this.currRoomData;
		}

		public virtual void setCurrRoomData(HashMap currRoomData)
		{
			this.currRoomData = (HashMap)currRoomData;
		}

		public virtual string getDeviceType()
		{
			return this.deviceType;
		}

		public virtual void setDeviceType(string deviceType)
		{
			this.deviceType = deviceType;
		}

		public virtual DeviceAFWData getDeviceAFWData()
		{
			return this.deviceAFWData;
		}

		public virtual void setDeviceAFWData(DeviceAFWData deviceAFWData)
		{
			this.deviceAFWData = (DeviceAFWData)deviceAFWData;
		}

		public virtual string getBrand()
		{
			return this.brand;
		}

		public virtual void setBrand(string brand)
		{
			this.brand = brand;
		}

		public virtual string getAuthToken()
		{
			return this.authToken;
		}

		public virtual void setAuthToken(string authToken)
		{
			this.authToken = authToken;
		}

		public virtual MobiToken getMobiToken()
		{
			return this.mobiToken;
		}

		public virtual void setMobiToken(MobiToken mobiToken)
		{
			this.mobiToken = (MobiToken)mobiToken;
		}

		public virtual SmartRecoveryData getSmartRecoveryData()
		{
			return this.smartRecoveryData;
		}

		public virtual void setSmartRecoveryData(SmartRecoveryData smartRecoveryData)
		{
			this.smartRecoveryData = (SmartRecoveryData)smartRecoveryData;
		}

		public virtual string getOemName()
		{
			return this.oemName;
		}

		public virtual void setOemName(string oemName)
		{
			this.oemName = oemName;
		}

		public virtual string getLabel()
		{
			return this.label;
		}

		public virtual void setLabel(string label)
		{
			this.label = label;
		}

		public virtual string getProfileImage()
		{
			return this.profileImage;
		}

		public virtual void setProfileImage(string profileImage)
		{
			this.profileImage = profileImage;
		}

		public virtual WinInventory getWinInventory()
		{
			return this.winInventory;
		}

		public virtual void setWinInventory(WinInventory winInventory)
		{
			this.winInventory = (WinInventory)winInventory;
		}

		public virtual Boolean getGeofenceLocked()
		{
			return this.geofenceLocked;
		}

		public virtual void setGeofenceLocked(Boolean geofenceLocked)
		{
			this.geofenceLocked = (Boolean)geofenceLocked;
		}

		public virtual IOSData getIosData()
		{
			return this.iosData;
		}

		public virtual void setIosData(IOSData iosData)
		{
			this.iosData = (IOSData)iosData;
		}

		public virtual void setOs(string os)
		{
			this.os = os;
		}

		public virtual SecurityInfo getSecurityInfo()
		{
			return this.securityInfo;
		}

		public virtual void setSecurityInfo(SecurityInfo securityInfo)
		{
			this.securityInfo = (SecurityInfo)securityInfo;
		}

		public virtual List getAppliedPolicies()
		{
			return this.appliedPolicies;
		}

		public virtual void setAppliedPolicies(List appliedPolicies)
		{
			this.appliedPolicies = (List)appliedPolicies;
		}

		public virtual List getPolicies()
		{
			return this.policies;
		}

		public virtual void setPolicies(List policies)
		{
			this.policies = (List)policies;
		}

		public virtual List getTags()
		{
			return this.tags;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addTags(List tags)
		{
			// When the current list is missing or empty, the caller's list reference is stored
			// as-is, duplicates included, so later changes made through either reference show up
			// in both.
			if (this.tags == null || this.tags.size() == 0)
			{
				this.setTags((List)tags);
				return;
			}
			// Otherwise tags must be non-null. Each incoming entry is appended only when contains,
			// which relies on DeviceTag equality, finds no match, so a repeated incoming entry is
			// added once. Example: current [A] merged with incoming [B, A, B] gives [A, B].
			for (Iterator iterator = tags.iterator(); iterator.hasNext(); )
			{
				DeviceTag deviceTag = (DeviceTag)iterator.next();
				if (!this.tags.contains((object)deviceTag))
				{
					this.tags.add((object)deviceTag);
				}
			}
		}

		public virtual void setDeviceSystemInfo(DeviceSystemInfo deviceSystemInfo)
		{
			this.deviceSystemInfo = (DeviceSystemInfo)deviceSystemInfo;
		}

		public virtual AppUsageData getAppUsageData()
		{
			return this.appUsageData;
		}

		public virtual void setAppUsageData(AppUsageData appUsageData)
		{
			this.appUsageData = (AppUsageData)appUsageData;
		}

		public virtual InstalledAppsData getInstalledAppsData()
		{
			return this.installedAppsData;
		}

		public virtual void setInstalledAppsData(InstalledAppsData installedAppsData)
		{
			this.installedAppsData = (InstalledAppsData)installedAppsData;
		}

		public virtual Boolean isHidden()
		{
			return this.hidden;
		}

		public virtual void setHidden(Boolean hidden)
		{
			this.hidden = (Boolean)hidden;
		}

		public virtual string getRegID()
		{
			return this.regid;
		}

		public virtual void setRegID(string regID)
		{
			this.regid = regID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Device()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Device(string hardwareID)
		{
			this.hardwareId = hardwareID;
		}

		public virtual Double getLat()
		{
			return this.lat;
		}

		public virtual void setLat(Double lat)
		{
			this.lat = (Double)lat;
		}

		public virtual Double getLon()
		{
			return this.lon;
		}

		public virtual void setLon(Double lon)
		{
			this.lon = (Double)lon;
		}

		public virtual Boolean isLocked()
		{
			return this.locked;
		}

		public virtual void setLocked(Boolean locked)
		{
			this.locked = (Boolean)locked;
		}

		public virtual Date getLastSeen()
		{
			return this.lastSeen;
		}

		public virtual void setLastSeen(Date last_seen)
		{
			this.lastSeen = (Date)last_seen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setLastSeen()
		{
			this.lastSeen = new Date();
		}

		public virtual void setuserIPAddress(string userIpAddress)
		{
			this.userIpAddress = userIpAddress;
		}

		public virtual string getUserIpAddress()
		{
			return this.userIpAddress;
		}

		public virtual void setVersion(string version)
		{
			this.version = version;
		}

		public virtual string getEmailAccount()
		{
			return this.emailAccount;
		}

		public virtual void setEmailAccount(string email_account)
		{
			this.emailAccount = email_account;
		}

		/// <summary>
		/// Gives 0 when equals holds. Other devices are ordered by hardwareId (null first), then by
		/// identity hash code.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int compareTo(object o)
		{
			// Objects that are equal under equals return 0 before the cast; otherwise o must be a
			// Device. CompareOrdinal compares UTF-16 code units, so it is case-sensitive: "Z"
			// sorts before "a".
			if (java.lang.Object.instancehelper_equals(this, o))
			{
				return 0;
			}
			com.evsazo.entities.Device other = (com.evsazo.entities.Device)o;
			int result = string.CompareOrdinal(this.hardwareId, other.hardwareId);
			if (result == 0)
			{
				// Two distinct objects with the same hardwareId get a nonzero order from their
				// identity hashes, so sorted collections treat them as separate entries unless the
				// hashes collide. This order is only stable within one process run.
				result = Integer.compare(java.lang.System.identityHashCode(this), java.lang.System.identityHashCode(other));
			}
			return result;
		}

		public virtual string getGroupTag()
		{
			return this.groupTag;
		}

		public virtual void setGroupTag(string group_tag)
		{
			this.groupTag = group_tag;
		}

		public virtual string getImei()
		{
			return this.imei;
		}

		public virtual void setImei(string imei)
		{
			this.imei = imei;
		}

		public virtual string getHardwareId()
		{
			return this.hardwareId;
		}

		public virtual void setHardwareId(string hardwareId)
		{
			this.hardwareId = hardwareId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void beforeUpdate()
		{
			if (this.installedAppsData != null)
			{
				this.installedAppsData.onBeforeSave();
			}
			if (this.deviceSystemInfo != null)
			{
				this.deviceSystemInfo.onBeforeSave();
			}
			if (this.appUsageData != null)
			{
				this.appUsageData.onBeforeSave();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Prints a fixed subset of fields, leaving out label, authToken, properties and the
			// other internal fields. Null values print as "null".
			return new StringBuilder()
				.append("Device{hardwareId='").append(this.hardwareId).append('\'')
				.append(", lat=").append((object)this.lat)
				.append(", lon=").append((object)this.lon)
				.append(", locked=").append((object)this.locked)
				.append(", userIpAddress='").append(this.userIpAddress).append('\'')
				.append(", hidden=").append((object)this.hidden)
				.append(", version='").append(this.version).append('\'')
				.append(", emailAccount='").append(this.emailAccount).append('\'')
				.append(", groupTag='").append(this.groupTag).append('\'')
				.append(", imei='").append(this.imei).append('\'')
				.append(", regid='").append(this.regid).append('\'')
				.append(", lastSeen=").append((object)this.lastSeen)
				.append(", os='").append(this.os).append('\'')
				.append(", installedAppsData=").append((object)this.installedAppsData)
				.append(", appUsageData=").append((object)this.appUsageData)
				.append(", deviceSystemInfo=").append((object)this.deviceSystemInfo)
				.append(", tags=").append((object)this.tags)
				.append(", policies=").append((object)this.policies)
				.append(", appliedPolicies=").append((object)this.appliedPolicies)
				.append('}')
				.toString();
		}

		[JsonIgnore]
		public static bool isV2Auth(com.evsazo.entities.Device device)
		{
			bool result;
			try
			{
				// The && chain stops at the first missing piece, so a null device, a null map or
				// an absent key gives false without an exception. A key that holds null or a
				// non-Boolean value makes the cast or the booleanValue call throw, and the catch
				// turns that into false.
				result = (device != null && device.getProperties() != null && device.getProperties().containsKey("isV2Auth") && ((Boolean)device.getProperties().get("isV2Auth")).booleanValue());
			}
			catch (System.Exception java_exc)
			{
				Exception ex = ByteCodeHelper.MapException<Exception>(java_exc, ByteCodeHelper.MapFlags.None);
				if (ex == null)
				{
					throw;
				}
				Exception e = ex;
				// Logs the exception with an empty message, then reports the device as not using
				// V2 auth.
				com.evsazo.entities.Device.log.error("", (Exception)e);
				result = false;
			}
			return result;
		}

		[JsonIgnore]
		public static bool isMinVersion(int minVersion, int deviceVersion)
		{
			// Compares the full values, unlike isMinVersionByBuildAndRevisionAndMinor, which first
			// drops all but the low seven digits.
			return deviceVersion >= minVersion;
		}

		[JsonIgnore]
		public virtual bool isApple()
		{
			// Case-insensitive, so "ios", "iOS" and "MacOS" all count. A null os matches neither
			// and gives false.
			return StringUtils.equalsIgnoreCase((java.lang.CharSequence)this.os, (java.lang.CharSequence)"IOS") || StringUtils.equalsIgnoreCase((java.lang.CharSequence)this.os, (java.lang.CharSequence)"MACOS");
		}


		private const long serialVersionUID = 1L;

		[HideFromJava]
		public static implicit operator java.io.Serializable(Device value)
		{
			// Lets a Device be passed where java.io.Serializable is expected.
			return java.io.Serializable.Cast(value);
		}

		/// <summary>
		/// .NET IComparable routes to the same compareTo.
		/// </summary>
		int System.IComparable.CompareTo(object obj) => compareTo(obj);

		[System.Security.SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) => Serialization.writeObject(this, info);

		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected Device(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) => Serialization.readObject(this, info);
	}
}
