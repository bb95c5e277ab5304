/*
 * Carries two byte counters for mobile data, received and transmitted, both starting at 0.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.evsazo.entities.data
{
    public class NetworkUsageData : java.lang.Object
    {
        /// <summary>
        /// The counters are public, so code can set them directly as well as through the setters;
        /// the setters add no checks, so negative values are stored as given.
        /// </summary>
        public long mobileRxBytes;
        public long mobileTxBytes;
        [LineNumberTable(new byte[] {159, 140, 130, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetworkUsageData() {}

        [LineNumberTable(15)]
        public virtual long getMobileRxBytes()
        {
          return this.mobileRxBytes;
        }

        [LineNumberTable(new byte[] {159, 138, 162, 104})]
        public virtual void setMobileRxBytes(long mobileRxBytes)
        {
          this.mobileRxBytes = mobileRxBytes;
        }

        [LineNumberTable(23)]
        public virtual long getMobileTxBytes()
        {
          return this.mobileTxBytes;
        }

        [LineNumberTable(new byte[] {159, 136, 162, 104})]
        public virtual void setMobileTxBytes(long mobileTxBytes)
        {
          this.mobileTxBytes = mobileTxBytes;
        }
    }
}
