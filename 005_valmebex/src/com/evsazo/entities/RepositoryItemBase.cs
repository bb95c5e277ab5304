/*
 * Abstract base for repository items that groups the fields shared by every subtype: id, name,
 * description, domain, owner, account list, a free-form extra-data map, display color and icon,
 * creation date, and read-only and private flags. Jackson's type info puts the concrete class into
 * an "@class" property when writing JSON and uses it to pick the subclass when reading. The
 * Swagger Schema attribute lists the six subtypes as oneOf choices for the API description. All
 * fields start as null or false, and the accessors store and return them without checks or copies.
 * sanitize is an empty hook that any item exposes.
 */
using System;
using ikvm.runtime;
using ikvm.extensions;
namespace com.evsazo.entities
{
	/// <summary>
	/// Id.CLASS records the subclass's fully qualified class name, so renaming or moving a subclass
	/// stops stored JSON carrying the old name from being read back as that type. The oneOf list
	/// covers only documentation, so a new subtype also has to be added there to appear in the
	/// schema.
	/// </summary>
	[global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute(use=global::com.fasterxml.jackson.annotation.JsonTypeInfo.Id.CLASS, include=global::com.fasterxml.jackson.annotation.JsonTypeInfo.As.PROPERTY, property="@class")]
	[global::io.swagger.v3.oas.annotations.media.SchemaAttribute(oneOf=new global::System.Type[]{typeof(global::com.evsazo.entities.AssetsItem),typeof(global::com.evsazo.entities.AdvancedMessagingItem),typeof(global::com.evsazo.entities.FilesBundleRepoItem),typeof(global::com.evsazo.entities.RemoteExecItem),typeof(global::com.evsazo.entities.ota.OTAItem),typeof(global::com.evsazo.entities.workflow.WorkFlowItem)})]
	[global::IKVM.Attributes.SourceFile("RepositoryItemBase.java")]
	public abstract class RepositoryItemBase : global::java.lang.Object 
	{
		
		// The base constructor sets nothing. Each field keeps its default until a setter or a
		// deserializer assigns it.
		[global::IKVM.Attributes.LineNumberTable(18)]
		public RepositoryItemBase()
		{
		}
		
		// Returns the held list itself, declared as a list of strings, so a caller that adds to it
		// changes this item. It is null until setAccountList is called.
		[global::IKVM.Attributes.Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTable(34)]
		public virtual global::java.util.ArrayList getAccountList(){
			return accountList;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 133, 130, 104})]
		public virtual void setAccountList(global::java.util.ArrayList accountList){
			this.accountList = accountList;
		}
		
		// The map's declared type is String to Object. It stays null until setMoreData is called,
		// so callers must handle null before reading keys.
		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[global::IKVM.Attributes.LineNumberTable(45)]
		public virtual global::java.util.HashMap getMoreData(){
			return moreData;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 66, 104})]
		public virtual void setMoreData(global::java.util.HashMap moreData){
			this.moreData = moreData;
		}
		
		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual global::java.util.Date getCreationDate(){
			return creationDate;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 128, 66, 104})]
		public virtual void setCreationDate(global::java.util.Date creationDate){
			this.creationDate = creationDate;
		}
		
		// Read through getIsReadOnly and written through setReadOnly. Both use the isReadOnly
		// field, which defaults to false.
		[global::IKVM.Attributes.LineNumberTable(60)]
		public virtual bool getIsReadOnly(){
			return isReadOnly;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 126, 65, 67, 104})]
		public virtual void setReadOnly(bool readOnly){
			isReadOnly = readOnly;
		}
		
		// The private flag uses the is-prefix getter. It is false unless setPrivateRepoItem sets
		// it.
		[global::IKVM.Attributes.LineNumberTable(70)]
		public virtual bool isPrivateRepoItem(){
			return privateRepoItem;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 124, 129, 67, 104})]
		public virtual void setPrivateRepoItem(bool privateRepoItem){
			this.privateRepoItem = privateRepoItem;
		}
		
		[global::IKVM.Attributes.LineNumberTable(78)]
		public virtual string getColor(){
			return color;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 122, 130, 104})]
		public virtual void setColor(string color){
			this.color = color;
		}
		
		[global::IKVM.Attributes.LineNumberTable(86)]
		public virtual string getFontIcon(){
			return fontIcon;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 120, 130, 104})]
		public virtual void setFontIcon(string fontIcon){
			this.fontIcon = fontIcon;
		}
		
		[global::IKVM.Attributes.LineNumberTable(95)]
		public virtual string getRepositoryItemDesc(){
			return repositoryItemDesc;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 118, 162, 104})]
		public virtual void setRepositoryItemDesc(string repositoryItemDesc){
			this.repositoryItemDesc = repositoryItemDesc;
		}
		
		[global::IKVM.Attributes.LineNumberTable(103)]
		public virtual string getRepositoryItemName(){
			return repositoryItemName;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 116, 162, 104})]
		public virtual void setRepositoryItemName(string repositoryItemName){
			this.repositoryItemName = repositoryItemName;
		}
		
		[global::IKVM.Attributes.LineNumberTable(111)]
		public virtual string getRepositoryItemId(){
			return repositoryItemId;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 114, 162, 104})]
		public virtual void setRepositoryItemId(string repositoryItemId){
			this.repositoryItemId = repositoryItemId;
		}
		
		[global::IKVM.Attributes.LineNumberTable(119)]
		public virtual string getDomain(){
			return domain;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 112, 162, 104})]
		public virtual void setDomain(string domain){
			this.domain = domain;
		}
		
		[global::IKVM.Attributes.LineNumberTable(127)]
		public virtual string getOwner(){
			return owner;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 110, 162, 104})]
		public virtual void setOwner(string owner){
			this.owner = owner;
		}
		
		// Does nothing at this level. Because the method is public virtual, any caller can invoke
		// it on an item of any subtype, and a subclass can override it with its own clean-up.
		[global::IKVM.Attributes.LineNumberTable(139)]
		public virtual void sanitize()
		{
		}
		
		[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		internal global::java.util.ArrayList accountList;
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal global::java.util.HashMap moreData;
		internal string repositoryItemDesc;
		internal string repositoryItemName;
		// Spring Data's Id attribute makes repositoryItemId the stored document's id. It is null
		// until setRepositoryItemId or a loader assigns it.
		[global::org.springframework.data.annotation.IdAttribute]
		internal string repositoryItemId;
		internal string domain;
		internal string owner;
		internal string color;
		internal string fontIcon;
		internal global::java.util.Date creationDate;
		internal bool isReadOnly;
		internal bool privateRepoItem;
	}
}
