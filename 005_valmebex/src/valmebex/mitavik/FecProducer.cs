/*
 * Collects outgoing RTP media packets into a batch and, once a frame ends and the batch meets the
 * protection parameters, asks the FEC context to generate FEC payloads for it. The sender adds
 * packets one at a time with addRtpPacketAndGenerateFec. It then drains each generated payload
 * through getFecPacket, which wraps it as a RED packet. Adding throws while FEC payloads are still
 * pending. Media packets stay in the batch until the last FEC payload is taken, so their headers
 * remain available; then pooled payloads are freed and the frame count resets. Parameters given to
 * setFecParameters only take effect when a new batch starts.
 */
using System;
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik
{
    internal class FecProducer : java.lang.Object
    {
        public virtual bool getExcessOverheadBelowMax()
        {
            // True when the FEC overhead per media packet exceeds the configured rate by less than
            // the allowed maximum excess.
            return getOverhead() - _parameters.getFecRate() < FecRedPacket.getMaxExcessOverhead();
        }
        public virtual bool getMinimumMediaPacketsReached()
        {
            // Average media packets per completed frame. Within addRtpPacketAndGenerateFec this
            // runs only after a marker, so the frame count is at least one. Example: 5 packets
            // over 2 frames gives 2.5, so one packet beyond the minimum is required.
            float value = (float)(ArrayListExtensions.getCount(__mediaPackets)) / (float)(__numFrames);
            if ((double)value < 2.0)
                return ArrayListExtensions.getCount(__mediaPackets) >= __minimumMediaPackets;
            else
                return ArrayListExtensions.getCount(__mediaPackets) >= __minimumMediaPackets + 1;
        }
        private void deletePackets()
        {
            // Frees each pooled payload before the list is cleared, so pooled buffers go back to
            // their pool.
            java.util.Iterator iterator = __mediaPackets.iterator();
            while (iterator.hasNext())
            {
                var mediaPacket = (RtpPacketPair)iterator.next();
                if (mediaPacket.getPayload().getIsPooled())
                    mediaPacket.getPayload().free();
            }
            __mediaPackets.clear();
        }
        private int getOverhead()
        {
            if (ArrayListExtensions.getCount(__mediaPackets) == 0)
                return -1;
            // Shifting by 8 keeps fractional precision through the integer division: 3 FEC packets
            // for 10 media packets gives 768 / 10 = 76.
            var numFecPackets = __fec.getNumberOfFecPackets(ArrayListExtensions.getCount(__mediaPackets), _parameters.getFecRate()) << 8;
            var frames = ArrayListExtensions.getCount(__mediaPackets);
            return frames == -1 ? -numFecPackets : numFecPackets / frames;
        }
        public virtual bool addRtpPacketAndGenerateFec(RtpPacketPair pair)
        {
            if (ArrayListExtensions.getCount(__fecPackets) > 0)
                throw new RuntimeException(new java.lang.Exception("FEC packets not empty."));
            // A new batch picks up any parameters set since the last one, so settings never change
            // partway through a batch.
            if (ArrayListExtensions.getCount(__mediaPackets) == 0)
                _parameters = _newParameters;
            __incompleteFrame = true;
            bool flag = pair.getHeader().getMarker();
            // Packets past the maximum are not stored, but their marker bit still ends a frame.
            if (ArrayListExtensions.getCount(__mediaPackets) < FecContext.getMaxMediaPackets())
                __mediaPackets.add((java.lang.Object)pair);
            if (flag)
            {
                ++__numFrames;
                __incompleteFrame = false;
            }
            // Generation happens only at a frame boundary. It runs either when the frame limit is
            // reached or when both the overhead and the minimum packet count allow it.
            if (!__incompleteFrame && (__numFrames == _parameters.getMaxFecFrames() || getExcessOverheadBelowMax() && getMinimumMediaPacketsReached()))
            {
                if (__numFirstPartition > FecContext.getMaxMediaPackets())
                    throw new RuntimeException(new java.lang.Exception("Number of packets in the first partition exceeds the maximum allowed."));
                var result = __fec.generate(__mediaPackets, _parameters.getFecRate(), __numFirstPartition, _parameters.getUseUepProtection(), _parameters.getFecMaskType(), __fecPackets);
                // Nothing was produced, so the batch is dropped now; otherwise it is kept until
                // getFecPacket drains the FEC payloads.
                if (ArrayListExtensions.getCount(__fecPackets) == 0)
                {
                    __numFrames = 0;
                    deletePackets();
                }
                return result;
            }
            return true;
        }
        public virtual FecRedPacket buildRedPacket(RtpPacketHeader header, DataBuffer payload, int redPayloadType)
        {
            var fecRedPacket = new FecRedPacket(header);
            fecRedPacket.assignPayload(payload, redPayloadType);
            return fecRedPacket;
        }
        public virtual bool getFecAvailable()
        {
            return ArrayListExtensions.getCount(__fecPackets) > 0;
        }
        public virtual FecRedPacket getFecPacket(int redPayloadType, int fecPayloadType, int sequenceNumber)
        {
            if (ArrayListExtensions.getCount(__fecPackets) == 0)
                return null;
            var payload = (DataBuffer)ArrayListExtensions.getItem(__fecPackets).get(0);
            // The FEC packet's header is cloned from the newest media packet in the batch. It then
            // gets the FEC payload type, the caller's sequence number and a cleared marker.
            var mediaPacket = (RtpPacketPair)ArrayListExtensions.getItem(__mediaPackets).get(ArrayListExtensions.getCount(__mediaPackets) - 1);
            var header = mediaPacket.getHeader().clone();
            header.setPayloadType(fecPayloadType);
            var fecRedPacket = new FecRedPacket(header);
            fecRedPacket.setSequenceNumber(sequenceNumber);
            fecRedPacket.clearMarkerBit();
            fecRedPacket.assignPayload(payload, redPayloadType);
            ArrayListExtensions.removeAt(__fecPackets, 0);
            // After the last FEC payload is taken, the protected media packets are released and
            // frame counting restarts.
            if (ArrayListExtensions.getCount(__fecPackets) == 0)
            {
                deletePackets();
                __numFrames = 0;
            }
            return fecRedPacket;
        }
        public virtual void setFecParameters(FecProtectionParameters parameters, int numberFirstPartition)
        {
            // Clamped so the first-partition count never exceeds what the FEC context can protect.
            if (numberFirstPartition > FecContext.getMaxMediaPackets())
                numberFirstPartition = FecContext.getMaxMediaPackets();
            _newParameters = parameters;
            __numFirstPartition = numberFirstPartition;
            // Rates above the high-protection threshold require a larger batch before FEC is
            // generated early.
            if (parameters.getFecRate() > FecRedPacket.getHighProtectionThreshold())
                __minimumMediaPackets = FecRedPacket.getMinimumMediaPackets();
            else
                __minimumMediaPackets = 1;
        }
        public FecProducer(FecContext fec)
        {
            __mediaPackets = new java.util.ArrayList();
            __fecPackets = new java.util.ArrayList();
            __minimumMediaPackets = 1;
            _parameters = new FecProtectionParameters();
            _newParameters = new FecProtectionParameters();
            __fec = fec;
        }
        private FecContext __fec;
        private FecProtectionParameters _newParameters;
        private FecProtectionParameters _parameters;
        /// <summary>
        /// True while the latest packet carried no marker bit, so generation waits for the frame to
        /// end.
        /// </summary>
        private bool __incompleteFrame;
        private java.util.ArrayList __fecPackets;
        private java.util.ArrayList __mediaPackets;
        private int __minimumMediaPackets;
        private int __numFirstPartition;
        /// <summary>
        /// Completed frames in the current batch.
        /// </summary>
        private int __numFrames;
    }
}
