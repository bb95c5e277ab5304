/*
 * Reads and writes a four-byte record held in a DataBuffer: a 16-bit packet id at offset 0 and a
 * 16-bit bitmask at offset 2. Each of the sixteen mask bits can be reached one at a time through
 * getLostPacketIdPlus and setLostPacketIdPlus. Those two methods route a number from 1 to 16 to a
 * private accessor that owns one fixed byte and bit index. The whole mask can also be read or
 * written in one call. Every accessor works on the buffer passed in or allocated at construction,
 * so the bytes it holds are the state they share.
 */
using System;

namespace valmebex.mitavik {
    public class GenericNack {
        private DataBuffer _dataBuffer;
        /// <summary>
        /// Four bytes: bytes 0–1 hold the packet id and bytes 2–3 hold the bitmask. The
        /// constructors and the containing frame use this value to size and step through buffers.
        /// </summary>
        public static int getFixedPayloadLength() { return 4; }

        /// <summary>
        /// Accessors read and write as far as byte 3. So a shorter buffer gets resize(4) before it
        /// is stored, and a longer one is kept as it is.
        /// </summary>
        public GenericNack(DataBuffer buffer) {
            if (buffer.getLength() < getFixedPayloadLength()) {
                buffer.resize(getFixedPayloadLength());
            }
            setDataBuffer(buffer);
        }

        private void setDataBuffer(DataBuffer value) { _dataBuffer = value; }

        public virtual DataBuffer getDataBuffer() { return _dataBuffer; }

        /// <summary>
        /// The flags for 1 to 8 all live in byte 3, going from bit index 7 for 1 down to bit index
        /// 0 for 8.
        /// </summary>
        private bool getLostPacketIdPlus1() {
            return getDataBuffer().read1(3, 7);
        }

        private bool getLostPacketIdPlus2() {
            return getDataBuffer().read1(3, 6);
        }

        private bool getLostPacketIdPlus3() {
            return getDataBuffer().read1(3, 5);
        }

        private bool getLostPacketIdPlus4() {
            return getDataBuffer().read1(3, 4);
        }

        private bool getLostPacketIdPlus5() {
            return getDataBuffer().read1(3, 3);
        }

        private bool getLostPacketIdPlus6() {
            return getDataBuffer().read1(3, 2);
        }

        private bool getLostPacketIdPlus7() {
            return getDataBuffer().read1(3, 1);
        }

        private bool getLostPacketIdPlus8() {
            return getDataBuffer().read1(3, 0);
        }

        /// <summary>
        /// From 9 on, the flags move to byte 2: 9 is bit index 7 and 16 is bit index 0.
        /// </summary>
        private bool getLostPacketIdPlus9() {
            return getDataBuffer().read1(2, 7);
        }

        private bool getLostPacketIdPlus10() {
            return getDataBuffer().read1(2, 6);
        }

        private bool getLostPacketIdPlus11() {
            return getDataBuffer().read1(2, 5);
        }

        private bool getLostPacketIdPlus12() {
            return getDataBuffer().read1(2, 4);
        }

        private bool getLostPacketIdPlus13() {
            return getDataBuffer().read1(2, 3);
        }

        private bool getLostPacketIdPlus14() {
            return getDataBuffer().read1(2, 2);
        }

        private bool getLostPacketIdPlus15() {
            return getDataBuffer().read1(2, 1);
        }

        private bool getLostPacketIdPlus16() {
            return getDataBuffer().read1(2, 0);
        }

        /// <summary>
        /// Each setter writes to the same byte and bit index that the getter with the same number
        /// reads, so a value written through one is read back through the other.
        /// </summary>
        private void setLostPacketIdPlus1(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 7);
        }

        private void setLostPacketIdPlus2(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 6);
        }

        private void setLostPacketIdPlus3(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 5);
        }

        private void setLostPacketIdPlus4(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 4);
        }

        private void setLostPacketIdPlus5(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 3);
        }

        private void setLostPacketIdPlus6(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 2);
        }

        private void setLostPacketIdPlus7(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 1);
        }

        private void setLostPacketIdPlus8(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 3, 0);
        }

        /// <summary>
        /// The setters for 9 to 16 write into byte 2, the same as their getters.
        /// </summary>
        private void setLostPacketIdPlus9(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 7);
        }

        private void setLostPacketIdPlus10(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 6);
        }

        private void setLostPacketIdPlus11(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 5);
        }

        private void setLostPacketIdPlus12(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 4);
        }

        private void setLostPacketIdPlus13(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 3);
        }

        private void setLostPacketIdPlus14(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 2);
        }

        private void setLostPacketIdPlus15(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 1);
        }

        private void setLostPacketIdPlus16(bool value) {
            bool lost = value;
            getDataBuffer().write1(lost, 2, 0);
        }

        /// <summary>
        /// Allocates a buffer of exactly the fixed length, then runs the buffer constructor, so no
        /// resize happens.
        /// </summary>
        public GenericNack() : this(DataBuffer.allocate(getFixedPayloadLength())) {}

        /// <summary>
        /// Reads bytes 2–3 as one 16-bit value. These are the same bytes the sixteen single-bit
        /// accessors use, so this value and the flags always reflect each other.
        /// </summary>
        public virtual int getBitmaskOfLostPackets() {
            return getDataBuffer().read16(2);
        }

        /// <summary>
        /// Picks the private getter for a number from 1 to 16. For example, 9 reaches
        /// getLostPacketIdPlus9, which reads byte 2 at bit index 7.
        /// </summary>
        public virtual bool getLostPacketIdPlus(int value) {
            switch (value) {
                case 1:
                    return getLostPacketIdPlus1();
                case 2:
                    return getLostPacketIdPlus2();
                case 3:
                    return getLostPacketIdPlus3();
                case 4:
                    return getLostPacketIdPlus4();
                case 5:
                    return getLostPacketIdPlus5();
                case 6:
                    return getLostPacketIdPlus6();
                case 7:
                    return getLostPacketIdPlus7();
                case 8:
                    return getLostPacketIdPlus8();
                case 9:
                    return getLostPacketIdPlus9();
                case 10:
                    return getLostPacketIdPlus10();
                case 11:
                    return getLostPacketIdPlus11();
                case 12:
                    return getLostPacketIdPlus12();
                case 13:
                    return getLostPacketIdPlus13();
                case 14:
                    return getLostPacketIdPlus14();
                case 15:
                    return getLostPacketIdPlus15();
                case 16:
                    return getLostPacketIdPlus16();
                default:
                    // Zero, negative numbers and anything above 16 end up here. It throws a
                    // RuntimeException that wraps an Exception carrying the range message.
                    throw new java.lang.RuntimeException(new java.lang.Exception("Value must be in the range 1-16."));
            }
        }

        /// <summary>
        /// This matches the number of cases in the two switches and the number of bits in the
        /// bitmask.
        /// </summary>
        public virtual int getLostPacketIdPlusLength() { return 16; }

        public virtual int getPacketId() {
            return getDataBuffer().read16(0);
        }

        /// <summary>
        /// Overwrites all sixteen flags at once. Any flag set earlier through setLostPacketIdPlus
        /// is replaced by the bits of the given value.
        /// </summary>
        public virtual void setBitmaskOfLostPackets(int value) {
            getDataBuffer().write16(value, 2);
        }

        /// <summary>
        /// Only the one bit is written; the other fifteen and the packet id stay as they were. For
        /// example, (3, true) reaches setLostPacketIdPlus3, which writes byte 3 at bit index 5.
        /// </summary>
        public virtual void setLostPacketIdPlus(int value, bool lost) {
            switch (value) {
                case 1:
                    setLostPacketIdPlus1(lost);
                    break;
                case 2:
                    setLostPacketIdPlus2(lost);
                    break;
                case 3:
                    setLostPacketIdPlus3(lost);
                    break;
                case 4:
                    setLostPacketIdPlus4(lost);
                    break;
                case 5:
                    setLostPacketIdPlus5(lost);
                    break;
                case 6:
                    setLostPacketIdPlus6(lost);
                    break;
                case 7:
                    setLostPacketIdPlus7(lost);
                    break;
                case 8:
                    setLostPacketIdPlus8(lost);
                    break;
                case 9:
                    setLostPacketIdPlus9(lost);
                    break;
                case 10:
                    setLostPacketIdPlus10(lost);
                    break;
                case 11:
                    setLostPacketIdPlus11(lost);
                    break;
                case 12:
                    setLostPacketIdPlus12(lost);
                    break;
                case 13:
                    setLostPacketIdPlus13(lost);
                    break;
                case 14:
                    setLostPacketIdPlus14(lost);
                    break;
                case 15:
                    setLostPacketIdPlus15(lost);
                    break;
                case 16:
                    setLostPacketIdPlus16(lost);
                    break;
                default:
                    throw new java.lang.RuntimeException(new java.lang.Exception("Value must be in the range 1-16."));
            }
        }

        /// <summary>
        /// Writes into bytes 0–1 and leaves the bitmask untouched.
        /// </summary>
        public virtual void setPacketId(int value) {
            getDataBuffer().write16(value, 0);
        }
    }
}
