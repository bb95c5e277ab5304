/*
 * Describes one storage partition by name, type and file system, plus its total and free size in
 * bytes, all held as plain fields behind getters and setters.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
    public class PartitionInfo : java.lang.Object
    {
        internal string name;
        internal string type;
        internal string fileSystem;
        /// <summary>
        /// Sizes are long, so values past the roughly 2 GB ceiling of int fit; the setters accept
        /// any value and nothing here keeps freeBytes at or below totalBytes.
        /// </summary>
        internal long totalBytes;
        internal long freeBytes;
        [LineNumberTable(6)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PartitionInfo() {}

        [LineNumberTable(15)]
        public virtual string getName()
        {
          return this.name;
        }

        [LineNumberTable(19)]
        public virtual string getType()
        {
          return this.type;
        }

        [LineNumberTable(23)]
        public virtual string getFileSystem()
        {
          return this.fileSystem;
        }

        [LineNumberTable(new byte[] {159, 136, 162, 104})]
        public virtual void setFileSystem(string fileSystem)
        {
          this.fileSystem = fileSystem;
        }

        [LineNumberTable(new byte[] {159, 135, 162, 104})]
        public virtual void setType(string type)
        {
          this.type = type;
        }

        [LineNumberTable(new byte[] {159, 134, 162, 104})]
        public virtual void setName(string name)
        {
          this.name = name;
        }

        [LineNumberTable(39)]
        public virtual long getTotalBytes()
        {
          return this.totalBytes;
        }

        [LineNumberTable(new byte[] {159, 132, 162, 104})]
        public virtual void setTotalBytes(long totalBytes)
        {
          this.totalBytes = totalBytes;
        }

        [LineNumberTable(47)]
        public virtual long getFreeBytes()
        {
          return this.freeBytes;
        }

        [LineNumberTable(new byte[] {159, 130, 162, 104})]
        public virtual void setFreeBytes(long freeBytes)
        {
          this.freeBytes = freeBytes;
        }
    }
}
