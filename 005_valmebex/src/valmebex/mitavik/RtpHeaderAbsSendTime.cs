/*
 * Holds one abs-send-time RTP header extension in the one-byte form, a 24-bit send time that
 * parseBytes reads and fillBytes writes as four bytes. The time comes from the constructor or from
 * parsing, or else from the scheduler clock the first time it is read; -1 marks it unset.
 */
namespace valmebex.mitavik
{
    internal class RtpHeaderAbsSendTime : RtpHeaderExtensionElement
    {
        // Called before first use to make this class initialise first.
        public static void ensureInitialized()
        {
        }

        private int __absSendTime24;
        internal static string _formalName;

        public RtpHeaderAbsSendTime(long ntpTime) : this()
        {
            this.setAbsSendTime24(this.convertTimeToAbsSendtime24(ntpTime));
        }

        public static valmebex.mitavik.RtpHeaderAbsSendTime parseBytes(valmebex.mitavik.DataBuffer buf, int offset, valmebex.mitavik.IntegerHolder bytesRead)
        {
            // The first nibble is the ID and the second is the length field. In the one-byte form
            // that field holds the data length minus one, so 2 means three data bytes.
            int id = buf.read4(offset, 0);
            int length = buf.read4(offset, 4);
            if (length != 2)
            {
                java.lang.Exception lengthError = new java.lang.Exception(valmebex.StringExtensions.format("Could not parse Abs-send-time RTP header. Declared length {0} does not match expected length of 3.", valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(length))));
                throw new java.lang.RuntimeException(lengthError);
            }
            // Three data bytes follow the header byte, so four bytes are consumed in total.
            int absSendTime = buf.read24(offset + 1);
            bytesRead.setValue(4);
            return new valmebex.mitavik.RtpHeaderAbsSendTime(id, absSendTime);
        }

        public virtual int getAbsSendTime24()
        {
            // -1 means unset; the current scheduler time is converted and cached, so later reads
            // return the same value.
            if (this.__absSendTime24 == -1)
            {
                this.__absSendTime24 = this.convertTimeToAbsSendtime24(valmebex.mitavik.Scheduler.getCurrentTime());
            }
            return this.__absSendTime24;
        }

        private int convertTimeToAbsSendtime24(long milliseconds)
        {
            // 1/0.00381469 is about 262.144 units per ms, roughly 2^18 per second, so 1000 ms
            // gives 262144. The mask keeps 24 bits, so the value wraps about every 64 seconds.
            long units = IKVM.Runtime.ByteCodeHelper.d2l(milliseconds / 0.00381469);
            return (int)(units & 16777215L);
        }

        public RtpHeaderAbsSendTime(int idValue, int abs_send_time_24) : this()
        {
            this.setId(idValue);
            this.setAbsSendTime24(abs_send_time_24);
        }

        private RtpHeaderAbsSendTime()
        {
            // ID and time start at -1, and the extension type and one-byte form are fixed for
            // every instance.
            this.__absSendTime24 = -1;
            this.setId(-1);
            this.setType(valmebex.mitavik.RtpHeaderExtensionType.AbsSendTime);
            this.setForm(valmebex.mitavik.RtpHeaderExtensionForm.OneByte);
        }

        private void setAbsSendTime24(int value)
        {
            this.__absSendTime24 = value;
        }

        internal override void fillBytes(valmebex.mitavik.DataBuffer buffer, int offset, valmebex.mitavik.IntegerHolder bytesWritten)
        {
            // Writes the header byte (ID, then length field 2) and the 24-bit time, matching
            // getLength's 4. Reading the time here may fill in the current clock value if none was
            // set.
            buffer.write4(this.getId(), offset, 0);
            buffer.write4(2, offset, 4);
            buffer.write24(this.getAbsSendTime24(), offset + 1);
            bytesWritten.setValue(4);
        }

        public override int getLength()
        {
            return 4;
        }

        static RtpHeaderAbsSendTime()
        {
            RtpHeaderAbsSendTime._formalName = "http://www.webrtc.org/experiments/rtp-hdrext/abs-send-time";
        }
    }
}
