/*
 * Reads frame size from the start of a VP8 frame: isKeyFrame checks the first ten bytes, and
 * getDimension decodes a 14-bit size plus 2-bit scale from bytes 6–7 for width or 8–9 for height.
 * Non-key frames yield 0.
 */
namespace valmebex.mitavik.vp8
{
    using System;
    
    
    public class Utility : java.lang.Object
    {
        
        public Utility()
        {
        }
        
        public static int deriveHeight(DataBuffer buffer)
        {
            return Utility.getDimension(buffer, 8);
        }
        
        public static int deriveWidth(DataBuffer buffer)
        {
            return Utility.getDimension(buffer, 6);
        }
        
        public static bool isKeyFrame(DataBuffer buffer)
        {
            // Needs at least 10 bytes, bit 0 of byte 0 clear, and bytes 3 to 5 equal to fixed
            // marker values.
            return (((buffer != null) && (buffer.getLength() >= 10)) && ((buffer.read8(0) & 1) == 0)) && ((((buffer.read8(3) == 157) && (buffer.read8(4) == 1)) && (buffer.read8(5) == 42)));
        }
        
        private static int getDimension(DataBuffer buffer, int offset)
        {
            if (Utility.isKeyFrame(buffer) && (buffer.getLength() >= 10)) {
                // The top two bits of the second byte select a scale applied to the combined 14-bit
                // value.
                int dimension = (buffer.read8(offset + 1) >> 6) & 3;
                int topDimension = buffer.read8(offset) & 0xFF;
                int bottomDimension = buffer.read8(offset + 1) & 0x3F;
                // Little-endian: bytes 0x80 then 0x02 give 2*256+128 = 640, returned unchanged
                // when the scale is 0.
                int dimensionValue = bottomDimension * 256 + topDimension;
                switch (dimension) {
                    case 0:
                    {
                        return dimensionValue * 1 / 1;
                    }
                    case 1:
                    {
                        return dimensionValue * 2 / 1;
                    }
                    case 2:
                    {
                        // Integer division truncates; with scale 2, a value of 641 gives 3205/4 =
                        // 801.
                        return dimensionValue * 5 / 4;
                    }
                    case 3:
                    {
                        dimensionValue = dimensionValue * 5 / 3;
                        break;
                    }
                }
                return dimensionValue;
            }
            else {
                return 0;
            }
        }
    }
}
