/*
 * Groups a device identifier with that device's current radiation level entry and an ArrayList of
 * RadiationHistoryEntry records. The identifier carries Spring Data's Id annotation, so the
 * mapping layer keys records by it. The full constructor stores all three references as given, and
 * each getter returns the same stored instance. A caller that edits the returned history list
 * therefore edits this object's state. After the parameterless constructor all three fields are
 * null.
 */
namespace com.evsazo.entities
{
    using global::java.lang;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.util;
    using global::org.springframework.data.annotation;

    public class DeviceRadiationData : Object
    {
        [Id]
        internal string deviceID;
        /// <summary>
        /// Single current reading. It is kept separately from the history list and is not added to
        /// it by any code here.
        /// </summary>
        internal RadiationLevelEntry radiationLevelEntry;
        [Signature("Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;")]
        internal global::java.util.ArrayList radiationHistoryEntries;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 139, 130, 137 })]
        public DeviceRadiationData()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 138, 162, 105, 104, 104, 104 })]
        [Signature("(Ljava/lang/String;Lcom/evsazo/entities/RadiationLevelEntry;Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;)V")]
        public DeviceRadiationData(
          string deviceID,
          RadiationLevelEntry radiationLevelEntry,
          global::java.util.ArrayList radiationHistoryEntries)
            : this()
        {
            this.deviceID = deviceID;
            this.radiationLevelEntry = radiationLevelEntry;
            // Stores the caller's list reference itself, so later additions the caller makes to
            // that list also appear through getRadiationHistoryEntries.
            this.radiationHistoryEntries = radiationHistoryEntries;
        }

        [LineNumberTable(26)]
        public virtual string getDeviceID()
        {
            return this.deviceID;
        }

        [LineNumberTable(new byte[] { 159, 135, 130, 104 })]
        public virtual void setDeviceID(string deviceID)
        {
            this.deviceID = deviceID;
        }

        [LineNumberTable(34)]
        public virtual RadiationLevelEntry getRadiationLevelEntry()
        {
            return this.radiationLevelEntry;
        }

        [LineNumberTable(new byte[] { 159, 133, 130, 104 })]
        public virtual void setRadiationLevelEntry(
          RadiationLevelEntry radiationLevelEntry)
        {
            this.radiationLevelEntry = radiationLevelEntry;
        }

        [LineNumberTable(42)]
        [Signature("()Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;")]
        public virtual global::java.util.ArrayList getRadiationHistoryEntries()
        {
            // Returns the live list, not a copy, and returns null if nothing was ever set.
            return this.radiationHistoryEntries;
        }

        [LineNumberTable(new byte[] { 159, 131, 130, 104 })]
        [Signature("(Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;)V")]
        public virtual void setRadiationHistoryEntries(
          global::java.util.ArrayList radiationHistoryEntries)
        {
            this.radiationHistoryEntries = radiationHistoryEntries;
        }
    }
}
