/*
 * Collects a device's system snapshot as a MongoDB document: memory, storage, network usage,
 * network settings, general system info, partitions, iOS general info, and an open map for
 * anything else. It extends DeviceData and inherits whatever that declares. All fields here start
 * null and are filled only through setters, and the getters return the stored objects themselves.
 */
using org.springframework.data.mongodb.core.mapping;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using com.evsazo.entities.ios;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
	/// <summary>
	/// The Spring Data MongoDB mapping annotation that marks this class as a stored document.
	/// </summary>
	[Document]
	public class DeviceSystemInfo : DeviceData
	{
		[LineNumberTable(48)]
		public virtual SystemGeneralInfo getSystemGeneralInfo()
		{
			return this.systemGeneralInfo;
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(24)]
		public virtual HashMap getMoreData()
		{
			return this.moreData;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			135,
			66,
			104
		})]
		public virtual void setMoreData(HashMap moreData)
		{
			this.moreData = moreData;
		}

		[LineNumberTable(32)]
		public virtual IOSSystemGeneralInfo getIosSystemGeneralInfo()
		{
			return this.iosSystemGeneralInfo;
		}

		[LineNumberTable(new byte[]
		{
			159,
			133,
			66,
			104
		})]
		public virtual void setIosSystemGeneralInfo(IOSSystemGeneralInfo iosSystemGeneralInfo)
		{
			this.iosSystemGeneralInfo = iosSystemGeneralInfo;
		}

		[Signature("()Ljava/util/List<Lcom/evsazo/entities/data/PartitionInfo;>;")]
		[LineNumberTable(40)]
		public virtual List getPartitions()
		{
			return this.partitions;
		}

		[Signature("(Ljava/util/List<Lcom/evsazo/entities/data/PartitionInfo;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			131,
			66,
			104
		})]
		public virtual void setPartitions(List partitions)
		{
			this.partitions = partitions;
		}

		[LineNumberTable(new byte[]
		{
			159,
			129,
			66,
			104
		})]
		public virtual void setSystemGeneralInfo(SystemGeneralInfo systemGeneralInfo)
		{
			this.systemGeneralInfo = systemGeneralInfo;
		}

		[LineNumberTable(56)]
		public virtual NetworkInfo getNetworkInfo()
		{
			return this.networkInfo;
		}

		[LineNumberTable(new byte[]
		{
			159,
			127,
			66,
			104
		})]
		public virtual void setNetworkInfo(NetworkInfo networkInfo)
		{
			this.networkInfo = networkInfo;
		}

		[LineNumberTable(64)]
		public virtual MemData getMemData()
		{
			return this.memData;
		}

		[LineNumberTable(new byte[]
		{
			159,
			125,
			66,
			104
		})]
		public virtual void setMemData(MemData memData)
		{
			this.memData = memData;
		}

		[LineNumberTable(72)]
		public virtual StorageData getStorageData()
		{
			return this.storageData;
		}

		[LineNumberTable(new byte[]
		{
			159,
			123,
			66,
			104
		})]
		public virtual void setStorageData(StorageData storageData)
		{
			this.storageData = storageData;
		}

		[LineNumberTable(80)]
		public virtual NetworkUsageData getNetworkUsageData()
		{
			return this.networkUsageData;
		}

		[LineNumberTable(new byte[]
		{
			159,
			121,
			66,
			104
		})]
		public virtual void setNetworkUsageData(NetworkUsageData networkUsageData)
		{
			this.networkUsageData = networkUsageData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			121,
			162,
			137
		})]
		public DeviceSystemInfo()
		{

		}

		internal MemData memData;

		internal StorageData storageData;

		internal NetworkUsageData networkUsageData;

		internal NetworkInfo networkInfo;

		/// <summary>
		/// The general info and the iOS variant are separate fields. Either, both or neither may be
		/// set, and nothing here chooses between them.
		/// </summary>
		internal SystemGeneralInfo systemGeneralInfo;

		/// <summary>
		/// A list of PartitionInfo entries, null until setPartitions is called.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/data/PartitionInfo;>;")]
		internal List partitions;

		internal IOSSystemGeneralInfo iosSystemGeneralInfo;

		/// <summary>
		/// Maps string keys to values of any type for data with no dedicated field. There is no
		/// helper like CommandStatus.addHeader that creates the map, so getMoreData returns null
		/// until a map is passed to setMoreData.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal HashMap moreData;
	}
}
