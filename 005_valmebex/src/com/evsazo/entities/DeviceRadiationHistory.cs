/*
 * Wraps an ArrayList of RadiationHistoryEntry records, without the device identifier or current
 * level that DeviceRadiationData also carries. The constructor and setter both store the given
 * list reference, and the getter returns it unchanged. The list is null after the parameterless
 * constructor.
 */
namespace com.evsazo.entities
{
    using global::java.lang;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::IKVM.Attributes;
    using global::java.util;

    public class DeviceRadiationHistory : Object
    {
        [Signature("Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;")]
        internal global::java.util.ArrayList radiationHistoryEntries;

        [LineNumberTable(new byte[] { 159, 140, 98, 137 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceRadiationHistory()
        {
        }

        [LineNumberTable(14)]
        [Signature("()Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;")]
        public virtual global::java.util.ArrayList getRadiationHistoryEntries()
        {
            // Returns the stored list itself, so changes a caller makes to it change this object.
            return radiationHistoryEntries;
        }

        [LineNumberTable(new byte[] { 159, 138, 130, 104 })]
        [Signature("(Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;)V")]
        public virtual void setRadiationHistoryEntries(
          global::java.util.ArrayList radiationHistoryEntries)
        {
            this.radiationHistoryEntries = radiationHistoryEntries;
        }

        [Signature("(Ljava/util/ArrayList<Lcom/evsazo/entities/RadiationHistoryEntry;>;)V")]
        [LineNumberTable(new byte[] { 159, 137, 130, 105, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeviceRadiationHistory(
          global::java.util.ArrayList radiationHistoryEntries)
            : this()
        {
            // Runs the parameterless constructor first, then keeps the caller's list reference.
            this.radiationHistoryEntries = radiationHistoryEntries;
        }
    }
}
