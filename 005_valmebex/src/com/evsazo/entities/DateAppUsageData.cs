/*
 * Holds one date together with a list of per-app usage items, and lets the pair pass through both
 * Java and .NET serialization. The default constructor gives a ready-to-use instance with the
 * current time and an empty list. The two-argument constructor stores whatever references it is
 * given, nulls included. .NET serialization goes out through GetObjectData and comes back through
 * the protected SerializationInfo constructor, and both hand the work to the Serialization helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using ikvm.@internal;
using IKVM.Attributes;

namespace com.evsazo.entities
{
    using ArrayList = java.util.ArrayList;
    using Date = java.util.Date;

    [Implements(new string[] {"java.io.Serializable"})]
    [Serializable]
    public class DateAppUsageData : java.lang.Object, System.Runtime.Serialization.ISerializable, java.io.Serializable.__Interface
    {
        // Fixed stream identifier for Java serialization; changing it stops previously written
        // instances of this class from reading back.
        private const long serialVersionUID = -1996502544333647394;
        internal Date date;
        [Signature("Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;")]
        internal ArrayList appUsages;
        [LineNumberTable(16)]
        public virtual Date getDate()
        {
          return this.date;
        }

        [LineNumberTable(new byte[] {159, 138, 162, 104})]
        public virtual void setDate(Date date)
        {
          this.date = date;
        }

        [Signature("()Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;")]
        [LineNumberTable(22)]
        public virtual ArrayList getAppUsages()
        {
          // Returns the stored list itself, so a caller that adds or removes items changes this
          // object's contents.
          return this.appUsages;
        }

        [Signature("(Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;)V")]
        [LineNumberTable(new byte[] {159, 136, 98, 104})]
        public virtual void setAppUsages(ArrayList appUsages)
        {
          this.appUsages = appUsages;
        }

        [LineNumberTable(new byte[] {159, 135, 66, 105, 104, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Signature("(Ljava/util/Date;Ljava/util/ArrayList<Lcom/evsazo/entities/AppUsageDataItem;>;)V")]
        public DateAppUsageData(Date date, ArrayList appUsages)
        {
            this.date = date;
            this.appUsages = appUsages;
        }

        [LineNumberTable(new byte[] {159, 134, 98, 105, 108, 108})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateAppUsageData()
        {
            // new Date() captures the moment of construction, so a default instance is stamped
            // with the time it was made.
            this.date = new Date();
            this.appUsages = new ArrayList();
        }

        [SecurityCritical]
        [HideFromJava]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Serialization.writeObject((object) this, info);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The explicit interface member forwards to the protected virtual method, so a
            // subclass can override what gets written.
            this.GetObjectData(info, context);
        }

        [HideFromJava]
        protected DateAppUsageData(SerializationInfo info, StreamingContext context)
        {
            Serialization.readObject((object) this, info);
        }
    }
}
