/*
 * Holds one status report for a command sent to a device: the device and command it belongs to, a
 * date, the status string, a note, a map of string pairs and a ts string. The class names the
 * status strings as constants and keeps a static list of seven of them. A status can be built
 * empty and filled through its setters, or built from device, status and note, after which
 * addHeader adds map entries one at a time.
 */
using org.springframework.data.annotation;
using io.swagger.v3.oas.annotations.media;
using com.fasterxml.jackson.annotation;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities
{
	public class CommandStatus : Object
	{

		/// <summary>
		/// The status constants are plain strings, and setStatus stores any string without checking
		/// it against them. SENT_TO_CLIENT is the only constant whose value differs from its name:
		/// it is lowercase "sent", which matches the value listed in the status schema.
		/// </summary>
		public const string SUCCESS = "SUCCESS";

		public const string EXECUTED = "EXECUTED";

		public const string STEP_DONE = "STEP_DONE";

		public const string STEP_FAILED = "STEP_FAILED";

		public const string FAILURE = "FAILURE";

		public const string READY = "READY";

		public const string UPDATE_SENT = "UPDATE_SENT";

		public const string UPDATED = "UPDATED";

		public const string SENT_TO_CLIENT = "sent";

		public const string PENDING = "PENDING";

		public const string NOT_ACCESSIBLE = "NOT_ACCESSIBLE";

		public const string PROGRESS = "PROGRESS";

		/// <summary>
		/// Spring Data's identifier field. No constructor sets it, so it stays null until setId or
		/// the persistence layer fills it.
		/// </summary>
		[Id]
		internal string id;

		internal string commandid;

		internal java.util.Date date;


		/// <summary>
		/// The Schema annotation only documents the field for the API description. It lists six
		/// values, while the class defines twelve constants and setStatus stores whatever it is
		/// given.
		/// </summary>
		[Schema(description = "Status of the command:\n- PENDING: The device is offline and has not received the command yet.\n- sent: Command was sent to the device.\n- READY: Command is scheduled for later but has not been executed yet.\n- UPDATE_SENT: Scheduled command has been changed.\n- EXECUTED: Command has been executed.\n- FAILURE: Command was executed but failed.", allowableValues = new string[]
		{
			"PENDING",
			"sent",
			"READY",
			"UPDATE_SENT",
			"EXECUTED",
			"FAILURE"
		}, example = "EXECUTED")]
		internal string status;

		[Schema(description = "General note about the status of the command.", example = "Uninstall apps is disallowed")]
		internal string note;

		internal string deviceid;

		/// <summary>
		/// Null until setProperties or the first addHeader call. Keys and values are both strings.
		/// </summary>
		[Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
		internal HashMap properties;

		[LineNumberTable(54)]
		public virtual string getDeviceid()
		{
			return this.deviceid;
		}

		[LineNumberTable(58)]
		public virtual string getCommandid()
		{
			return this.commandid;
		}

		[LineNumberTable(new byte[]
		{
			159,
			127,
			130,
			104
		})]
		public virtual void setCommandid(string commandid)
		{
			this.commandid = commandid;
		}

		[LineNumberTable(new byte[]
		{
			159,
			126,
			130,
			104
		})]
		public virtual void setDeviceid(string deviceid)
		{
			this.deviceid = deviceid;
		}

		[LineNumberTable(70)]
		public virtual string getId()
		{
			return this.id;
		}

		[LineNumberTable(new byte[]
		{
			159,
			124,
			130,
			104
		})]
		public virtual void setId(string id)
		{
			this.id = id;
		}

		[Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;")]
		[LineNumberTable(78)]
		public virtual HashMap getProperties()
		{
			return this.properties;
		}

		[Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			122,
			130,
			104
		})]
		public virtual void setProperties(HashMap properties)
		{
			this.properties = properties;
		}

		[LineNumberTable(86)]
		public virtual java.util.Date getDate()
		{
			return this.date;
		}

		[LineNumberTable(new byte[]
		{
			159,
			120,
			130,
			104
		})]
		public virtual void setDate(java.util.Date date)
		{
			this.date = date;
		}

		[LineNumberTable(94)]
		public virtual string getStatus()
		{
			return this.status;
		}

		[LineNumberTable(new byte[]
		{
			159,
			118,
			130,
			104
		})]
		public virtual void setStatus(string status)
		{
			this.status = status;
		}

		[LineNumberTable(102)]
		public virtual string getNote()
		{
			return this.note;
		}

		[LineNumberTable(new byte[]
		{
			159,
			116,
			130,
			104
		})]
		public virtual void setNote(string note)
		{
			this.note = note;
		}

		[LineNumberTable(110)]
		public virtual string getTs()
		{
			return this.ts;
		}

		[LineNumberTable(new byte[]
		{
			159,
			114,
			130,
			104
		})]
		public virtual void setTs(string ts)
		{
			this.ts = ts;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			113,
			98,
			137
		})]
		public CommandStatus()
		{

		}

		/// <summary>
		/// Sets only device, status and note. id, commandid, date, properties and ts stay null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			109,
			162,
			105,
			136,
			104,
			104
		})]
		public CommandStatus(string deviceId, string status, string note)
		{
			this.deviceid = deviceId;
			this.status = status;
			this.note = note;
		}

		/// <summary>
		/// Adds one string pair to properties. JsonIgnore excludes this method from Jackson's
		/// mapping.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			106,
			66,
			105,
			140,
			111
		})]
		[JsonIgnore]
		public virtual void addHeader(string key, string val)
		{
			// The map is created only on first use, so a status that never gets a header keeps
			// properties null. put replaces an earlier value under the same key: adding k=a and
			// then k=b leaves only k=b.
			if (this.properties == null)
			{
				this.properties = new HashMap();
			}
			this.properties.put(key, val);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(152)]
		public override string toString()
		{
			// The text covers id, commandid, date, status, note and deviceid only; properties and
			// ts are left out. Null fields print as the word null.
			return new StringBuilder().append("CommandStatus{id='").append(this.id).append('\'').append(", commandid='").append(this.commandid).append('\'').append(", date=").append(this.date).append(", status='").append(this.status).append('\'').append(", note='").append(this.note).append('\'').append(", deviceid='").append(this.deviceid).append('\'').append('}').toString();
		}

		/// <summary>
		/// Hidden from the generated API documentation only; getTs and setTs still read and write
		/// it.
		/// </summary>
		[Schema(hidden = true)]
		internal string ts;

		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		public static java.util.List notifyStatusList;

		[LineNumberTable(51)]
		static CommandStatus()
		{
			// Arrays.asList gives a fixed-size list, so elements can be replaced but add or remove
			// throws. It holds seven of the constants; PENDING, sent, UPDATE_SENT, UPDATED and
			// PROGRESS are not in it.
			CommandStatus.notifyStatusList = Arrays.asList(new string[]
			{
				"SUCCESS",
				"EXECUTED",
				"FAILURE",
				"READY",
				"NOT_ACCESSIBLE",
				"STEP_FAILED",
				"STEP_DONE"
			});
		}
	}
}
