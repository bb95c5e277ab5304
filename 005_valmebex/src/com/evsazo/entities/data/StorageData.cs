/*
 * Holds four storage figures, free and total space for internal and external storage, as public
 * long fields that also have getters and setters.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
    public class StorageData : java.lang.Object
    {
        /// <summary>
        /// Public fields can be written directly, bypassing the setters; neither path checks that
        /// an available value stays within its matching total.
        /// </summary>
        public long availInternalStorage;
        public long totalInternalStorage;
        public long availExtStorage;
        public long totalExtStorage;
        [LineNumberTable(12)]
        public virtual long getAvailInternalStorage()
        {
          return this.availInternalStorage;
        }

        [LineNumberTable(new byte[] {159, 138, 66, 104})]
        public virtual void setAvailInternalStorage(long availInternalStorage)
        {
          this.availInternalStorage = availInternalStorage;
        }

        [LineNumberTable(20)]
        public virtual long getTotalInternalStorage()
        {
          return this.totalInternalStorage;
        }

        [LineNumberTable(new byte[] {159, 136, 66, 104})]
        public virtual void setTotalInternalStorage(long totalInternalStorage)
        {
          this.totalInternalStorage = totalInternalStorage;
        }

        [LineNumberTable(28)]
        public virtual long getAvailExtStorage()
        {
          return this.availExtStorage;
        }

        [LineNumberTable(new byte[] {159, 134, 66, 104})]
        public virtual void setAvailExtStorage(long availExtStorage)
        {
          this.availExtStorage = availExtStorage;
        }

        [LineNumberTable(36)]
        public virtual long getTotalExtStorage()
        {
          return this.totalExtStorage;
        }

        [LineNumberTable(new byte[] {159, 132, 66, 104})]
        public virtual void setTotalExtStorage(long totalExtStorage)
        {
          this.totalExtStorage = totalExtStorage;
        }

        [LineNumberTable(new byte[] {159, 132, 162, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StorageData() {}
    }
}
