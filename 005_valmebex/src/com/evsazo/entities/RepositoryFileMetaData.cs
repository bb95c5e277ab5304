/*
 * Holds the metadata for one stored file: its ids, name, location, owner user and domain, privacy
 * and read-only flags, description, action, arguments, display color and icon, editor, dates,
 * account list and a free-form property map. Spring Data's Document attribute maps the class to a
 * MongoDB document, with repositoryFileMetaDataID as its id. The class implements both
 * java.io.Serializable and .NET ISerializable, and both routes go through ikvm's internal
 * Serialization helpers. Every accessor reads or writes an internal field directly, with no
 * validation or copying, so a returned map, list or Date is the same instance the object holds.
 */
using System;
using ikvm.runtime;
using ikvm.extensions;
using System.Runtime.Serialization;
using System.Security;
namespace com.evsazo.entities
{
	[global::IKVM.Attributes.Signature("Ljava/lang/Object;Ljava/io/Serializable;")]
	[global::IKVM.Attributes.Implements("java.io.Serializable")]
	[global::IKVM.Attributes.SourceFile("RepositoryFileMetaData.java")]
	[global::org.springframework.data.mongodb.core.mapping.DocumentAttribute]
	[global::System.Serializable]
	public class RepositoryFileMetaData : global::java.lang.Object 
    , global::java.io.Serializable.__Interface
    , ISerializable
	{
		
		/// <summary>
		/// Fills eight fields from the arguments. privateFile is unboxed with booleanValue(), so
		/// passing a null Boolean throws before the last two assignments run. The constructor does
		/// not touch repositoryFileMetaDataID, lastEditorUser, arguments, color, fontIcon, the two
		/// dates, properties, accountList or isReadOnly, so these keep their defaults: null for
		/// references and false for the flag.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 112, 162, 105, 104, 104, 104, 105, 105, 110, 105, 105})]
		public RepositoryFileMetaData
			(string fileID, string fileName, string fileLocation, string ownerUser, string ownerDomain, global::java.lang.Boolean privateFile, string fileDesc, string fileAction){
			
			this.fileID = fileID;
			this.fileName = fileName;
			this.fileLocation = fileLocation;
			this.ownerUser = ownerUser;
			this.ownerDomain = ownerDomain;
			// The flag is stored as a primitive bool. The Boolean wrapper is used only at the
			// constructor and accessor boundary.
			this.privateFile = privateFile.booleanValue();
			this.fileDesc = fileDesc;
			this.fileAction = fileAction;
		}
		
		[global::IKVM.Attributes.LineNumberTable(113)]
		public virtual string getFileName(){
			return fileName;
		}
		
		/// <summary>
		/// The map's declared type is String to Object. It stays null until setProperties is
		/// called.
		/// </summary>
		[global::IKVM.Attributes.Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		[global::IKVM.Attributes.LineNumberTable(85)]
		public virtual global::java.util.HashMap getProperties(){
			return properties;
		}
		
		[global::IKVM.Attributes.Signature("()Ljava/util/ArrayList<Ljava/lang/String;>;")]
		[global::IKVM.Attributes.LineNumberTable(42)]
		public virtual global::java.util.ArrayList getAccountList(){
			return accountList;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/ArrayList<Ljava/lang/String;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 131, 130, 104})]
		public virtual void setAccountList(global::java.util.ArrayList accountList){
			this.accountList = accountList;
		}

		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual global::java.util.Date getCreationDate(){
			return creationDate;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 128, 66, 104})]
		public virtual void setCreationDate(global::java.util.Date creationDate){
			this.creationDate = creationDate;
		}
		
		[global::IKVM.Attributes.LineNumberTable(61)]
		public virtual string getColor(){
			return color;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 126, 98, 104})]
		public virtual void setColor(string color){
			this.color = color;
		}
		
		[global::IKVM.Attributes.LineNumberTable(69)]
		public virtual string getFontIcon(){
			return fontIcon;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 124, 98, 104})]
		public virtual void setFontIcon(string fontIcon){
			this.fontIcon = fontIcon;
		}
		
		/// <summary>
		/// The getter is named getIsReadOnly and the setter is named setReadOnly, but both use the
		/// same isReadOnly field, which starts as false.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(77)]
		public virtual bool getIsReadOnly(){
			return isReadOnly;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 122, 97, 67, 104})]
		public virtual void setReadOnly(bool isReadOnly){
			this.isReadOnly = isReadOnly;
		}
		
		[global::IKVM.Attributes.Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 120, 98, 104})]
		public virtual void setProperties(global::java.util.HashMap properties){
			this.properties = properties;
		}
		
		[global::IKVM.Attributes.LineNumberTable(93)]
		public virtual string getArguments(){
			return arguments;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 118, 98, 104})]
		public virtual void setArguments(string arguments){
			this.arguments = arguments;
		}

		/// <summary>
		/// The no-argument constructor leaves every reference field null and both flags false until
		/// setters run.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 117, 66, 137})]
		public RepositoryFileMetaData()
		{
		}
		
		[global::IKVM.Attributes.LineNumberTable(105)]
		public virtual string getRepositoryFileMetaDataID()
		{
			return repositoryFileMetaDataID;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 115, 98, 104})]
		public virtual void setRepositoryFileMetaDataID(string repositoryFileMetaDataID){
			this.repositoryFileMetaDataID = repositoryFileMetaDataID;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 113, 98, 104})]
		public virtual void setFileName(string fileName){
			this.fileName = fileName;
		}
		
		[global::IKVM.Attributes.LineNumberTable(135)]
		public virtual string getFileID()
		{
			return fileID;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 108, 162, 104})]
		public virtual void setFileID(string fileID){
			this.fileID = fileID;
		}
		
		[global::IKVM.Attributes.LineNumberTable(143)]
		public virtual string getFileLocation()
		{
			return fileLocation;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 106, 162, 104})]
		public virtual void setFileLocation(string fileLocation){
			this.fileLocation = fileLocation;
		}
		
		[global::IKVM.Attributes.LineNumberTable(151)]
		public virtual string getOwnerUser()
		{
			return ownerUser;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 104, 162, 104})]
		public virtual void setOwnerUser(string ownerUser){
			this.ownerUser = ownerUser;
		}
		
		[global::IKVM.Attributes.LineNumberTable(159)]
		public virtual string getOwnerDomain()
		{
			return ownerDomain;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 102, 162, 104})]
		public virtual void setOwnerDomain(string ownerDomain){
			this.ownerDomain = ownerDomain;
		}
		
		/// <summary>
		/// A new wrapper is made from the primitive on each call. Because the field is a bool and
		/// not a nullable wrapper, the result is never null: it is Boolean TRUE or FALSE.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(167)]
		public virtual global::java.lang.Boolean getPrivateFile()
		{
			return global::java.lang.Boolean.valueOf(privateFile);
		}
		
		/// <summary>
		/// booleanValue() is called on the argument, so a null Boolean throws and leaves the stored
		/// flag unchanged.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 100, 162, 109})]
		public virtual void setPrivateFile(global::java.lang.Boolean privateFile){
			this.privateFile = privateFile.booleanValue();
		}
		
		[global::IKVM.Attributes.LineNumberTable(175)]
		public virtual string getFileDesc()
		{
			return fileDesc;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 98, 162, 104})]
		public virtual void setFileDesc(string fileDesc){
			this.fileDesc = fileDesc;
		}
		
		[global::IKVM.Attributes.LineNumberTable(183)]
		public virtual string getFileAction()
		{
			return fileAction;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 96, 162, 104})]
		public virtual void setFileAction(string fileAction){
			this.fileAction = fileAction;
		}
		
		[global::IKVM.Attributes.LineNumberTable(191)]
		public virtual string getLastEditorUser()
		{
			return lastEditorUser;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 94, 162, 104})]
		public virtual void setLastEditorUser(string lastEditorUser){
			this.lastEditorUser = lastEditorUser;
		}
		
		[global::IKVM.Attributes.LineNumberTable(199)]
		public virtual global::java.util.Date getLastUpdate()
		{
			return lastUpdate;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 92, 162, 104})]
		public virtual void setLastUpdate(global::java.util.Date lastUpdate){
			this.lastUpdate = lastUpdate;
		}

		/// <summary>
		/// Wraps this object in the java.io.Serializable interface struct by storing the reference
		/// in that struct's single field. This lets C# code pass the object wherever a
		/// java.io.Serializable value is expected.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(RepositoryFileMetaData a){
			java.io.Serializable b;
			b.__n419d09ce27d40ccf8a2fb2a7 = a;
			return b;
		}
		

		/// <summary>
		/// Writes the object's Java-serializable fields into the SerializationInfo through ikvm's
		/// writeObject. Because the method is protected virtual, a subclass can extend it.
		/// </summary>
		[SecurityCritical]
		[global::IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(SerializationInfo a, StreamingContext b) => ikvm.@internal.Serialization.writeObject((object) this, a);
		/// <summary>
		/// The explicit interface implementation forwards to the virtual GetObjectData above, so
		/// .NET serializers reach any override a subclass provides.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			GetObjectData(p0, p1);
		}
		
		/// <summary>
		/// The deserialization counterpart of GetObjectData. Field initializers run first and set
		/// the string fields to null, then readObject fills the object from the SerializationInfo.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected RepositoryFileMetaData(SerializationInfo a, StreamingContext b) => ikvm.@internal.Serialization.readObject((object) this, a);
		/// <summary>
		/// This is the Java serialization version. If it changes, streams written under the old
		/// value can no longer be read back by Java deserialization.
		/// </summary>
		private const long serialVersionUID = (long) 1;
		/// <summary>
		/// Marks this field as the document's id for Spring Data. Nothing in this class assigns it
		/// except setRepositoryFileMetaDataID.
		/// </summary>
		[global::org.springframework.data.annotation.IdAttribute]
		internal string repositoryFileMetaDataID = (string) null;
		internal string fileID = (string) null;
		internal string fileName = (string) null;
		internal string fileLocation = (string) null;
		internal string ownerUser = (string) null;
		internal string ownerDomain = (string) null;
		internal string lastEditorUser = (string) null;
		internal bool privateFile;
		internal bool isReadOnly;
		internal string fileDesc = (string) null;
		internal string fileAction = (string) null;
		internal string arguments = (string) null;
		/// <summary>
		/// This field has no initializer, so getProperties returns null until setProperties assigns
		/// a map.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
		internal global::java.util.HashMap properties;
		internal string color = (string) null;
		internal string fontIcon = (string) null;
		internal global::java.util.Date creationDate;
		internal global::java.util.Date lastUpdate;
		/// <summary>
		/// The list of account strings stays null until setAccountList is called. getAccountList
		/// returns the same list instance, so changes made through it affect this object.
		/// </summary>
		[global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Ljava/lang/String;>;")]
		internal global::java.util.ArrayList accountList;
	}
}
