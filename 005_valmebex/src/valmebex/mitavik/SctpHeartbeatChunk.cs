/*
 * Reads and writes an SCTP Heartbeat chunk: a 4-byte header of type, flags and length, then a
 * single heartbeat info parameter. parseBytes validates the length, parses the parameter after the
 * header, casts it to SctpHeartbeatInfoChunkParameter and reports the parameter's size plus the
 * header as the advance. getBytes writes the type and an empty flags byte, appends the parameter,
 * and inserts the length at offset 2 last, because the total is only known once the parameter is
 * written.
 */
using System;

namespace valmebex.mitavik
{
    internal class SctpHeartbeatChunk : SctpControlChunk
    {
        public static SctpHeartbeatChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            try
            {
                int length = Binary.fromBytes16(bytes, 2, false);
                int headerLength = 4;

                // A length under 4 is rejected; offsetPlus is 4 so parsing can resume after this
                // header.
                if (length < headerLength)
                {
                    offsetPlus.setValue(headerLength);
                    Log.debug("SCTP received improperly formatted Heartbeat chunk");
                    return null;
                }

                SctpTlvParameter heartbeatInfo = SctpTlvParameter.parseBytes(bytes, headerLength, offsetPlus);
                // A parameter of any other type fails the cast, so the catch returns null and sets
                // the advance to 0.
                SctpHeartbeatInfoChunkParameter heartbeatInfoChunkParameter = (SctpHeartbeatInfoChunkParameter)heartbeatInfo;
                // For a 12-byte parameter the reported advance becomes 16.
                offsetPlus.setValue(offsetPlus.getValue() + headerLength);

                return new SctpHeartbeatChunk(heartbeatInfoChunkParameter);
            }
            catch (Exception ex)
            {
                offsetPlus.setValue(0);
                Log.warn("Could not process SCTP Heartbeat chunk");
            }
            return null;
        }

        public static byte[] getBytes(SctpHeartbeatChunk chunk)
        {
            ByteCollection byteWriter = new ByteCollection();
            byteWriter.add((byte)chunk.getType());
            byteWriter.add((byte)0); //No flags to send

            //Add Heartbeat Info chunk parameter
            byteWriter.addRange(chunk.getHeartbeatInfo().getBytes());

            //Reinsert length            
            int len = 2 + byteWriter.getCount();
            // len adds the 2-byte length field itself to the type, flags and parameter bytes
            // already collected; the parameter's own padding is included in that count.
            byteWriter.insertRange(2, Binary.toBytes16(len, false));

            return byteWriter.toArray();
        }


        private SctpTlvParameter _heartbeatInfo;
        public virtual SctpTlvParameter getHeartbeatInfo()
        {
            return _heartbeatInfo;
        }

        public SctpHeartbeatChunk(SctpTlvParameter heartbeatInfo) : base()
        {
            setType(SctpChunkType.getHeartbeat());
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
