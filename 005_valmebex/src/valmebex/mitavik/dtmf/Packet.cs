/*
 * Holds one DTMF event and reads or writes it as a fixed 4-byte payload. The event code goes in
 * byte 0, the end flag and volume share byte 1, and a 16-bit duration sits at offset 2. A new
 * Packet starts as event 0, end set, volume 0 and duration 800.
 */
using System;

namespace valmebex.mitavik.dtmf
{
    public class Packet : java.lang.Object
    {
        private int _duration;
        private bool _end;
        private int _eventCode;
        private int _volume;

        public virtual void setEventCode(int value)
        {
            _eventCode = value;
        }

        public virtual void setEnd(bool value)
        {
            _end = value;
        }

        public virtual void setVolume(int value)
        {
            _volume = value;
        }

        public virtual void setDuration(int value)
        {
            _duration = value;
        }

        public Packet()
        {
            setEventCode(0);
            setEnd(true);
            setVolume(0);
            setDuration(800);
        }

        public virtual int getEventCode()
        {
            return _eventCode;
        }

        public virtual bool getEnd()
        {
            return _end;
        }

        public virtual int getVolume()
        {
            return _volume;
        }

        public virtual int getDuration()
        {
            return _duration;
        }

        public virtual int getLength()
        {
            // Always 4, the fixed size that readFrom requires and writeTo fills.
            return 4;
        }

        public static Packet readFrom(DataBuffer dataBuffer)
        {
            // Buffers shorter than 4 bytes give null. Bytes after the fourth are ignored.
            if (dataBuffer.getLength() < 4)
            {
                return null;
            }
            Packet packet = new Packet();
            packet.setEventCode(dataBuffer.read8(0));
            // The end flag and the volume both come from byte 1, read at bit positions 0 and 2.
            packet.setEnd(dataBuffer.read1(1, 0));
            packet.setVolume(dataBuffer.read6(1, 2));
            packet.setDuration(dataBuffer.read16(2));
            return packet;
        }

        public virtual void writeTo(DataBuffer dataBuffer)
        {
            // Writes in place at offsets 0 to 3, so the buffer must already hold at least
            // getLength() bytes.
            dataBuffer.write8(getEventCode(), 0);
            dataBuffer.write1(getEnd(), 1, 0);
            dataBuffer.write6(getVolume(), 1, 2);
            dataBuffer.write16(getDuration(), 2);
        }
    }
}
