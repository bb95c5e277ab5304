/*
 * Carries the options for creating a datagram socket: an IPv6 flag, fixed at construction through
 * a private setter, and a stream index that starts at 0 and can be changed later.
 */
using System;
namespace valmebex.mitavik
{
    public class DatagramSocketCreateArgs : java.lang.Object
    {
        private bool _ipv6;

        private int _streamIndex;

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 132, 129, 67, 104
        })]
        private void setIPv6(bool value)
        {
            // The round trip through int stores exactly the flag that was passed in.
            int num = value ? 1 : 0;
            this._ipv6 = num != 0;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 138, 161, 67, 105, 106
        })]
        public DatagramSocketCreateArgs(bool ipv6)
        {
            int num = ipv6 ? 1 : 0;
            this.setIPv6(num != 0);
        }

        [global::IKVM.Attributes.LineNumberTable(29)]
        public virtual bool getIPv6()
        {
            return this._ipv6;
        }

        [global::IKVM.Attributes.LineNumberTable(38)]
        public virtual int getStreamIndex()
        {
            // Returns 0 unless setStreamIndex has been called, because the constructor leaves the
            // field at its default.
            return this._streamIndex;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
        159, 130, 162, 104
        })]
        public virtual void setStreamIndex(int value)
        {
            this._streamIndex = value;
        }
    }
}
