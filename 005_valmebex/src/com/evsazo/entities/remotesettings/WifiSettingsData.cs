/*
 * A mutable holder for one Wi-Fi network's settings: SSID, password, hidden and auto-join flags,
 * security and encryption types, proxy server, port and credentials, a profile file and its name,
 * a user name, an input type and a property map. The constructor presets securityType to "WPA2"
 * and proxySettingsType to "None". Every other field starts as null or false. Setters store
 * whatever they receive, null included, and getters return the stored value unchanged. Password
 * fields are kept as the strings passed in.
 */
using System;
using ikvm.runtime;
using ikvm.extensions;
namespace com.evsazo.entities.remotesettings
{
	/// <summary>
	/// Represents wifi data
	/// </summary>
	public class WifiSettingsData : global::java.lang.Object 
	{
		/// <summary>
		/// This is the only constructor, so every instance starts with the two presets. Passing
		/// null or any other string to the matching setter replaces them.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 126, 162, 233, 10, 108, 236, 118})]
		public WifiSettingsData()
		{
			
			securityType = "WPA2";
			proxySettingsType = "None";
		}
		
		/// <summary>
		/// The map is a raw HashMap with no declared key or value types. It stays null until this
		/// setter runs, and getProperties returns that same instance.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 134, 66, 104 })]
		public virtual void setProperties(global::java.util.HashMap properties){
			this.properties = properties;
		}
		
		[global::IKVM.Attributes.LineNumberTable(28)]
		public virtual global::java.util.HashMap getProperties(){
			return properties;
		}
		
		/// <summary>
		/// The user name is stored separately from proxyUserName, and the two fields do not affect
		/// each other.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 132, 66, 104 })]
		public virtual void setUserName(string userName){
			this.userName = userName;
		}
		
		[global::IKVM.Attributes.LineNumberTable(36)]
		public virtual string getUserName(){
			return userName;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 130, 66, 104 })]
		public virtual void setInputType(string inputType){
			this.inputType = inputType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(44)]
		public virtual string getInputType(){
			return inputType;
		}

		/// <summary>
		/// The profile file and its name are two independent strings. Setting one does not fill in
		/// the other.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 128, 66, 104 })]
		public virtual void setProfileFile(string profileFile){
			this.profileFile = profileFile;
		}
		
		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual string getProfileFile(){
			return profileFile;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 126, 66, 104})]
		public virtual void setProfileFileName(string profileFileName){
			this.profileFileName = profileFileName;
		}
		
		[global::IKVM.Attributes.LineNumberTable(60)]
		public virtual string getProfileFileName(){
			return profileFileName;
		}
		
		/// <summary>
		/// The encryption type is a separate field from securityType, and neither setter changes
		/// the other. It starts as null, while securityType starts as "WPA2".
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 124, 162, 104})]
		public virtual void setEncryptionType(string encryptionType){
			this.encryptionType = encryptionType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(71)]
		public virtual string getEncryptionType(){
			return encryptionType;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 121, 66, 104})]
		public virtual void setSsid(string ssid){
			this.ssid = ssid;
		}
		
		[global::IKVM.Attributes.LineNumberTable(80)]
		public virtual string getSsid(){
			return ssid;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 119, 66, 104})]
		public virtual void setPassword(string password){
			this.password = password;
		}
		
		[global::IKVM.Attributes.LineNumberTable(88)]
		public virtual string getPassword(){
			return password;
		}

		/// <summary>
		/// The hidden flag defaults to false, so the network counts as not hidden unless this
		/// setter sets it to true.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 117, 65, 67, 104})]
		public virtual void setHidden(bool hidden){
			this.hidden = hidden;
		}
		
		[global::IKVM.Attributes.LineNumberTable(96)]
		public virtual bool isHidden(){
			return hidden;
		}

		/// <summary>
		/// The auto-join flag also defaults to false until it is set.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 115, 65, 67, 104})]
		public virtual void setAutoJoin(bool autoJoin){
			this.autoJoin = autoJoin;
		}
		
		[global::IKVM.Attributes.LineNumberTable(104)]
		public virtual bool isAutoJoin(){
			return autoJoin;
		}

		/// <summary>
		/// Any string is accepted with no check against known security types. For example,
		/// setSecurityType("WEP") replaces "WPA2", and setSecurityType(null) makes getSecurityType
		/// return null.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 113, 66, 104})]
		public virtual void setSecurityType(string securityType){
			this.securityType = securityType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(112)]
		public virtual string getSecurityType(){
			return securityType;
		}

		/// <summary>
		/// Overwrites the "None" preset with any string, including null, without checking it.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 111, 66, 104})]
		public virtual void setProxySettingsType(string proxySettingsType){
			this.proxySettingsType = proxySettingsType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(120)]
		public virtual string getProxySettingsType(){
			return proxySettingsType;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 109, 66, 104})]
		public virtual void setProxyServer(string proxyServer){
			this.proxyServer = proxyServer;
		}
		
		[global::IKVM.Attributes.LineNumberTable(128)]
		public virtual string getProxyServer(){
			return proxyServer;
		}

		/// <summary>
		/// The port is kept as text and never parsed. "8080" is stored as the string "8080", and a
		/// non-numeric value is accepted just the same.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 107, 66, 104})]
		public virtual void setProxyPort(string proxyPort){
			this.proxyPort = proxyPort;
		}
		
		[global::IKVM.Attributes.LineNumberTable(136)]
		public virtual string getProxyPort(){
			return proxyPort;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 105, 66, 104})]
		public virtual void setProxyUserName(string proxyUserName){
			this.proxyUserName = proxyUserName;
		}
		
		[global::IKVM.Attributes.LineNumberTable(144)]
		public virtual string getProxyUserName(){
			return proxyUserName;
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 103, 66, 104})]
		public virtual void setProxyPassword(string proxyPassword){
			this.proxyPassword = proxyPassword;
		}
		
		[global::IKVM.Attributes.LineNumberTable(152)]
		public virtual string getProxyPassword(){
			return proxyPassword;
		}
		internal string ssid = (string) null;
		internal string password = (string) null;
		internal bool hidden;
		internal bool autoJoin;
		/// <summary>
		/// This field and proxySettingsType have no initializer, unlike the null-initialized fields
		/// around them. Their starting values come from the constructor body.
		/// </summary>
		internal string securityType;
		internal string proxySettingsType;
		internal string proxyServer = (string) null;
		internal string proxyPort = (string) null;
		internal string proxyUserName = (string) null;
		internal string proxyPassword = (string) null;
		internal string encryptionType = (string) null;
		internal string inputType = (string) null;
		internal string profileFile = (string) null;
		internal string profileFileName = (string) null;
		internal string userName = (string) null;
		/// <summary>
		/// The map is null until setProperties assigns one.
		/// </summary>
		internal global::java.util.HashMap properties;
	}
}
