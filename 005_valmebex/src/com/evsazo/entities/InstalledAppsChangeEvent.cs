/*
 * Describes a change to the apps installed on one device. It carries a list of added
 * InstalledAppDataItem entries, each with its metadata and running flag, and a HashSet of removed
 * entries held as strings. It also identifies the device, its account and its OS by strings. Every
 * setter stores the reference it is given and every getter returns it, with no checks or copies.
 * All fields are null after the parameterless constructor.
 */
namespace com.evsazo.entities
{
    using global::java.lang;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.util;

    public class InstalledAppsChangeEvent : Object
    {
        [Signature("Ljava/util/List<Lcom/evsazo/entities/InstalledAppDataItem;>;")]
        internal global::java.util.List added;
        [Signature("Ljava/util/HashSet<Ljava/lang/String;>;")]
        internal global::java.util.HashSet removed;
        /// <summary>
        /// Device identifier string, stored as given.
        /// </summary>
        internal string hardwareID;
        internal string account;
        internal string os;

        [LineNumberTable(16)]
        public virtual string getOs()
        {
            return os;
        }

        [LineNumberTable(new byte[] { 159, 137, 66, 104 })]
        public virtual void setOs(string os)
        {
            this.os = os;
        }

        [LineNumberTable(24)]
        public virtual string getAccount()
        {
            return account;
        }

        [LineNumberTable(new byte[] { 159, 135, 66, 104 })]
        public virtual void setAccount(string account)
        {
            this.account = account;
        }

        [LineNumberTable(32)]
        public virtual string getHardwareID()
        {
            return hardwareID;
        }

        [LineNumberTable(new byte[] { 159, 133, 66, 104 })]
        public virtual void setHardwareID(string hardwareID)
        {
            this.hardwareID = hardwareID;
        }

        [LineNumberTable(new byte[] { 159, 133, 162, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstalledAppsChangeEvent()
        {
        }

        [LineNumberTable(43)]
        [Signature("()Ljava/util/List<Lcom/evsazo/entities/InstalledAppDataItem;>;")]
        public virtual global::java.util.List getAdded()
        {
            return added;
        }

        [LineNumberTable(new byte[] { 159, 131, 162, 104 })]
        [Signature("(Ljava/util/List<Lcom/evsazo/entities/InstalledAppDataItem;>;)V")]
        public virtual void setAdded(global::java.util.List added)
        {
            this.added = added;
        }

        [Signature("()Ljava/util/HashSet<Ljava/lang/String;>;")]
        [LineNumberTable(51)]
        public virtual global::java.util.HashSet getRemoved()
        {
            // Returns the live set, so removals or additions by a caller change this event.
            return removed;
        }

        [LineNumberTable(new byte[] { 159, 129, 162, 104 })]
        [Signature("(Ljava/util/HashSet<Ljava/lang/String;>;)V")]
        public virtual void setRemoved(global::java.util.HashSet removed)
        {
            this.removed = removed;
        }
    }
}
