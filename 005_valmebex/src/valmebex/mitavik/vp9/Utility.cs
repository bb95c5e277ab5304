/*
 * isKeyFrame checks a few leading bits of a frame buffer. deriveWidth and deriveHeight rely on it
 * to decode a 14-bit size with a 2-bit scale from bytes 6 and 8 of key frames.
 */
namespace valmebex.mitavik.vp9
{
    public class Utility
    {
        private static int getDimension(valmebex.mitavik.DataBuffer buffer, int offset)
        {
            // Returns 0 for non-key frames or for buffers shorter than ten bytes; ten bytes cover
            // the height pair at bytes 8 and 9.
            if (isKeyFrame(buffer) && (buffer.getLength() >= 10))
            {
                int scale = (buffer.read8(offset) >> 6) & 3;
                int minor = buffer.read8(offset) & 63;
                int major = buffer.read8(offset + 1) & 0xff;
                // Example: bytes 0x41 and 0x02 give scale 1, low part 1 and high part 2, so 513,
                // doubled to 1026; scales 2 and 3 use integer division, turning 513 into 641 or
                // 855.
                int dimension = (major * 0x100) + minor;
                if (scale == 0)
                {
                    return ((dimension * 1) / 1);
                }
                if (scale == 1)
                {
                    return ((dimension * 2) / 1);
                }
                if (scale == 2)
                {
                    return ((dimension * 5) / 4);
                }
                if (scale == 3)
                {
                    dimension = (dimension * 5) / 3;
                }
                return dimension;
            }
            return 0;
        }

        public static int deriveHeight(valmebex.mitavik.DataBuffer buffer)
        {
            return getDimension(buffer, 8);
        }

        public static int deriveWidth(valmebex.mitavik.DataBuffer buffer)
        {
            return getDimension(buffer, 6);
        }

        public static bool isKeyFrame(valmebex.mitavik.DataBuffer buffer)
        {
            if ((buffer != null) && (buffer.getLength() > 2))
            {
                int position = 0;
                int offset = 0;
                // Bits are addressed as (byte, bit) pairs; the first two bits are read and
                // ignored.
                buffer.read2(position, offset);
                offset += 2;
                bool profileLowBit = buffer.read1(position, offset++);
                bool profileHighBit = buffer.read1(position, offset++);
                // When both profile bits are set, one more bit is skipped, so every later check
                // moves one bit along.
                if (profileLowBit && profileHighBit)
                {
                    offset++;
                }
                // A set bit here returns false; otherwise the result is true when the following
                // bit is clear.
                if (buffer.read1(position, offset++))
                {
                    return false;
                }
                while (offset >= 8)
                {
                    position++;
                    offset -= 8;
                }
                return !buffer.read1(position, offset);
            }
            return false;
        }
    }
}
