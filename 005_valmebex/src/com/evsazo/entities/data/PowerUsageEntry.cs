/*
 * Records one power-usage span as a start and an end value, the user it belongs to and free-text
 * notes. Three constructors cover a full record, a span known only by start and user, and a span
 * with start and end but no notes. The fields are private, so after construction they change only
 * through the setters.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
    public class PowerUsageEntry : java.lang.Object
    {
        /// <summary>
        /// Nothing here checks that end is not before start.
        /// </summary>
        private long start;
        private long end;
        private string user;
        private string notes;
        [LineNumberTable(10)]
        public virtual long getStart()
        {
          return this.start;
        }

        [LineNumberTable(new byte[] {159, 139, 130, 104})]
        public virtual void setStart(long start)
        {
          this.start = start;
        }

        [LineNumberTable(18)]
        public virtual long getEnd()
        {
          return this.end;
        }

        [LineNumberTable(new byte[] {159, 137, 130, 104})]
        public virtual void setEnd(long end)
        {
          this.end = end;
        }

        [LineNumberTable(26)]
        public virtual string getUser()
        {
          return this.user;
        }

        [LineNumberTable(new byte[] {159, 135, 130, 104})]
        public virtual void setUser(string user)
        {
          this.user = user;
        }

        [LineNumberTable(34)]
        public virtual string getNotes()
        {
          return this.notes;
        }

        [LineNumberTable(new byte[] {159, 133, 130, 104})]
        public virtual void setNotes(string notes)
        {
          this.notes = notes;
        }

        [LineNumberTable(new byte[] {159, 132, 98, 105})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PowerUsageEntry() {}

        [LineNumberTable(new byte[] {159, 131, 66, 105, 104, 104, 104, 105})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PowerUsageEntry(long start, long end, string user, string notes)
        {
            this.start = start;
            this.end = end;
            this.user = user;
            this.notes = notes;
        }

        [LineNumberTable(new byte[] {159, 130, 162, 105, 104, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PowerUsageEntry(long start, string user)
        {
            this.start = start;
            this.user = user;
        }

        [LineNumberTable(new byte[] {159, 128, 66, 105, 104, 104, 104})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PowerUsageEntry(long start, long end, string user)
        {
            this.start = start;
            this.end = end;
            this.user = user;
        }
    }
}
