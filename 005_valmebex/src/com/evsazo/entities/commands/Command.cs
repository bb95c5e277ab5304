/*
 * Holds one command record as a plain mutable bean. Spring Data MongoDB maps it as a document
 * keyed by id, Jackson writes it to JSON with null fields left out, and the Schema annotations
 * describe each field for the API docs. Each getter returns its field as stored, and each setter
 * replaces it as given, with no checks, copies or derived values. The only state shared between
 * instances is one static logger. The polymorphic CommandData payload carries the type-specific
 * part, while the counters, state and notification fields track progress.
 */
using ikvm.runtime;
using System;
using System.Reflection;
using IKVM.Attributes;
using com.fasterxml.jackson.annotation;
using java.io;
using java.lang;
using java.util;
using org.slf4j;
using org.springframework.data.annotation;
using org.springframework.data.mongodb.core.mapping;
using io.swagger.v3.oas.annotations.media;
using Object = java.lang.Object;
using Boolean = java.lang.Boolean;

[assembly: AssemblyFileVersion("1.1.1.1")]
namespace com.evsazo.entities.commands
{
  [Implements(new string[] {"java.io.Serializable"})]
  [Serializable]
  [JsonInclude(JsonInclude.Include.__Enum.NON_NULL)]
  [Document]
  public class Command : Object, Serializable.__Interface
  {
    // Kept at 1 so serialized commands stay loadable; changing it makes Java serialization reject
    // objects written with the old value.
    private const long serialVersionUID = 1;

    // COMMAND_TYPE and the three COMMAND_TYPE_* codes below are matched as exact strings, so any
    // change must agree with stored data and with callers.
    public const string COMMAND_TYPE = "ct";

    public const string COMMAND_TYPE_TRIGGER = "tr";

    public const string COMMAND_TYPE_PROFILE = "profile";

    public const string COMMAND_TYPE_ADHOC = "ah";

    // Shared by every instance and set once in the static constructor, before any instance exists.
    internal static Logger log;

    // Marked as the document key; Spring Data MongoDB fills in a value on insert when it is null,
    // so a new command can be saved without setting it.
    [Id]
    [Schema(description = "The unique identifier for the command.", example = "command123")]
    internal string id;

    // Date is mutable and getCreationTime returns this same object, so changing the returned Date
    // also changes the command; lastChange behaves the same way.
    [Schema(description = "The date and time when the command was created.", example = "2023-09-27T14:30:00")]
    internal Date creationTime;

    [Schema(description = "The username of the owner of the command.", example = "john_doe")]
    internal string ownerUserName;

    [Schema(description = "The domain associated with the command.", example = "example.com")]
    internal string domain;

    // Type-specific payload, a CommandData subclass such as the messaging or AFW classes, each of
    // which supplies its own description and permission.
    [Schema(description = "The data associated with the command.")]
    internal CommandData commandData;

    [Schema(description = "The trigger associated with the command.")]
    internal Trigger trigger;

    [Schema(description = "A description of the command.", example = "Activate Emergency Alert")]
    internal string description;

    [Schema(description = "The ID of the filter associated with the command.", example = "filter123")]
    internal string filterId;

    // Holds device ids as strings; the list object is stored and returned as is, so a caller that
    // edits it after setCurrentDevices or getCurrentDevices changes this command.
    [Signature("Ljava/util/List<Ljava/lang/String;>;")]
    [Schema(description = "The list of devices currently targeted by the command.", example = "[\"device_id_1\", \"device_id_2\"]")]
    internal List currentDevices;

    // Free-form string; nothing here limits it to the COMMAND_STATE_* values declared below.
    [Schema(description = "The state of the command.", example = "Pending")]
    internal string state;

    // Being a Set, a user name that is added twice is kept once.
    [Signature("Ljava/util/Set<Ljava/lang/String;>;")]
    [Schema(description = "A set of usernames representing users who have been notified about the command.", example = "[\"user1\", \"user2\"]")]
    internal Set notifiedUsers;

    // Boxed flag: null means unset and, under NON_NULL, is left out of the JSON; unboxing it while
    // null throws NullPointerException.
    [Schema(description = "Flag indicating whether the command has unsaved changes.", example = "true")]
    internal Boolean notifyDirty;

    [Schema(description = "The date and time of the last change to the command.", example = "2023-09-27T15:00:00")]
    internal Date lastChange;

    // This counter, like the sent, executed, success and ready counts, is a boxed Integer that
    // starts null, so code that adds to it must treat null as a missing count or unboxing fails.
    [Schema(description = "The count of failures associated with the command.", example = "3")]
    internal Integer failureCount;

    [Schema(description = "The count of successful executions of the command.", example = "10")]
    internal Integer successCount;

    [Schema(description = "The count of times the command has been sent.", example = "5")]
    internal Integer sentCount;

    [Schema(description = "The count of times the command has been executed.", example = "7")]
    internal Integer executedCount;

    [Schema(description = "The count of devices ready to receive the command.", example = "8")]
    internal Integer readyCount;

    // Also boxed, so there are three cases: true, false, and null meaning not given.
    [Schema(description = "Flag indicating whether the command should be persisted for future reference.", example = "true")]
    internal Boolean persist;

    [Schema(description = "The ID of the persistent group associated with the command.", example = "group123")]
    internal string persistentGroupID;

    [Schema(description = "The name of the persistent group associated with the command.", example = "EmergencyAlertGroup")]
    internal string persistentGroupName;

    // Open-ended map from string keys to values of any type; it is shared by reference with
    // whoever set or fetched it.
    [Signature("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    [Schema(description = "Additional properties associated with the command.", example = "{\"property1\": \"value1\", \"property2\": \"value2\"}")]
    internal HashMap props;

    // Unlike the other data fields it has no Schema description, though Jackson still writes it
    // through its public getter when it is non-null.
    internal CommandStatus lastCommandStatus;

    // Candidate values for state, compared as exact strings.
    public const string COMMAND_STATE_ACTIVE = "COMMAND_STATE_ACTIVE";

    public const string COMMAND_STATE_STOPPED = "COMMAND_STATE_STOPPED";

    public const string COMMAND_STATE_DISABLED = "COMMAND_STATE_DISABLED";

    [Signature("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
    [LineNumberTable(110)]
    public virtual HashMap getProps()
    {
      return props;
    }

    [Signature("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
    [LineNumberTable(new byte[] {159, 114, 130, 104})]
    public virtual void setProps(HashMap props)
    {
      this.props = props;
    }

    [LineNumberTable(118)]
    public virtual string getPersistentGroupName()
    {
      return persistentGroupName;
    }

    [LineNumberTable(new byte[] {159, 112, 130, 104})]
    public virtual void setPersistentGroupName(string persistentGroupName)
    {
      this.persistentGroupName = persistentGroupName;
    }

    [LineNumberTable(126)]
    public virtual Boolean getPersist()
    {
      return persist;
    }

    [LineNumberTable(new byte[] {159, 110, 130, 104})]
    public virtual void setPersist(Boolean persist)
    {
      this.persist = persist;
    }

    [LineNumberTable(134)]
    public virtual string getPersistentGroupID()
    {
      return persistentGroupID;
    }

    [LineNumberTable(new byte[] {159, 108, 130, 104})]
    public virtual void setPersistentGroupID(string persistentGroupID)
    {
      this.persistentGroupID = persistentGroupID;
    }

    [LineNumberTable(144)]
    public virtual CommandStatus getLastCommandStatus()
    {
      return lastCommandStatus;
    }

    [LineNumberTable(new byte[] {159, 105, 66, 104})]
    public virtual void setLastCommandStatus(CommandStatus lastCommandStatus)
    {
      this.lastCommandStatus = lastCommandStatus;
    }

    [LineNumberTable(152)]
    public virtual Boolean getNotifyDirty()
    {
      return notifyDirty;
    }

    [LineNumberTable(new byte[] {159, 103, 66, 104})]
    public virtual void setNotifyDirty(Boolean notifyDirty)
    {
      this.notifyDirty = notifyDirty;
    }

    [LineNumberTable(160)]
    public virtual Integer getFailureCount()
    {
      return failureCount;
    }

    [LineNumberTable(new byte[] {159, 101, 66, 104})]
    public virtual void setFailureCount(Integer failureCount)
    {
      this.failureCount = failureCount;
    }

    [LineNumberTable(168)]
    public virtual Integer getSuccessCount()
    {
      return successCount;
    }

    [LineNumberTable(new byte[] {159, 99, 66, 104})]
    public virtual void setSuccessCount(Integer successCount)
    {
      this.successCount = successCount;
    }

    [LineNumberTable(176)]
    public virtual Integer getSentCount()
    {
      return sentCount;
    }

    [LineNumberTable(new byte[] {159, 97, 66, 104})]
    public virtual void setSentCount(Integer sentCount)
    {
      this.sentCount = sentCount;
    }

    [LineNumberTable(184)]
    public virtual Integer getExecutedCount()
    {
      return executedCount;
    }

    [LineNumberTable(new byte[] {159, 95, 66, 104})]
    public virtual void setExecutedCount(Integer executedCount)
    {
      this.executedCount = executedCount;
    }

    [LineNumberTable(192)]
    public virtual Integer getReadyCount()
    {
      return readyCount;
    }

    [LineNumberTable(new byte[] {159, 93, 66, 104})]
    public virtual void setReadyCount(Integer readyCount)
    {
      this.readyCount = readyCount;
    }

    [LineNumberTable(200)]
    public virtual Date getLastChange()
    {
      return lastChange;
    }

    [LineNumberTable(new byte[] {159, 91, 66, 104})]
    public virtual void setLastChange(Date lastChange)
    {
      this.lastChange = lastChange;
    }

    [Signature("()Ljava/util/Set<Ljava/lang/String;>;")]
    [LineNumberTable(209)]
    public virtual Set getNotifiedUsers()
    {
      return notifiedUsers;
    }

    [Signature("(Ljava/util/Set<Ljava/lang/String;>;)V")]
    [LineNumberTable(new byte[] {159, 89, 98, 104})]
    public virtual void setNotifiedUsers(Set notifiedUsers)
    {
      this.notifiedUsers = notifiedUsers;
    }

    [LineNumberTable(222)]
    public virtual string getDomain()
    {
      return domain;
    }

    [LineNumberTable(new byte[] {159, 86, 130, 104})]
    public virtual void setDomain(string domain)
    {
      this.domain = domain;
    }

    [LineNumberTable(230)]
    public virtual string getState()
    {
      return state;
    }

    [LineNumberTable(new byte[] {159, 84, 130, 104})]
    public virtual void setState(string state)
    {
      this.state = state;
    }

    [LineNumberTable(238)]
    public virtual string getFilterId()
    {
      return filterId;
    }

    [LineNumberTable(new byte[] {159, 82, 130, 104})]
    public virtual void setFilterId(string filterId)
    {
      this.filterId = filterId;
    }

    [LineNumberTable(246)]
    public virtual string getDescription()
    {
      return description;
    }

    [LineNumberTable(new byte[] {159, 80, 130, 104})]
    public virtual void setDescription(string description)
    {
      this.description = description;
    }

    [LineNumberTable(254)]
    public virtual Trigger getTrigger()
    {
      return trigger;
    }

    [LineNumberTable(new byte[] {159, 78, 130, 104})]
    public virtual void setTrigger(Trigger trigger)
    {
      this.trigger = trigger;
    }

    [Signature("()Ljava/util/List<Ljava/lang/String;>;")]
    [LineNumberTable(263)]
    public virtual List getCurrentDevices()
    {
      return currentDevices;
    }

    [Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
    [LineNumberTable(new byte[] {159, 76, 162, 104})]
    public virtual void setCurrentDevices(List currentDevices)
    {
      this.currentDevices = currentDevices;
    }

    // Lets Jackson and the MongoDB mapper create an empty command and then fill its fields; every
    // field starts null.
    [LineNumberTable(new byte[] {159, 75, 130, 137})]
    public Command()
    {
    }

    [LineNumberTable(275)]
    public virtual Date getCreationTime()
    {
      return creationTime;
    }

    [LineNumberTable(new byte[] {159, 73, 162, 104})]
    public virtual void setCreationTime(Date creationTime)
    {
      this.creationTime = creationTime;
    }

    // Sets only the payload; id, timestamps, counters and all other fields stay null until set.
    [LineNumberTable(new byte[] {159, 72, 162, 105, 136})]
    public Command(CommandData commandData)
    {
      this.commandData = commandData;
    }

    [LineNumberTable(297)]
    public virtual string getOwnerUserName()
    {
      return ownerUserName;
    }

    [LineNumberTable(new byte[] {159, 67, 98, 104})]
    public virtual void setOwnerUserName(string ownerUserName)
    {
      this.ownerUserName = ownerUserName;
    }

    [LineNumberTable(314)]
    public virtual string getId()
    {
      return id;
    }

    [LineNumberTable(new byte[] {159, 63, 130, 104})]
    public virtual void setId(string id)
    {
      this.id = id;
    }

    [LineNumberTable(322)]
    public virtual CommandData getCommandData()
    {
      return commandData;
    }

    [LineNumberTable(new byte[] {159, 61, 130, 136})]
    public virtual void setCommandData(CommandData commandData)
    {
      this.commandData = commandData;
    }

    [LineNumberTable(31)]
    static Command()
    {
      // Converts the .NET type handle to the matching java.lang.Class so the logger is named after
      // this class.
      Command.log = LoggerFactory.getLogger(Util.getClassFromTypeHandle(typeof(Command).TypeHandle));
    }
  }
}
