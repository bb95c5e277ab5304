using System.Runtime.CompilerServices;
using com.fasterxml.jackson.annotation;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace com.evsazo.entities.monitor
{
	/// <summary>
	/// Stored in the "channelConnection" collection, and null fields are left out of JSON output.
	/// </summary>
	[DynamicAnnotation(new object[] { (byte)64, "Lorg/springframework/data/mongodb/core/mapping/Document;", "collection", "channelConnection" })]
	[JsonInclude(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonInclude;", "value", new object[] { (byte)101, "Lcom/fasterxml/jackson/annotation/JsonInclude+Include, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "NON_NULL" } })]
	public class ChannelConnection : Object
	{
		// Key names under which secrets are expected in config.
		public const string SECRET_WEBHOOK_URL = "webhookUrl";

		public const string SECRET_INTEGRATION_KEY = "integrationKey";

		public const string SECRET_WEBHOOK_HMAC = "secret";

		// Fixed placeholder shown in place of a secret value.
		public const string MASK = "â€¢â€¢â€¢â€¢";

		[DynamicAnnotation(new object[] { (byte)64, "Lorg/springframework/data/annotation/Id;" })]
		private string id;

		private string account;

		private string kind;

		private string label;

		private string icon;

		// Boxed; the constructor sets false so that a new instance is never null here.
		private Boolean connected;

		// Marked JsonIgnore on the field, getter and setter, so the config map, including any
		// secrets, never appears in JSON. It is still stored in the database.
		[Signature("Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		private Map config;

		private string lastError;

		// Boxed timestamps stay null until set, and NON_NULL then leaves them out of the JSON.
		private Long lastErrorAt;

		private Long lastTestAt;

		[LineNumberTable(67)]
		public virtual string getId()
		{
			return id;
		}

		[LineNumberTable(new byte[] { 159, 125, 162, 104 })]
		public virtual void setId(string id)
		{
			this.id = id;
		}

		[LineNumberTable(75)]
		public virtual string getAccount()
		{
			return account;
		}

		[LineNumberTable(new byte[] { 159, 123, 162, 104 })]
		public virtual void setAccount(string account)
		{
			this.account = account;
		}

		[LineNumberTable(83)]
		public virtual string getKind()
		{
			return kind;
		}

		[LineNumberTable(new byte[] { 159, 121, 162, 104 })]
		public virtual void setKind(string kind)
		{
			this.kind = kind;
		}

		[LineNumberTable(91)]
		public virtual string getLabel()
		{
			return label;
		}

		[LineNumberTable(new byte[] { 159, 119, 162, 104 })]
		public virtual void setLabel(string label)
		{
			this.label = label;
		}

		[LineNumberTable(99)]
		public virtual string getIcon()
		{
			return icon;
		}

		[LineNumberTable(new byte[] { 159, 117, 162, 104 })]
		public virtual void setIcon(string icon)
		{
			this.icon = icon;
		}

		[LineNumberTable(107)]
		public virtual Boolean getConnected()
		{
			return connected;
		}

		[LineNumberTable(new byte[] { 159, 115, 162, 104 })]
		public virtual void setConnected(Boolean connected)
		{
			this.connected = connected;
		}

		[Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		[LineNumberTable(116)]
		public virtual Map getConfig()
		{
			return config;
		}

		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[] { 159, 112, 98, 104 })]
		[JsonIgnore(new object[] { (byte)64, "Lcom/fasterxml/jackson/annotation/JsonIgnore;" })]
		public virtual void setConfig(Map config)
		{
			this.config = config;
		}

		[LineNumberTable(125)]
		public virtual string getLastError()
		{
			return lastError;
		}

		[LineNumberTable(new byte[] { 159, 110, 98, 104 })]
		public virtual void setLastError(string lastError)
		{
			this.lastError = lastError;
		}

		[LineNumberTable(133)]
		public virtual Long getLastErrorAt()
		{
			return lastErrorAt;
		}

		[LineNumberTable(new byte[] { 159, 108, 98, 104 })]
		public virtual void setLastErrorAt(Long lastErrorAt)
		{
			this.lastErrorAt = lastErrorAt;
		}

		[LineNumberTable(141)]
		public virtual Long getLastTestAt()
		{
			return lastTestAt;
		}

		[LineNumberTable(new byte[] { 159, 106, 98, 104 })]
		public virtual void setLastTestAt(Long lastTestAt)
		{
			this.lastTestAt = lastTestAt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 127, 162, 233, 46, 237, 83 })]
		public ChannelConnection()
		{
			connected = Boolean.valueOf(false);
		}
	}
}
