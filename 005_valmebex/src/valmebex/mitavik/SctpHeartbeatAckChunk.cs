/*
 * Reads and writes an SCTP Heartbeat Ack chunk, which is a 4-byte chunk header (type, flags,
 * length) followed by one heartbeat info parameter. parseBytes checks the length field, parses the
 * parameter that starts after the header through SctpTlvParameter.parseBytes, casts it to
 * SctpHeartbeatInfoChunkParameter and adds the header size to the advance that call reported.
 * getBytes writes the type and a zero flags byte, appends the parameter's bytes, then inserts the
 * length after the flags. The constructor fixes the chunk type and marks the chunk as not
 * bundleable with data and SACK chunks.
 */
using System;

namespace valmebex.mitavik
{
    internal class SctpHeartbeatAckChunk : SctpControlChunk
    {
        public static SctpHeartbeatAckChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                int length = Binary.fromBytes16(bytes, 2, false);
                int headerLength = 4;

                // A length below 4 cannot even cover its own header; offsetPlus is set to 4 so the
                // caller skips just the header.
                if (length < headerLength)
                {
                    offsetPlus.setValue(headerLength);
                    Log.debug("SCTP received improperly formatted Heartbeat Ack chunk");
                    return null;
                }

                SctpTlvParameter heartbeatInfo = SctpTlvParameter.parseBytes(bytes, headerLength, offsetPlus);
                // The cast throws if the parameter has a different type, which lands in the catch
                // with an advance of 0.
                SctpHeartbeatInfoChunkParameter heartbeatInfoChunkParameter = (SctpHeartbeatInfoChunkParameter)heartbeatInfo;
                // offsetPlus holds the bytes the parameter used; adding the 4-byte header gives
                // the whole chunk, so an 8-byte parameter yields 12.
                offsetPlus.setValue(offsetPlus.getValue() + headerLength);

                return new SctpHeartbeatAckChunk(heartbeatInfoChunkParameter);
            }
            catch (Exception ex)
            {
                offsetPlus.setValue(0);
                Log.warn("Could not process SCTP Heartbeat Ack chunk");
            }
            return null;
        }

        public static byte[] getBytes(SctpHeartbeatAckChunk chunk)
        {
            ByteCollection byteWriter = new ByteCollection();
            byteWriter.add((byte)chunk.getType());
            byteWriter.add((byte)0); //No flags to send

            SctpTlvParameter heartbeatInfo = chunk.getHeartbeatInfo();
            if (heartbeatInfo == null)
            {
                // Without heartbeat info no bytes are produced and the caller gets null.
                return null;
            }

            //Add Heartbeat Info chunk parameter            
            byteWriter.addRange(heartbeatInfo.getBytes());

            //Reinsert length            
            int len = 2 + byteWriter.getCount();
            // The extra 2 is the length field, which is not yet in the collection: 2 bytes of type
            // and flags plus an 8-byte parameter gives a count of 10 and a length of 12, inserted
            // at offset 2.
            byteWriter.insertRange(2, Binary.toBytes16(len, false));

            return byteWriter.toArray();
        }


        private SctpTlvParameter _heartbeatInfo;
        public virtual SctpTlvParameter getHeartbeatInfo()
        {
            return _heartbeatInfo;
        }

        public SctpHeartbeatAckChunk(SctpTlvParameter heartbeatInfo) : base()
        {
            setType(SctpChunkType.getHeartbeatAck());
            setHeartbeatInfo(heartbeatInfo);

            setCanBundleWithDataAndSackChunks(false);
            setUnrecognized(false);
        }
        public virtual void setHeartbeatInfo(SctpTlvParameter value)
        {
            _heartbeatInfo = value;
        }
        public override byte[] getBytes()
        {
            return getBytes(this);
        }
    }
}
