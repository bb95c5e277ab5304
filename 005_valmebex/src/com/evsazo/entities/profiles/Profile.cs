/*
 * Holds one profile record: its identity and version, descriptive text, owner and account, two
 * timestamps, a condition and an execution object, an ordering index, three flags and several
 * lists of attached items. State lives in package-visible fields behind plain getters and setters
 * that neither check nor copy their arguments, so a list returned by a getter is the live list
 * held by the profile. The only derived value is getIdAndVersion, which joins id and version into
 * one string. The constructor sets persistent to true, while every other field keeps its language
 * default of null or false until set.
 */
using System.Runtime.CompilerServices;
using com.fasterxml.jackson.annotation;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
using org.springframework.data.annotation;

namespace com.evsazo.entities.profiles
{
	public class Profile : java.lang.Object
	{
		/// <summary>
		/// Spring Data's Id annotation marks this field as the record's identifier in Spring Data
		/// repositories.
		/// </summary>
		[Id(new object[] { (byte)64, "Lorg/springframework/data/annotation/Id;" })]
		internal string id;
		
		/// <summary>
		/// A boxed Integer, so it can be null; getIdAndVersion then renders the version part as the
		/// text "null".
		/// </summary>
		internal Integer version;
		
		internal string name;
		
		internal string desc;
		
		/// <summary>
		/// Neither date is set anywhere in this class; both stay null until a caller supplies them.
		/// </summary>
		internal Date creationDate;
		
		internal Date lastUpdated;
		
		internal string owner;
		
		internal string account;
		
		internal ProfileCondition profileCondition;
		
		internal ProfileExecution profileExecution;
		
		/// <summary>
		/// Boxed, so it is null until set rather than 0.
		/// </summary>
		internal Integer orderIndex;
		
		internal bool typeOfAllowMultiProfile;
		
		/// <summary>
		/// Unlike the other two flags, this one starts true because the constructor sets it.
		/// </summary>
		internal bool persistent;
		
		internal bool readOnly;
		
		/// <summary>
		/// A raw List whose Signature records String elements; nothing here checks the element
		/// type, and it starts null.
		/// </summary>
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		internal List usersGroups;
		
		/// <summary>
		/// Each of the attached-item lists below starts null and is stored and returned by
		/// reference, never copied.
		/// </summary>
		[Signature("Ljava/util/List<Lcom/evsazo/entities/profiles/ProfileSubItem;>;")]
		internal List profileSubItems;
		
		[Signature("Ljava/util/List<Lcom/evsazo/entities/RepositoryFileMetaData;>;")]
		internal List repositoryFileMetaDataList;
		
		[Signature("Ljava/util/List<Lcom/evsazo/entities/FilesBundleRepoItem;>;")]
		internal List filesBundleRepoItemList;
		
		/// <summary>
		/// Declared as the base type, so any OTAItemBase subtype can be stored here.
		/// </summary>
		internal com.evsazo.entities.ota.OTAItemBase otaItem;
		
		[Signature("Ljava/util/List<Lcom/evsazo/entities/RemoteExecItem;>;")]
		internal List remoteExecItemsList;
		
		[LineNumberTable(44)]
		public virtual bool isTypeOfAllowMultiProfile()
		{
			return typeOfAllowMultiProfile;
		}
		
		[LineNumberTable(new byte[] { 159, 130, 65, 67, 104 })]
		public virtual void setTypeOfAllowMultiProfile(bool typeOfAllowMultiProfile)
		{
			this.typeOfAllowMultiProfile = typeOfAllowMultiProfile;
		}
		
		[Signature("()Ljava/util/List<Ljava/lang/String;>;")]
		[LineNumberTable(54)]
		public virtual List getUsersGroups()
		{
			return usersGroups;
		}
		
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[] { 159, 128, 130, 104 })]
		public virtual void setUsersGroups(List usersGroups)
		{
			this.usersGroups = usersGroups;
		}
		
		[LineNumberTable(64)]
		public virtual bool isReadOnly()
		{
			return readOnly;
		}
		
		[LineNumberTable(new byte[] { 159, 125, 65, 67, 104 })]
		public virtual void setReadOnly(bool readOnly)
		{
			this.readOnly = readOnly;
		}
		
		[LineNumberTable(75)]
		public virtual bool isPersistent()
		{
			return persistent;
		}
		
		[LineNumberTable(new byte[] { 159, 123, 161, 67, 104 })]
		public virtual void setPersistent(bool persistent)
		{
			this.persistent = persistent;
		}
		
		[LineNumberTable(83)]
		public virtual Integer getOrderIndex()
		{
			return orderIndex;
		}
		
		[LineNumberTable(new byte[] { 159, 121, 162, 104 })]
		public virtual void setOrderIndex(Integer orderIndex)
		{
			this.orderIndex = orderIndex;
		}
		
		[LineNumberTable(new byte[] { 159, 120, 130, 233, 15, 232, 114 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Profile()
		{
			// When Jackson or any caller builds a Profile through this constructor and never sets
			// persistent, the flag stays true; readOnly and typeOfAllowMultiProfile default to
			// false.
			persistent = true;
		}
		
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/profiles/ProfileSubItem;>;")]
		[LineNumberTable(96)]
		public virtual List getProfileSubItems()
		{
			// Returns the stored reference, so adding to the result changes this profile; it is
			// null unless setProfileSubItems was called.
			return profileSubItems;
		}
		
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/profiles/ProfileSubItem;>;)V")]
		[LineNumberTable(new byte[] { 159, 117, 66, 104 })]
		public virtual void setProfileSubItems(List profileSubItems)
		{
			this.profileSubItems = profileSubItems;
		}
		
		[LineNumberTable(104)]
		public virtual string getId()
		{
			return id;
		}
		
		[LineNumberTable(new byte[] { 159, 115, 66, 104 })]
		public virtual void setId(string id)
		{
			this.id = id;
		}
		
		[LineNumberTable(112)]
		public virtual string getName()
		{
			return name;
		}
		
		[LineNumberTable(new byte[] { 159, 113, 66, 104 })]
		public virtual void setName(string name)
		{
			this.name = name;
		}
		
		[LineNumberTable(120)]
		public virtual string getDesc()
		{
			return desc;
		}
		
		[LineNumberTable(new byte[] { 159, 111, 66, 104 })]
		public virtual void setDesc(string desc)
		{
			this.desc = desc;
		}
		
		[LineNumberTable(128)]
		public virtual string getOwner()
		{
			return owner;
		}
		
		[LineNumberTable(new byte[] { 159, 109, 66, 104 })]
		public virtual void setOwner(string owner)
		{
			this.owner = owner;
		}
		
		[LineNumberTable(136)]
		public virtual string getAccount()
		{
			return account;
		}
		
		[LineNumberTable(new byte[] { 159, 107, 66, 104 })]
		public virtual void setAccount(string account)
		{
			this.account = account;
		}
		
		[LineNumberTable(144)]
		public virtual ProfileCondition getProfileCondition()
		{
			return profileCondition;
		}
		
		[LineNumberTable(new byte[] { 159, 105, 66, 104 })]
		public virtual void setProfileCondition(ProfileCondition profileCondition)
		{
			this.profileCondition = profileCondition;
		}
		
		[LineNumberTable(152)]
		public virtual ProfileExecution getProfileExecution()
		{
			return profileExecution;
		}
		
		[LineNumberTable(new byte[] { 159, 103, 66, 104 })]
		public virtual void setProfileExecution(ProfileExecution profileExecution)
		{
			this.profileExecution = profileExecution;
		}
		
		[LineNumberTable(160)]
		public virtual Date getCreationDate()
		{
			return creationDate;
		}
		
		[LineNumberTable(new byte[] { 159, 101, 66, 104 })]
		public virtual void setCreationDate(Date creationDate)
		{
			this.creationDate = creationDate;
		}
		
		[LineNumberTable(168)]
		public virtual Date getLastUpdated()
		{
			return lastUpdated;
		}
		
		[LineNumberTable(new byte[] { 159, 99, 66, 104 })]
		public virtual void setLastUpdated(Date lastUpdated)
		{
			this.lastUpdated = lastUpdated;
		}
		
		[LineNumberTable(176)]
		public virtual Integer getVersion()
		{
			return version;
		}
		
		/// <summary>
		/// JsonIgnore keeps this derived value out of Jackson output, so only id and version
		/// themselves are serialized.
		/// </summary>
		[LineNumberTable(181)]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getIdAndVersion()
		{
			// Java's StringBuilder writes a null as "null": id "abc" with version 3 gives "abc_3",
			// with version null gives "abc_null".
			return new StringBuilder().append(id).append("_").append((object)version).toString();
		}
		
		[LineNumberTable(new byte[] { 159, 96, 98, 104 })]
		public virtual void setVersion(Integer version)
		{
			// Changing the version also changes the key returned by getIdAndVersion.
			this.version = version;
		}
		
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/RemoteExecItem;>;")]
		[LineNumberTable(195)]
		public virtual List getRemoteExecItemsList()
		{
			return remoteExecItemsList;
		}
		
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/RemoteExecItem;>;)V")]
		[LineNumberTable(new byte[] { 159, 93, 162, 104 })]
		public virtual void setRemoteExecItemsList(List remoteExecItemsList)
		{
			this.remoteExecItemsList = remoteExecItemsList;
		}
		
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/FilesBundleRepoItem;>;")]
		[LineNumberTable(203)]
		public virtual List getFilesBundleRepoItemList()
		{
			return filesBundleRepoItemList;
		}
		
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/FilesBundleRepoItem;>;)V")]
		[LineNumberTable(new byte[] { 159, 91, 162, 104 })]
		public virtual void setFilesBundleRepoItemList(List filesBundleRepoItemList)
		{
			this.filesBundleRepoItemList = filesBundleRepoItemList;
		}
		
		[Signature("()Ljava/util/List<Lcom/evsazo/entities/RepositoryFileMetaData;>;")]
		[LineNumberTable(212)]
		public virtual List getRepositoryFileMetaDataList()
		{
			return repositoryFileMetaDataList;
		}
		
		[Signature("(Ljava/util/List<Lcom/evsazo/entities/RepositoryFileMetaData;>;)V")]
		[LineNumberTable(new byte[] { 159, 88, 66, 104 })]
		public virtual void setRepositoryFileMetaDataList(List repositoryFileMetaDataList)
		{
			this.repositoryFileMetaDataList = repositoryFileMetaDataList;
		}
		
		[LineNumberTable(220)]
		public virtual com.evsazo.entities.ota.OTAItemBase getOtaItem()
		{
			return otaItem;
		}
		
		[LineNumberTable(new byte[] { 159, 86, 66, 104 })]
		public virtual void setOtaItem(com.evsazo.entities.ota.OTAItemBase otaItem)
		{
			this.otaItem = otaItem;
		}
	}
}
