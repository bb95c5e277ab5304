/*
 * Holds one presence event record as a mutable bean. The record has a type string, a boxed version
 * number, a Date timestamp, a session identifier, an IP address and a disconnect reason, and each
 * is read and written through a plain getter and setter pair with no checks. The Jackson NON_NULL
 * setting leaves out of the JSON output any field that is still null, so a record without a
 * disconnect reason carries no such key. The class also implements java.io.Serializable.
 */
#pragma warning disable 1591

namespace com.evsazo.entities
{
	[global::System.Serializable]
    [global::com.fasterxml.jackson.annotation.JsonInclude(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonInclude;", "value", new object[] { (byte)101, "Lcom/fasterxml/jackson/annotation/JsonInclude+Include, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "NON_NULL" } })]
	public class Presence : global::java.lang.Object, global::java.io.Serializable.__Interface
	{
		
		#region Constructors
		
		[global::IKVM.Attributes.LineNumberTable(16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Presence()
		{
		}
		#pragma warning restore 1591
		
		#endregion

		#region Fields
		// Fixed at 1 so that serialized instances stay loadable while this value is unchanged.
		// Changing it makes Java deserialization reject forms written with the old value.
		private const long serialVersionUID = 1L;
		
		
		private string eventType;
		
		// Uses a boxed java.lang.Long rather than a primitive long, so the value can be null and
		// is then dropped from the JSON output.
		private global::java.lang.Long versionNumber;
		
		// java.util.Date is mutable, and both the getter and the setter pass the same instance
		// through, so a caller that later changes that Date also changes this record.
		private global::java.util.Date timestamp;
		
		private string sessionIdentifier;
		
		private string ipAddress;
		
		private string disconnectReason;
		#endregion
		
		#region Methods
		#pragma warning disable 1591

		[global::IKVM.Attributes.LineNumberTable(28)]
		public virtual string getEventType() 
		{
			return eventType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(29)]
		public virtual void setEventType(string eventType) 
		{
			this.eventType = eventType;
		}
		
		[global::IKVM.Attributes.LineNumberTable(36)]
		public virtual global::java.lang.Long getVersionNumber() 
		{
			return versionNumber;
		}
		
		[global::IKVM.Attributes.LineNumberTable(37)]
		public virtual void setVersionNumber(global::java.lang.Long versionNumber) 
		{
			this.versionNumber = versionNumber;
		}
		
		[global::IKVM.Attributes.LineNumberTable(44)]
		public virtual global::java.util.Date getTimestamp() 
		{
			return timestamp;
		}
		
		[global::IKVM.Attributes.LineNumberTable(45)]
		public virtual void setTimestamp(global::java.util.Date timestamp) 
		{
			this.timestamp = timestamp;
		}
		
		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual string getSessionIdentifier() 
		{
			return sessionIdentifier;
		}
		
		[global::IKVM.Attributes.LineNumberTable(53)]
		public virtual void setSessionIdentifier(string sessionIdentifier) 
		{
			this.sessionIdentifier = sessionIdentifier;
		}
		
		[global::IKVM.Attributes.LineNumberTable(60)]
		public virtual string getIpAddress() 
		{
			return ipAddress;
		}
		
		[global::IKVM.Attributes.LineNumberTable(61)]
		public virtual void setIpAddress(string ipAddress) 
		{
			this.ipAddress = ipAddress;
		}
		
		[global::IKVM.Attributes.LineNumberTable(68)]
		public virtual string getDisconnectReason() 
		{
			return disconnectReason;
		}
		
		[global::IKVM.Attributes.LineNumberTable(69)]
		public virtual void setDisconnectReason(string disconnectReason) 
		{
			this.disconnectReason = disconnectReason;
		}
		#pragma warning restore 1591
		#endregion
	}
}

#pragma warning restore 1591
