/*
 * Carries a snapshot of one device's record as a plain bean of twenty-two private fields. Each
 * field has one getter and one setter that read or write it directly, with no validation,
 * conversion or defaults. The class is Java-serializable and marked for Jackson with NON_NULL
 * inclusion, so any field left unset stays null and drops out of the JSON output. A partly filled
 * instance therefore serializes to just the fields that were set. Collections and dates are held
 * by reference: setters store the caller's object and getters hand the same object back, so later
 * changes through either side show in the instance.
 */
using IKVM.Attributes;
using com.fasterxml.jackson.annotation;
using java.lang;
using java.util;

namespace com.evsazo.entities.brightsign

{


	/// <summary>
	/// Jackson leaves out every property whose value is null. Because bsnDeviceId and
	/// removedFromBsn are boxed Long and Boolean, they can be null and omitted too, whereas a
	/// primitive field would always be written.
	/// </summary>
	[System.Serializable]
	[JsonInclude(JsonInclude.Include.__Enum.NON_NULL)]
	public class BrightSignDeviceData : Object, java.io.Serializable.__Interface
	{
		/// <summary>
		/// Java serialization checks this value when reading a stream back; keep it at 1 unless
		/// previously serialized instances should stop being readable.
		/// </summary>
		private const long serialVersionUID = 1L;

		private string networkId;
		/// <summary>
		/// Nullable: null means no id has been set, and Jackson then omits the property.
		/// </summary>
		private Long bsnDeviceId;
		private string family;
		private string timezone;
		private string bsnGroupName;
		/// <summary>
		/// The Date fields hold the caller's Date objects, not copies, so calling setTime on a
		/// returned Date changes this instance.
		/// </summary>
		private Date bsnRegisteredAt;
		private Date bsnLastModified;
		private Date lastSyncedAt;
		/// <summary>
		/// Three states: true, false, or null when never set; callers unboxing it must handle null.
		/// </summary>
		private Boolean removedFromBsn;
		private Date removedFromBsnAt;
		private string currentPresentation;
		private string connectionType;
		private string ipAddress;
		private string externalIp;
		private string macAddress;
		/// <summary>
		/// A list of strings, separate from the single ipAddress field; nothing here keeps the two
		/// consistent.
		/// </summary>
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private List ipAddresses;
		/// <summary>
		/// Each list element is a map from string keys to arbitrary values; this class does not
		/// define which keys appear.
		/// </summary>
		[Signature("Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		private List storage;
		/// <summary>
		/// A string-to-string map, stored and returned as given.
		/// </summary>
		[Signature("Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
		private Map tags;
		private string publishingMode;
		private string firmwareVersion;
		private string health;
		private string uptime;

		/// <summary>
		/// Leaves every field null; Jackson builds instances through this constructor and then
		/// fills them through the setters.
		/// </summary>
		[LineNumberTable(19)]
		public BrightSignDeviceData()
		{

		}

		[LineNumberTable(61)]
		public virtual string getNetworkId()
		{

			return networkId;
		}

		[LineNumberTable(62)]
		public virtual void setNetworkId(string networkId)
		{
			this.networkId = networkId;
		}

		[LineNumberTable(64)]
		public virtual Long getBsnDeviceId()
		{

			return bsnDeviceId;
		}

		[LineNumberTable(65)]
		public virtual void setBsnDeviceId(Long id)
		{
			bsnDeviceId = id;
		}

		[LineNumberTable(67)]
		public virtual string getFamily()
		{

			return family;
		}

		[LineNumberTable(68)]
		public virtual void setFamily(string family)
		{
			this.family = family;
		}

		[LineNumberTable(70)]
		public virtual string getTimezone()
		{

			return timezone;
		}

		[LineNumberTable(71)]
		public virtual void setTimezone(string timezone)
		{
			this.timezone = timezone;
		}

		[LineNumberTable(73)]
		public virtual string getBsnGroupName()
		{

			return bsnGroupName;
		}

		[LineNumberTable(74)]
		public virtual void setBsnGroupName(string bsnGroupName)
		{
			this.bsnGroupName = bsnGroupName;
		}

		[LineNumberTable(76)]
		public virtual Date getBsnRegisteredAt()
		{

			return bsnRegisteredAt;
		}

		[LineNumberTable(77)]
		public virtual void setBsnRegisteredAt(Date bsnRegisteredAt)
		{
			this.bsnRegisteredAt = bsnRegisteredAt;
		}

		[LineNumberTable(79)]
		public virtual Date getBsnLastModified()
		{

			return bsnLastModified;
		}

		[LineNumberTable(80)]
		public virtual void setBsnLastModified(Date bsnLastModified)
		{
			this.bsnLastModified = bsnLastModified;
		}

		[LineNumberTable(82)]
		public virtual Date getLastSyncedAt()
		{

			return lastSyncedAt;
		}

		[LineNumberTable(83)]
		public virtual void setLastSyncedAt(Date lastSyncedAt)
		{
			this.lastSyncedAt = lastSyncedAt;
		}

		[LineNumberTable(85)]
		public virtual Boolean getRemovedFromBsn()
		{

			return removedFromBsn;
		}

		[LineNumberTable(86)]
		public virtual void setRemovedFromBsn(Boolean removedFromBsn)
		{
			this.removedFromBsn = removedFromBsn;
		}

		[LineNumberTable(88)]
		public virtual Date getRemovedFromBsnAt()
		{

			return removedFromBsnAt;
		}

		[LineNumberTable(89)]
		public virtual void setRemovedFromBsnAt(Date removedFromBsnAt)
		{
			this.removedFromBsnAt = removedFromBsnAt;
		}

		[LineNumberTable(91)]
		public virtual string getCurrentPresentation()
		{

			return currentPresentation;
		}

		[LineNumberTable(92)]
		public virtual void setCurrentPresentation(string currentPresentation)
		{
			this.currentPresentation = currentPresentation;
		}

		[LineNumberTable(94)]
		public virtual string getConnectionType()
		{

			return connectionType;
		}

		[LineNumberTable(95)]
		public virtual void setConnectionType(string connectionType)
		{
			this.connectionType = connectionType;
		}

		[LineNumberTable(97)]
		public virtual string getIpAddress()
		{

			return ipAddress;
		}

		[LineNumberTable(98)]
		public virtual void setIpAddress(string ipAddress)
		{
			this.ipAddress = ipAddress;
		}

		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[LineNumberTable(100)]
		public virtual List getIpAddresses()
		{

			// Returns the stored list itself, so adding to it changes this instance; the result is
			// null if the list was never set.
			return ipAddresses;
		}

		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(101)]
		public virtual void setIpAddresses(List ipAddresses)
		{
			this.ipAddresses = ipAddresses;
		}

		[Signature("()Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;")]
		[LineNumberTable(103)]
		public virtual List getStorage()
		{

			return storage;
		}

		[Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)V")]
		[LineNumberTable(104)]
		public virtual void setStorage(List storage)
		{
			this.storage = storage;
		}

		[Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;")]
		[LineNumberTable(106)]
		public virtual Map getTags()
		{

			return tags;
		}

		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[LineNumberTable(107)]
		public virtual void setTags(Map tags)
		{
			this.tags = tags;
		}

		[LineNumberTable(109)]
		public virtual string getPublishingMode()
		{

			return publishingMode;
		}

		[LineNumberTable(110)]
		public virtual void setPublishingMode(string publishingMode)
		{
			this.publishingMode = publishingMode;
		}

		[LineNumberTable(112)]
		public virtual string getExternalIp()
		{

			return externalIp;
		}

		[LineNumberTable(113)]
		public virtual void setExternalIp(string externalIp)
		{
			this.externalIp = externalIp;
		}

		[LineNumberTable(115)]
		public virtual string getMacAddress()
		{

			return macAddress;
		}

		[LineNumberTable(116)]
		public virtual void setMacAddress(string macAddress)
		{
			this.macAddress = macAddress;
		}

		[LineNumberTable(118)]
		public virtual string getFirmwareVersion() => firmwareVersion;

		[LineNumberTable(119)]
		public virtual void setFirmwareVersion(string firmwareVersion)
		{
			this.firmwareVersion = firmwareVersion;
		}

		[LineNumberTable(121)]
		public virtual string getHealth() => health;

		[LineNumberTable(122)]
		public virtual void setHealth(string health)
		{
			this.health = health;
		}

		/// <summary>
		/// Uptime is kept as a string, so any formatting comes from whoever sets it.
		/// </summary>
		[LineNumberTable(124)]
		public virtual string getUptime() => uptime;

		[LineNumberTable(125)]
		public virtual void setUptime(string uptime)
		{
			this.uptime = uptime;
		}
	}

}
