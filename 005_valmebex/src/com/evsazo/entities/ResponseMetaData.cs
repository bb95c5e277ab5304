/*
 * Defines the data types for smart-recovery operations: a result envelope, a family of action
 * requests, and plain data records. ResponseMetaData carries a SUCCESS or FAILURE result, an
 * optional message and a key/value map, built through its constructors or the success and failure
 * factories. Every action class derives from SmartRecoveryActionBase, which supplies a shared
 * restart flag that starts as true, and a SmartRecoveryItem holds one such action through a field
 * typed as the base. The Jackson type info writes the concrete class name into an "@class"
 * property, so an action read back through that base-typed field becomes the right subclass.
 * SmartRecoveryData and SmartRecoverySnapshot are holders with no behaviour beyond getters and
 * setters.
 */
using System;
using System.Runtime.CompilerServices;
namespace com.evsazo.entities
{
    [global::com.fasterxml.jackson.annotation.JsonIncludeAttribute(new object[]
    {
        (byte)64,
        "Lcom/fasterxml/jackson/annotation/JsonInclude;",
        "value",
        new object[]
        {
            (byte)101,
            "Lcom/fasterxml/jackson/annotation/JsonInclude+Include, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;",
            "NON_NULL"
        }
    })]
    [global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute(new object[]
    {
        (byte)64,
        "Lcom/fasterxml/jackson/annotation/JsonTypeInfo;",
        "use",
        new object[] { (byte)101, "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+Id, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "CLASS" }, 
        "include", new object[] { (byte)101, "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+As, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "PROPERTY" }, 
        "property",
        "@class"
    })]
    public class ResponseMetaData : global::java.lang.Object
    {
        // One of the two result values; success() and the entries-only constructor store it.
        public const string SUCCESS = "SUCCESS";

        // The other result value, which failure() stores.
        public const string FAILURE = "FAILURE";

        // Key/value payload of the response. Every constructor creates it empty, and getData hands
        // out this same instance rather than a copy.
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        internal global::java.util.HashMap data;

        // Stays null only after the parameterless constructor or an explicit setResult(null);
        // every other constructor and factory sets it.
        private string result;

        // Set only by setMessage, which failure() calls; every constructor leaves it null.
        private string message;

        // Builds a response with the given result and copies each entry's key and value into a
        // fresh map, in array order. HashMap.put replaces the value under an existing key, so
        // later entries win. For example, "FAILURE" with entries ("code",1) and ("code",2) gives
        // data {code=2}, result FAILURE and a null message. A call with only a result passes an
        // empty array and leaves data empty. The array itself must not be null, because its Length
        // is read directly.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            129,
            66,
            233,
            30,
            236,
            99,
            104,
            113,
            63,
            1,
            167
        })]
        public ResponseMetaData(string result, params global::org.apache.commons.collections4.keyvalue.DefaultMapEntry[] mapEntries) : base()
        {
            // A new map per instance, so two responses never share a map through construction.
            this.data = new global::java.util.HashMap();
            this.result = result;
            // Only keys and values are copied in; the entry objects are not kept, so changing an
            // entry later does not change data.
            global::org.apache.commons.collections4.keyvalue.DefaultMapEntry[] entries = mapEntries;
            int count = entries.Length;
            int i = 0;
            while (i < count)
            {
                global::org.apache.commons.collections4.keyvalue.DefaultMapEntry entry = entries[i];
                // A null key or value is passed straight to HashMap.put, which accepts both.
                this.data.put(entry.getKey(), entry.getValue());
                i++;
            }
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            131,
            98,
            104
        })]
        public virtual void setMessage(string message)
        {
            // Stored as given, with no check. failure() relies on this to attach its error text
            // after construction, because no constructor takes a message.
            this.message = message;
        }

        // Returns the live map, so a caller's put or remove changes this response and anything
        // that serializes it afterwards.
        [return: global::IKVM.Attributes.SignatureAttribute("()Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(24)]
        public virtual global::java.util.HashMap getData()
        {
            return this.data;
        }

        // Replaces the whole map, dropping any entries added by a constructor. Passing null makes
        // getData return null, and NON_NULL then leaves the data property out of the JSON.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            135,
            66,
            104
        })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/HashMap<Ljava/lang/String;Ljava/lang/Object;>;)V")]
        public virtual void setData(global::java.util.HashMap data)
        {
            this.data = data;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(32)]
        public virtual string getResult()
        {
            return this.result;
        }

        // Accepts any string, including values other than the SUCCESS and FAILURE constants, or
        // null.
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            133,
            66,
            104
        })]
        public virtual void setResult(string result)
        {
            this.result = result;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(41)]
        public virtual string getMessage()
        {
            return this.message;
        }

        // Leaves result and message null and data empty. A bare new ResponseMetaData() binds here
        // and not to the params overload below, because C# prefers a candidate that applies
        // without expanding a params array. Such a response therefore has no result rather than
        // SUCCESS.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            130,
            66,
            233,
            34,
            236,
            96
        })]
        public ResponseMetaData() : base()
        {
            // Even the empty response gets a map, so getData is non-null until setData replaces
            // it.
            this.data = new global::java.util.HashMap();
        }

        // Same copying as the result-taking constructor, but the result is fixed to SUCCESS. This
        // overload is reached only when at least one entry or an explicit array is passed, since a
        // call with no arguments goes to the parameterless constructor. As before, a duplicate key
        // keeps the last value.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            128,
            162,
            233,
            23,
            236,
            106,
            108,
            113,
            63,
            1,
            167
        })]
        public ResponseMetaData(params global::org.apache.commons.collections4.keyvalue.DefaultMapEntry[] mapEntries) : base()
        {
            this.data = new global::java.util.HashMap();
            // Stored before the loop; the order does not matter here because the loop only touches
            // data.
            this.result = "SUCCESS";
            global::org.apache.commons.collections4.keyvalue.DefaultMapEntry[] entries = mapEntries;
            int count = entries.Length;
            int i = 0;
            while (i < count)
            {
                global::org.apache.commons.collections4.keyvalue.DefaultMapEntry entry = entries[i];
                this.data.put(entry.getKey(), entry.getValue());
                i++;
            }
        }

        // Passes an explicit empty array so the result-taking constructor is chosen, giving result
        // SUCCESS, empty data and a null message.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(68)]
        public static global::com.evsazo.entities.ResponseMetaData success()
        {
            return new global::com.evsazo.entities.ResponseMetaData("SUCCESS", new global::org.apache.commons.collections4.keyvalue.DefaultMapEntry[0]);
        }

        // Builds a FAILURE response with empty data, then stores the error as its message. A null
        // error leaves the message null, so NON_NULL omits it from the JSON.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            124,
            66,
            114,
            104
        })]
        public static global::com.evsazo.entities.ResponseMetaData failure(string error)
        {
            global::com.evsazo.entities.ResponseMetaData responseMetaData = new global::com.evsazo.entities.ResponseMetaData("FAILURE", new global::org.apache.commons.collections4.keyvalue.DefaultMapEntry[0]);
            responseMetaData.setMessage(error);
            return responseMetaData;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    [global::com.fasterxml.jackson.annotation.JsonTypeInfoAttribute(new object[]
    {
        (byte)64,
        "Lcom/fasterxml/jackson/annotation/JsonTypeInfo;",
        "use",
        new object[] { (byte)101, "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+Id, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "CLASS" }, 
        "include", new object[] { (byte)101, "Lcom/fasterxml/jackson/annotation/JsonTypeInfo+As, Evsazo/Agent/Commons, Version=1/1/1/1, Culture=neutral, PublicKeyToken=null;", "PROPERTY" }, 
        "property",
        "@class"
    })]
    public abstract class SmartRecoveryActionBase : global::java.lang.Object
    {
        // Shared by every action type; true unless setRestart(false) is called.
        private bool restart;

        // Every action constructor in this file chains here, so each new action starts with
        // restart true before its own defaults are applied.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            139,
            66,
            9,
            200
        })]
        public SmartRecoveryActionBase() : base()
        {
            this.restart = true;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(17)]
        public virtual bool isRestart()
        {
            return this.restart;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            97,
            67,
            104
        })]
        public virtual void setRestart(bool restart)
        {
            this.restart = restart;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action whose operation is named by one of the two string constants below.
    /// </summary>
    public class SmartRecoveryBaselineAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        /// <summary>
        /// The default operation, set by the constructor.
        /// </summary>
        public const string BASELINE_OPERATION_RESTORETO = "BASELINE_OPERATION_RESTORETO";

        /// <summary>
        /// The other operation value; setBaselineOperation must be given it explicitly.
        /// </summary>
        public const string BASELINE_OPERATION_UPDATE = "BASELINE_OPERATION_UPDATE";

        private string baselineOperation;

        /// <summary>
        /// Runs the base constructor first, so restart is true, then picks
        /// BASELINE_OPERATION_RESTORETO as the operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            139,
            130,
            9,
            172
        })]
        public SmartRecoveryBaselineAction() : base()
        {
            this.baselineOperation = "BASELINE_OPERATION_RESTORETO";
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(18)]
        public virtual string getBaselineOperation()
        {
            return this.baselineOperation;
        }

        /// <summary>
        /// Stores any string without checking it against the two constants; null is kept as null.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            130,
            104
        })]
        public virtual void setBaselineOperation(string baselineOperation)
        {
            this.baselineOperation = baselineOperation;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Holder with no logic. After construction every reference field is null and installationMode
    /// is false, and each getter returns exactly what the matching setter stored.
    /// </summary>
    public class SmartRecoveryData : global::java.lang.Object
    {
        /// <summary>
        /// The fields are internal, so code in the same assembly can read or write them without
        /// going through the setters.
        /// </summary>
        internal string model;

        internal string version;

        internal string scheduleMode;

        /// <summary>
        /// An untyped map, so neither its keys nor its values are constrained here; the getter
        /// returns the stored instance itself.
        /// </summary>
        internal global::java.util.HashMap scheduleData;

        internal string protectedPartitions;

        /// <summary>
        /// java.util.Date is mutable, and the same instance is stored and returned, so a change by
        /// any holder shows up here.
        /// </summary>
        internal global::java.util.Date lastSytemUpdate;

        /// <summary>
        /// A boxed Integer, so null ("not set") is distinct from 0.
        /// </summary>
        internal global::java.lang.Integer howManyDaysLeft;

        internal string registrationSate;

        internal string registrationNumOfUsers;

        internal string registrationLicenseName;

        internal string registrationLicenseStartDate;

        /// <summary>
        /// The generic signature declares SmartRecoverySnapshot elements. The list is held by
        /// reference, and the getter returns it unwrapped.
        /// </summary>
        [global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Lcom/evsazo/entities/smartrecovery/SmartRecoverySnapshot;>;")]
        internal global::java.util.List snapshotList;

        /// <summary>
        /// A plain bool, so it reads false until set; unlike the boxed fields, it cannot tell
        /// "unset" from false.
        /// </summary>
        internal bool installationMode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            135,
            130,
            105
        })]
        public SmartRecoveryData() : base()
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(34)]
        public virtual string getModel()
        {
            return this.model;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            133,
            130,
            104
        })]
        public virtual void setModel(string model)
        {
            this.model = model;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(42)]
        public virtual string getVersion()
        {
            return this.version;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            131,
            130,
            104
        })]
        public virtual void setVersion(string version)
        {
            this.version = version;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(50)]
        public virtual string getScheduleMode()
        {
            return this.scheduleMode;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            129,
            130,
            104
        })]
        public virtual void setScheduleMode(string scheduleMode)
        {
            this.scheduleMode = scheduleMode;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(58)]
        public virtual global::java.util.HashMap getScheduleData()
        {
            return this.scheduleData;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            127,
            130,
            104
        })]
        public virtual void setScheduleData(global::java.util.HashMap scheduleData)
        {
            // Keeps the caller's map itself, so the caller's later changes to it are visible
            // through getScheduleData.
            this.scheduleData = scheduleData;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(66)]
        public virtual string getProtectedPartitions()
        {
            return this.protectedPartitions;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            125,
            130,
            104
        })]
        public virtual void setProtectedPartitions(string protectedPartitions)
        {
            this.protectedPartitions = protectedPartitions;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(74)]
        public virtual global::java.util.Date getLastSytemUpdate()
        {
            return this.lastSytemUpdate;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            123,
            130,
            104
        })]
        public virtual void setLastSytemUpdate(global::java.util.Date lastSytemUpdate)
        {
            this.lastSytemUpdate = lastSytemUpdate;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(82)]
        public virtual global::java.lang.Integer getHowManyDaysLeft()
        {
            return this.howManyDaysLeft;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            121,
            130,
            104
        })]
        public virtual void setHowManyDaysLeft(global::java.lang.Integer howManyDaysLeft)
        {
            this.howManyDaysLeft = howManyDaysLeft;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(89)]
        public virtual string getRegistrationSate()
        {
            return this.registrationSate;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            119,
            98,
            104
        })]
        public virtual void setRegistrationSate(string registrationSate)
        {
            this.registrationSate = registrationSate;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(96)]
        public virtual string getRegistrationNumOfUsers()
        {
            return this.registrationNumOfUsers;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            117,
            66,
            104
        })]
        public virtual void setRegistrationNumOfUsers(string registrationNumOfUsers)
        {
            this.registrationNumOfUsers = registrationNumOfUsers;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(104)]
        public virtual string getRegistrationLicenseName()
        {
            return this.registrationLicenseName;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            115,
            66,
            104
        })]
        public virtual void setRegistrationLicenseName(string registrationLicenseName)
        {
            this.registrationLicenseName = registrationLicenseName;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(112)]
        public virtual string getRegistrationLicenseStartDate()
        {
            return this.registrationLicenseStartDate;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            113,
            66,
            104
        })]
        public virtual void setRegistrationLicenseStartDate(string registrationLicenseStartDate)
        {
            this.registrationLicenseStartDate = registrationLicenseStartDate;
        }

        [return: global::IKVM.Attributes.SignatureAttribute("()Ljava/util/List<Lcom/evsazo/entities/smartrecovery/SmartRecoverySnapshot;>;")]
        [global::IKVM.Attributes.LineNumberTableAttribute(120)]
        public virtual global::java.util.List getSnapshotList()
        {
            return this.snapshotList;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            111,
            66,
            104
        })]
        [global::IKVM.Attributes.SignatureAttribute("(Ljava/util/List<Lcom/evsazo/entities/smartrecovery/SmartRecoverySnapshot;>;)V")]
        public virtual void setSnapshotList(global::java.util.List snapshotList)
        {
            // Stores the list reference as given; a null list stays null.
            this.snapshotList = snapshotList;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(128)]
        public virtual bool isInstallationMode()
        {
            return this.installationMode;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            109,
            65,
            67,
            104
        })]
        public virtual void setInstallationMode(bool installationMode)
        {
            this.installationMode = installationMode;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action holding whether to enter installation mode, plus an optional update setting.
    /// </summary>
    public class SmartRecoveryInstallationMode : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        /// <summary>
        /// False after construction.
        /// </summary>
        internal bool enterInstallationMode;

        /// <summary>
        /// A boxed Boolean with three states: null means not given, distinct from an explicit
        /// false. The constructor starts it at null.
        /// </summary>
        internal global::java.lang.Boolean isEnableWindowsUpdates;

        [global::IKVM.Attributes.LineNumberTableAttribute(8)]
        public virtual bool isEnterInstallationMode()
        {
            return this.enterInstallationMode;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            139,
            65,
            67,
            104
        })]
        public virtual void setEnterInstallationMode(bool enterInstallationMode)
        {
            this.enterInstallationMode = enterInstallationMode;
        }

        /// <summary>
        /// The accessor pair is named getEnableWindowsUpdates / setEnableWindowsUpdates, not after
        /// the field.
        /// </summary>
        [global::IKVM.Attributes.LineNumberTableAttribute(16)]
        public virtual global::java.lang.Boolean getEnableWindowsUpdates()
        {
            return this.isEnableWindowsUpdates;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            66,
            104
        })]
        public virtual void setEnableWindowsUpdates(global::java.lang.Boolean enableWindowsUpdates)
        {
            this.isEnableWindowsUpdates = enableWindowsUpdates;
        }

        /// <summary>
        /// After the base sets restart true, this constructor clears enterInstallationMode and
        /// leaves the update setting null, so it stays unset unless a setter is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            162,
            233,
            45,
            104,
            232,
            83
        })]
        public SmartRecoveryInstallationMode() : base()
        {
            this.enterInstallationMode = false;
            this.isEnableWindowsUpdates = null;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Pairs a model string with one action.
    /// </summary>
    public class SmartRecoveryItem : global::com.evsazo.entities.RepositoryItemBase
    {
        internal string model;

        internal global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase smartRecoveryAction;

        [global::IKVM.Attributes.LineNumberTableAttribute(26)]
        public virtual global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase getSmartRecoveryAction()
        {
            return this.smartRecoveryAction;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(13)]
        public virtual string getModel()
        {
            return this.model;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            138,
            98,
            104
        })]
        public virtual void setModel(string model)
        {
            this.model = model;
        }

        /// <summary>
        /// Leaves model and the action null; setSmartRecoveryAction must be called before
        /// getSmartRecoveryAction returns anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            130,
            105
        })]
        public SmartRecoveryItem() : base()
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            135,
            130,
            104
        })]
        public virtual void setSmartRecoveryAction(global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase smartRecoveryAction)
        {
            // Stores the action reference itself, so later changes to that action object are
            // visible through this item.
            this.smartRecoveryAction = smartRecoveryAction;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action carrying a current and a new password value.
    /// </summary>
    public class SmartRecoveryPasswordChangeAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        /// <summary>
        /// Kept exactly as given; nothing here compares the two values or checks either of them.
        /// </summary>
        private string newPassword;

        private string currentPassword;

        [global::IKVM.Attributes.LineNumberTableAttribute(12)]
        public virtual string getNewPassword()
        {
            return this.newPassword;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            138,
            66,
            104
        })]
        public virtual void setNewPassword(string newPassword)
        {
            this.newPassword = newPassword;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(20)]
        public virtual string getCurrentPassword()
        {
            return this.currentPassword;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            136,
            66,
            104
        })]
        public virtual void setCurrentPassword(string currentPassword)
        {
            this.currentPassword = currentPassword;
        }

        /// <summary>
        /// Only restart is set, by the base; both password fields are null until set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            136,
            162,
            105
        })]
        public SmartRecoveryPasswordChangeAction() : base()
        {
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action carrying an organisation name and a serial string.
    /// </summary>
    public class SmartRecoveryRegisterAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        private string orgName;

        private string serial;

        [global::IKVM.Attributes.LineNumberTableAttribute(13)]
        public virtual string getOrgName()
        {
            return this.orgName;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            138,
            98,
            104
        })]
        public virtual void setOrgName(string orgName)
        {
            this.orgName = orgName;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(21)]
        public virtual string getSerial()
        {
            return this.serial;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            136,
            98,
            104
        })]
        public virtual void setSerial(string serial)
        {
            this.serial = serial;
        }

        /// <summary>
        /// Both strings are null after construction; restart is true from the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            135,
            66,
            105
        })]
        public SmartRecoveryRegisterAction() : base()
        {
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action that names a restore target and, separately, a snapshot name.
    /// </summary>
    public class SmartRecoveryRestoreAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        private const long serialVersionUID = 1L;

        /// <summary>
        /// The four constants list the restoreTo values; the class itself never stores one by
        /// default.
        /// </summary>
        public const string RESTORETO_BASELINE = "RESTORETO_BASELINE";

        public const string RESTORETO_LATEST = "RESTORETO_LATEST";

        public const string RESTORETO_CURRENT = "RESTORETO_CURRENT";

        public const string RESTORETO_CUSTOM = "RESTORETO_CUSTOM";

        /// <summary>
        /// Null after construction, unlike the defaulted fields of the baseline and schedule
        /// actions, so the target has to be set explicitly.
        /// </summary>
        private string restoreTo;

        /// <summary>
        /// Held independently of restoreTo; nothing in this class requires one when the other is
        /// set.
        /// </summary>
        private string snapshotName;

        [global::IKVM.Attributes.LineNumberTableAttribute(23)]
        public virtual string getRestoreTo()
        {
            return this.restoreTo;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(31)]
        public virtual string getSnapshotName()
        {
            return this.snapshotName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            138,
            162,
            105
        })]
        public SmartRecoveryRestoreAction() : base()
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            136,
            162,
            104
        })]
        public virtual void setRestoreTo(string restoreTo)
        {
            // Accepts any string with no check against the four constants.
            this.restoreTo = restoreTo;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            134,
            162,
            104
        })]
        public virtual void setSnapshotName(string snapshotName)
        {
            this.snapshotName = snapshotName;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action describing a snapshot save with a name, description and two flags.
    /// </summary>
    public class SmartRecoverySaveAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        /// <summary>
        /// The constructor sets it to false explicitly, which matches the bool default.
        /// </summary>
        private bool saveOnTheFly;

        private string snapshotName;

        private string snapshotDescription;

        /// <summary>
        /// Not set by the constructor, so it reads false until setSnapshotLock is called.
        /// </summary>
        private bool snapshotLock;

        [global::IKVM.Attributes.LineNumberTableAttribute(25)]
        public virtual string getSnapshotName()
        {
            return this.snapshotName;
        }

        /// <summary>
        /// After the base sets restart true, this constructor clears saveOnTheFly; the name and
        /// description stay null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            139,
            98,
            233,
            59,
            232,
            70
        })]
        public SmartRecoverySaveAction() : base()
        {
            this.saveOnTheFly = false;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(17)]
        public virtual bool isSaveOnTheFly()
        {
            return this.saveOnTheFly;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            97,
            67,
            104
        })]
        public virtual void setSaveOnTheFly(bool saveOnTheFly)
        {
            this.saveOnTheFly = saveOnTheFly;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            135,
            98,
            104
        })]
        public virtual void setSnapshotName(string snapshotName)
        {
            this.snapshotName = snapshotName;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(33)]
        public virtual string getSnapshotDescription()
        {
            return this.snapshotDescription;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            133,
            98,
            104
        })]
        public virtual void setSnapshotDescription(string snapshotDescription)
        {
            this.snapshotDescription = snapshotDescription;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(41)]
        public virtual bool isSnapshotLock()
        {
            return this.snapshotLock;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            131,
            97,
            67,
            104
        })]
        public virtual void setSnapshotLock(bool snapshotLock)
        {
            this.snapshotLock = snapshotLock;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action selecting a schedule mode by one of the two string constants.
    /// </summary>
    public class SmartRecoveryScheduleAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        public const string SCHEDULE_MODE_RESTORE_EVERY_BOOT = "SCHEDULE_MODE_RESTORE_EVERY_BOOT";

        public const string SCHEDULE_MODE_DISABLE = "SCHEDULE_MODE_DISABLE";

        /// <summary>
        /// Starts as SCHEDULE_MODE_DISABLE through the constructor, so a freshly built action
        /// requests that mode unless the mode is changed.
        /// </summary>
        private string scheduleMode;

        [global::IKVM.Attributes.LineNumberTableAttribute(19)]
        public virtual string getScheduleMode()
        {
            return this.scheduleMode;
        }

        /// <summary>
        /// Chains to the base, which sets restart true, then applies the disable default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            139,
            162,
            9,
            172
        })]
        public SmartRecoveryScheduleAction() : base()
        {
            this.scheduleMode = "SCHEDULE_MODE_DISABLE";
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            162,
            104
        })]
        public virtual void setScheduleMode(string scheduleMode)
        {
            // Stores any string without checking it against the two constants.
            this.scheduleMode = scheduleMode;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action carrying a free-form settings map.
    /// </summary>
    public class SmartRecoverySettingsAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        /// <summary>
        /// Null after construction; there is no empty-map default, so getSettings may return null.
        /// </summary>
        private global::java.util.HashMap settings;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            139,
            66,
            105
        })]
        public SmartRecoverySettingsAction() : base()
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(16)]
        public virtual global::java.util.HashMap getSettings()
        {
            return this.settings;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            66,
            104
        })]
        public virtual void setSettings(global::java.util.HashMap settings)
        {
            // Keeps the caller's map instance rather than copying it.
            this.settings = settings;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Describes one snapshot entry. The boxed index and locked fields let null stand for "not
    /// given", separately from 0 or false.
    /// </summary>
    public class SmartRecoverySnapshot : global::java.lang.Object
    {
        internal global::java.lang.Integer index;

        internal string name;

        internal string desc;

        /// <summary>
        /// Stored and returned as the same mutable Date instance.
        /// </summary>
        internal global::java.util.Date date;

        internal global::java.lang.Boolean locked;

        /// <summary>
        /// Every field is null after construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            139,
            162,
            105
        })]
        public SmartRecoverySnapshot() : base()
        {
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(19)]
        public virtual global::java.lang.Integer getIndex()
        {
            return this.index;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            162,
            104
        })]
        public virtual void setIndex(global::java.lang.Integer index)
        {
            this.index = index;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(27)]
        public virtual string getName()
        {
            return this.name;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            135,
            162,
            104
        })]
        public virtual void setName(string name)
        {
            this.name = name;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(35)]
        public virtual string getDesc()
        {
            return this.desc;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            133,
            162,
            104
        })]
        public virtual void setDesc(string desc)
        {
            this.desc = desc;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(43)]
        public virtual global::java.util.Date getDate()
        {
            return this.date;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            131,
            162,
            104
        })]
        public virtual void setDate(global::java.util.Date date)
        {
            this.date = date;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(51)]
        public virtual global::java.lang.Boolean getLocked()
        {
            return this.locked;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            129,
            162,
            104
        })]
        public virtual void setLocked(global::java.lang.Boolean locked)
        {
            this.locked = locked;
        }
    }
}
namespace com.evsazo.entities.smartrecovery
{
    /// <summary>
    /// Action naming what to do before an uninstall, plus a separate restore target string.
    /// </summary>
    public class SmartRecoveryUninstallAction : global::com.evsazo.entities.smartrecovery.SmartRecoveryActionBase
    {
        /// <summary>
        /// The default for beforeUninstall, set by the constructor.
        /// </summary>
        public const string BEFORE_UNINSTALL_SAVE = "BEFORE_UNINSTALL_SAVE";

        public const string BEFORE_UNINSTALL_RESTORE_TO_CURRENT = "BEFORE_UNINSTALL_RESTORE_TO_CURRENT";

        public const string BEFORE_UNINSTALL_RESTORE_TO_BASELINE = "BEFORE_UNINSTALL_RESTORE_TO_BASELINE";

        public const string BEFORE_UNINSTALL_RESTORE_TO_LATEST = "BEFORE_UNINSTALL_RESTORE_TO_LATEST";

        public const string BEFORE_UNINSTALL_RESTORE_TO_CUSTOM = "BEFORE_UNINSTALL_RESTORE_TO_CUSTOM";

        /// <summary>
        /// Starts as BEFORE_UNINSTALL_SAVE; its setter accepts any string.
        /// </summary>
        private string beforeUninstall;

        /// <summary>
        /// A free-form string with no default and no check in this class; it stays null unless
        /// setRestoreTo is called.
        /// </summary>
        private string restoreTo;

        [global::IKVM.Attributes.LineNumberTableAttribute(19)]
        public virtual string getRestoreTo()
        {
            return this.restoreTo;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            137,
            162,
            104
        })]
        public virtual void setRestoreTo(string restoreTo)
        {
            this.restoreTo = restoreTo;
        }

        /// <summary>
        /// Runs the base constructor for restart true, then chooses the save option as the default
        /// before-uninstall step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            136,
            130,
            233,
            53,
            236,
            76
        })]
        public SmartRecoveryUninstallAction() : base()
        {
            this.beforeUninstall = "BEFORE_UNINSTALL_SAVE";
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(30)]
        public virtual string getBeforeUninstall()
        {
            return this.beforeUninstall;
        }

        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            159,
            134,
            130,
            104
        })]
        public virtual void setBeforeUninstall(string beforeUninstall)
        {
            this.beforeUninstall = beforeUninstall;
        }
    }
}
