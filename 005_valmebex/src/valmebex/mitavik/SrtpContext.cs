/*
 * Protects and unprotects RTP and RTCP packets using SRTP/SRTCP framing. The constructor derives
 * session keys, salts and HMAC-SHA1 authentication keys for each direction from a local (outbound)
 * and a remote (inbound) master key/salt pair, then clears the master counters. encryptRtp and
 * encryptRtcp write the header, AES counter-mode ciphertext and a truncated tag into a buffer,
 * while decryptRtp and decryptRtcp verify the tag before decrypting. Rollover counters, highest
 * sequence numbers and a running SRTCP index persist across calls as per-direction state. Each
 * crypto call raises a volatile busy flag and rechecks a clearing flag, so destroy can wait for
 * in-flight work before wiping the ciphers.
 */
using System;
using System.Threading;
namespace valmebex.mitavik
{
    internal class SrtpContext
    {

        /// <summary>
        /// Null only when the context was built disabled. The two AES-128 profile strings enable
        /// the ciphers; any other non-null profile leaves them null, so payloads are authenticated
        /// but sent and read in the clear.
        /// </summary>
        private string __protectionProfile;
        /// <summary>
        /// The master keys and salts are used once in the constructor for derivation; afterwards
        /// they are kept only so the getters can return them.
        /// </summary>
        private DataBuffer __localKey;
        private DataBuffer __localSalt;
        private DataBuffer __remoteKey;
        private DataBuffer __remoteSalt;

        /// <summary>
        /// Session ciphers, one per protocol and direction. They are null when the profile is not
        /// an AES-128 profile and are set to null again by destroy.
        /// </summary>
        private AesCounter __rtpEncryptionCounter;
        private AesCounter __rtcpEncryption;
        private AesCounter __rtpDecryptionCounter;
        private AesCounter __rtcpDecryption;

        /// <summary>
        /// HMAC-SHA1 contexts keyed by 20-byte derived authentication keys. They are built for
        /// every non-null profile and are left untouched by destroy.
        /// </summary>
        private MacContext __rtpEncryptionMacContext;
        private MacContext __rtcpEncryptionMacContext;
        private MacContext __rtpDecryptionMacContext;
        private MacContext __rtcpDecryptionMacContext;

        /// <summary>
        /// Tag lengths in bytes. RTP uses 4 for the two _32 profiles and 10 for the rest; RTCP
        /// always uses 10.
        /// </summary>
        private int __rtpIntegritySize;
        private int __rtcpIntegritySize;

        /// <summary>
        /// A value of -1 means no packet has been seen in that direction yet. The first packet sets
        /// it and gets an index equal to its bare sequence number.
        /// </summary>
        private int __rtpEncryptionHighestSequenceNumber = -1;
        private int __rtpDecryptionHighestSequenceNumber = -1;
        /// <summary>
        /// Rollover counters count the times the 16-bit sequence number has wrapped. The packet
        /// index is 65536 * ROC + sequence; for example, ROC 2 and sequence 5 give index 131077.
        /// </summary>
        private long __rtpEncryptionRoc = 0;
        private long __rtpDecryptionRoc = 0;
        /// <summary>
        /// SRTCP index for outbound compound packets, consumed once per encryptRtcp call that gets
        /// past the early checks.
        /// </summary>
        private int __srtcpIndex = 0;

        // SRTP key derivation constants
        private static byte __rtpKeyLabel = 0;
        private static byte __rtpAuthLabel = 1;
        private static byte __rtpSaltLabel = 2;
        /// <summary>
        /// Labels 3 to 5 derive the SRTCP cipher key, authentication key and salt, mirroring labels
        /// 0 to 2 for SRTP.
        /// </summary>
        private static byte __rtcpKeyLabel = 3;
        private static byte __rtcpAuthLabel = 4;
        private static byte __rtcpSaltLabel = 5;

        private static ILog __log = Log.getLogger(typeof(SrtpContext));

        /// <summary>
        /// Set only by the constructor, and only when the profile is null. In that state every
        /// method passes packets through without protection.
        /// </summary>
        private bool _disabled;

        /// <summary>
        /// Handshake with destroy: a worker sets its busy flag, fences, then rechecks __clearing,
        /// while destroy sets __clearing, fences, then reads the busy flags. Either the worker sees
        /// the clearing flag and bails out, or destroy sees the busy flag and waits. __clearing is
        /// never reset, so a destroyed context stays unusable.
        /// </summary>
        private volatile bool __clearing = false;
        private volatile bool __encryptingRtp = false;
        private volatile bool __encryptingRtcp = false;
        private volatile bool __decryptingRtp = false;
        private volatile bool __decryptingRtcp = false;

        public SrtpContext(string protectionProfile, DataBuffer localKey, DataBuffer localSalt, DataBuffer remoteKey, DataBuffer remoteSalt)
        {
            Thread.MemoryBarrier();
            {
                // With a null profile no keys are stored, so the key, salt and profile getters
                // return null.
                if (protectionProfile is null)
                {
                    this.setDisabled(true);
                    return;
                }

                this.__protectionProfile = protectionProfile;
                this.__localKey = localKey;
                this.__localSalt = localSalt;
                this.__remoteKey = remoteKey;
                this.__remoteSalt = remoteSalt;

                // Each master pair feeds a counter whose generate(label, length) yields the
                // derived material for one label. The local pair drives the outbound contexts and
                // the remote pair drives the inbound ones.
                var localMasterCounter = new AesCounter(localKey, localSalt);
                var remoteMasterCounter = new AesCounter(remoteKey, remoteSalt);

                // Ciphers exist only for the two AES-128 profiles, using 16-byte keys and 14-byte
                // salts. For other profiles the four counters stay null and the encrypt and
                // decrypt paths copy payloads unchanged.
                if (Global.equals(protectionProfile, SrtpProtectionProfile.getAes128CmHmacSha132ProtectionProfileString()) || Global.equals(protectionProfile, SrtpProtectionProfile.getAes128CmHmacSha180ProtectionProfileString()))
                {
                    var rtpEncryptionKey = localMasterCounter.generate(__rtpKeyLabel, 16);
                    var rtpEncryptionSalt = localMasterCounter.generate(__rtpSaltLabel, 14);
                    this.__rtpEncryptionCounter = new AesCounter(rtpEncryptionKey, rtpEncryptionSalt);

                    var rtcpEncryptionKey = localMasterCounter.generate(__rtcpKeyLabel, 16);
                    var rtcpEncryptionSalt = localMasterCounter.generate(__rtcpSaltLabel, 14);
                    this.__rtcpEncryption = new AesCounter(rtcpEncryptionKey, rtcpEncryptionSalt);

                    var rtpDecryptionKey = remoteMasterCounter.generate(__rtpKeyLabel, 16);
                    var rtpDecryptionSalt = remoteMasterCounter.generate(__rtpSaltLabel, 14);
                    this.__rtpDecryptionCounter = new AesCounter(rtpDecryptionKey, rtpDecryptionSalt);

                    var rtcpDecryptionKey = remoteMasterCounter.generate(__rtcpKeyLabel, 16);
                    var rtcpDecryptionSalt = remoteMasterCounter.generate(__rtcpSaltLabel, 14);
                    this.__rtcpDecryption = new AesCounter(rtcpDecryptionKey, rtcpDecryptionSalt);
                }

                // The 20-byte authentication keys are derived for every profile, including those
                // that have no cipher.
                var rtpEncryptionMacSalt = localMasterCounter.generate(__rtpAuthLabel, 20);
                this.__rtpEncryptionMacContext = new MacContext(MacType.HmacSha1, rtpEncryptionMacSalt);

                var rtcpEncryptionMacSalt = localMasterCounter.generate(__rtcpAuthLabel, 20);
                this.__rtcpEncryptionMacContext = new MacContext(MacType.HmacSha1, rtcpEncryptionMacSalt);

                var rtpDecryptionMacSalt = remoteMasterCounter.generate(__rtpAuthLabel, 20);
                this.__rtpDecryptionMacContext = new MacContext(MacType.HmacSha1, rtpDecryptionMacSalt);

                var rtcpDecryptionMacSalt = remoteMasterCounter.generate(__rtcpAuthLabel, 20);
                this.__rtcpDecryptionMacContext = new MacContext(MacType.HmacSha1, rtcpDecryptionMacSalt);

                // Tag length is 4 bytes for the two _32 profile strings and 10 bytes otherwise.
                if (Global.equals(protectionProfile, SrtpProtectionProfile.getAes128CmHmacSha132ProtectionProfileString()) || Global.equals(protectionProfile, SrtpProtectionProfile.getNullHmacSha132ProtectionProfileString()))
                {
                    __rtpIntegritySize = 4;
                }
                else
                {
                    __rtpIntegritySize = 10;
                }

                this.__rtcpIntegritySize = 10;

                // free master counters
                remoteMasterCounter.clear();
                // Only the master counters are cleared here. The master key and salt buffers
                // remain referenced by the fields.
                localMasterCounter.clear();
            }
        }

        /// <summary>
        /// Returns a new buffer laid out as header, payload and tag. For example, a 12-byte header,
        /// 100-byte payload and 4-byte tag give a 116-byte buffer with the tag at offset 112. It
        /// returns null when header or payload is null, when destroy has begun, or when an
        /// exception is logged.
        /// </summary>
        public virtual DataBuffer encryptRtp(RtpPacketHeader header, DataBuffer payload)
        {
            if (header != null && payload != null)
            {
                var rtpHeaderLength = header.calculateHeaderLength();
                var totalLength = rtpHeaderLength + payload.getLength();
                // The disabled path produces the header and payload concatenated, with no tag
                // appended.
                if (getDisabled())
                {
                    var nextPacketBuffer = DataBuffer.allocate(totalLength);
                    header.writeTo(nextPacketBuffer, 0);
                    nextPacketBuffer.write(payload, rtpHeaderLength);
                    return nextPacketBuffer;
                }
                if (!__clearing)
                {
                    __encryptingRtp = true;
                    Thread.MemoryBarrier();
                    DataBuffer tag = null;
                    try
                    {
                        // This second check, made after the busy flag is visible, closes the
                        // window in which destroy could start between the first check and the flag
                        // being set.
                        if (__clearing)
                        {
                            return null;
                        }

                        // Authentication covers the header and payload plus the 4-byte ROC
                        // appended after them. The ROC temporarily occupies the first bytes of the
                        // tag slot, which is always at least 4 bytes long.
                        var portionOfRtpNotIncludedInAuthTag = 4;
                        var integritySize = this.__rtpIntegritySize;

                        var nextPacketBuffer = DataBuffer.allocate(totalLength + integritySize);
                        header.writeTo(nextPacketBuffer, 0);

                        // Without a cipher the packet index is never computed. The authenticated
                        // ROC therefore stays 0 and the outbound sequence state is not advanced.
                        long rocOut = 0;
                        if (this.__rtpEncryptionCounter is not null)
                        {
                            var rocOutHolder = new LongHolder(rocOut);
                            // This call advances the outbound highest-sequence and ROC state. The
                            // derived ROC comes back through the holder so it can be
                            // authenticated.
                            var packetIndex = this.getRtpEncryptionPacketIndex(header.getSequenceNumber(), rocOutHolder);
                            rocOut = rocOutHolder.getValue();
                            nextPacketBuffer.write(this.__rtpEncryptionCounter.encrypt(payload, header.getSynchronizationSource(), packetIndex), rtpHeaderLength);
                        }
                        else
                        {
                            nextPacketBuffer.write(payload, rtpHeaderLength);
                        }

                        var preTagCheck = nextPacketBuffer.subset(0, totalLength + portionOfRtpNotIncludedInAuthTag);
                        // The ROC is written at totalLength, inside the tag slot, purely as HMAC
                        // input. The signature copied in below overwrites it.
                        preTagCheck.write32(rocOut, totalLength);

                        tag = this.__rtpEncryptionMacContext.compute(preTagCheck);
                        // The 20-byte HMAC-SHA1 output is truncated to the profile's tag length.
                        var signature = tag.subset(0, integritySize);
                        nextPacketBuffer.write(signature, totalLength);

                        return nextPacketBuffer;
                    }
                    catch (Exception e)
                    {
                        // Errors are logged, and control falls through to the final return null.
                        __log.error("Could not encrypt RTP packet.", ikvm.runtime.Util.mapException(e) as java.lang.Exception);
                    }
                    finally
                    {
                        __encryptingRtp = false;
                        Thread.MemoryBarrier();
                        // The full MAC output is released only after its truncated prefix has been
                        // written into the packet.
                        if (tag is not null)
                        {
                            tag.free();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Waits for in-flight crypto calls, polling every 10 ms, then clears and nulls the four
        /// ciphers. Afterwards every crypto method returns null unless the context is disabled.
        /// </summary>
        public virtual void destroy()
        {
            if (!getDisabled())
            {
                __clearing = true;
                Thread.MemoryBarrier();
                while (__encryptingRtp || __encryptingRtcp || __decryptingRtp || __decryptingRtcp)
                {
                    ManagedThread.sleep(10);
                }

                if (this.__rtpEncryptionCounter is not null)
                {
                    this.__rtpEncryptionCounter.clear();
                    this.__rtpEncryptionCounter = null;
                }
                if (this.__rtcpEncryption is not null)
                {
                    this.__rtcpEncryption.clear();
                    this.__rtcpEncryption = null;
                }
                if (this.__rtpDecryptionCounter is not null)
                {
                    this.__rtpDecryptionCounter.clear();
                    this.__rtpDecryptionCounter = null;
                }
                if (this.__rtcpDecryption is not null)
                {
                    this.__rtcpDecryption.clear();
                    this.__rtcpDecryption = null;
                }
            }
        }

        /// <summary>
        /// Concatenates a compound packet into the first packet's buffer, which it resizes and
        /// mutates, and encrypts from byte 8 onward. It then appends the 4-byte index with the E
        /// flag and a 10-byte tag. For example, packets of 28 and 12 bytes give totalLength 40 and
        /// a 54-byte buffer: bytes 8–39 encrypted, the index at 40–43, and the tag at 44–53.
        /// </summary>
        public virtual DataBuffer encryptRtcp(RtcpPacket[] packets)
        {
            if (getDisabled())
            {
                var totalLength = 0;
                foreach (var packet in packets)
                {
                    totalLength += packet.getBuffer().getLength();
                }
                // The disabled path also reuses and resizes the first packet's buffer, appending
                // the later packets after it unprotected.
                var data = packets[0].getBuffer();
                var dataLength = data.getLength();
                data.resize(totalLength);
                for (var i = 1; i < ArrayExtensions.getLength(packets); ++i)
                {
                    data.write(packets[i].getBuffer(), dataLength);
                    dataLength += packets[i].getBuffer().getLength();
                }
                return data;
            }
            if (!__clearing)
            {
                __encryptingRtcp = true;
                Thread.MemoryBarrier();
                DataBuffer tag = null;
                try
                {
                    if (__clearing)
                    {
                        return null;
                    }

                    if (packets is null)
                    {
                        return null;
                    }

                    // An empty packet array yields an empty buffer, not null.
                    if (ArrayExtensions.getLength(packets) == 0)
                    {
                        return DataBuffer.getEmpty();
                    }

                    var tagLength = 4;
                    var integritySize = this.__rtcpIntegritySize;

                    var totalLength = 0;
                    foreach (var packet in packets)
                    {
                        totalLength += packet.getBuffer().getLength();
                    }

                    // The HMAC covers all packet bytes plus the 4-byte index word, which ends at
                    // endOfData.
                    var endOfData = totalLength + tagLength;

                    var buffer = packets[0].getBuffer();
                    var bufferIndex = buffer.getLength();
                    buffer.resize(totalLength + tagLength + integritySize);
                    for (var i = 1; i < ArrayExtensions.getLength(packets); ++i)
                    {
                        buffer.write(packets[i].getBuffer(), bufferIndex);
                        bufferIndex += packets[i].getBuffer().getLength();
                    }

                    // The index is consumed here, so a later exception still leaves a gap in the
                    // sequence.
                    var packetIndex = getRtcpEncryptionPacketIndex();
                    // The SSRC is read from bytes 4–7 of the first packet. Its first 8 bytes
                    // (header and SSRC) stay unencrypted.
                    var ssrc = buffer.read32(4);
                    var content = buffer.subset(8, totalLength - 8);

                    if (this.__rtcpEncryption is not null)
                    {
                        content = this.__rtcpEncryption.encrypt(content, ssrc, packetIndex);
                        buffer.write(content, 8);
                    }

                    buffer.write32(packetIndex, totalLength);
                    // Sets the top bit of the index word, the SRTCP E flag. The flag is set even
                    // when no cipher exists and the content is sent in the clear.
                    buffer.write1(true, totalLength, 0);

                    var preTagCheck = buffer.subset(0, endOfData);
                    tag = this.__rtcpEncryptionMacContext.compute(preTagCheck);
                    var signature = tag.subset(0, integritySize);
                    buffer.write(signature, endOfData);

                    return buffer;
                }
                catch (Exception e)
                {
                    // Errors are logged and the method returns null. The first packet's buffer may
                    // already have been resized by then.
                    __log.error("Could not encrypt RTCP packet.", ikvm.runtime.Util.mapException(e) as java.lang.Exception);
                }
                finally
                {
                    __encryptingRtcp = false;
                    Thread.MemoryBarrier();
                    if (tag is not null)
                    {
                        tag.free();
                    }
                }
            }

            return null;
        }

        public virtual DataBuffer getLocalKey()
        {
            return this.__localKey;
        }

        public virtual DataBuffer getLocalSalt()
        {
            return this.__localSalt;
        }

        /// <summary>
        /// This convenience overload discards the ROC but still advances the inbound sequence
        /// state.
        /// </summary>
        public virtual long getRtpDecryptionPacketIndex(int sequenceNumber)
        {
            long __ref_roc = 0;
            var rocHolder = new LongHolder(__ref_roc);
            var result = this.getRtpDecryptionPacketIndex(sequenceNumber, rocHolder);
            __ref_roc = rocHolder.getValue();
            return result;
        }

        /// <summary>
        /// Estimates the sender's ROC from the highest sequence number seen so far. If highest &lt;
        /// 32768 and the new sequence exceeds it by more than 32768, the packet belongs to the
        /// previous roll (ROC - 1) and state is unchanged; for example, highest 100 and sequence
        /// 65500 give a gap of 65400. If highest &gt;= 32768 and sequence &lt; highest - 32768, the
        /// counter has rolled over; for example, highest 65530 and sequence 3 give ROC + 1, with
        /// highest reset to 3 and the new ROC stored.
        /// </summary>
        public virtual long getRtpDecryptionPacketIndex(int sequenceNumber, LongHolder roc)
        {
            if (this.__rtpDecryptionHighestSequenceNumber == -1)
            {
                this.__rtpDecryptionHighestSequenceNumber = sequenceNumber;
                roc.setValue(this.__rtpDecryptionRoc);
                return sequenceNumber;
            }

            long derivedRoc;
            if (this.__rtpDecryptionHighestSequenceNumber < 32768)
            {
                if (sequenceNumber - this.__rtpDecryptionHighestSequenceNumber > 32768)
                {
                    // The ROC - 1 value is used for this packet only and is not written back to
                    // the stored ROC.
                    derivedRoc = mod(this.__rtpDecryptionRoc - 1, 4294967296L);
                }
                else
                {
                    derivedRoc = this.__rtpDecryptionRoc;
                    // A late packet in the same roll leaves highest at its larger value.
                    this.__rtpDecryptionHighestSequenceNumber = Math.Max(this.__rtpDecryptionHighestSequenceNumber, sequenceNumber);
                }
            }
            else
            {
                if (this.__rtpDecryptionHighestSequenceNumber - 32768 > sequenceNumber)
                {
                    derivedRoc = mod(this.__rtpDecryptionRoc + 1, 4294967296L);
                    this.__rtpDecryptionHighestSequenceNumber = sequenceNumber;
                    this.__rtpDecryptionRoc = derivedRoc;
                }
                else
                {
                    derivedRoc = this.__rtpDecryptionRoc;
                    this.__rtpDecryptionHighestSequenceNumber = Math.Max(this.__rtpDecryptionHighestSequenceNumber, sequenceNumber);
                }
            }

            roc.setValue(derivedRoc);
            return 65536 * derivedRoc + sequenceNumber;
        }

        /// <summary>
        /// Applies the same estimation as the inbound overload, but to the separate outbound state
        /// that encryptRtp drives.
        /// </summary>
        public virtual long getRtpEncryptionPacketIndex(int sequenceNumber, LongHolder roc)
        {
            if (this.__rtpEncryptionHighestSequenceNumber == -1)
            {
                this.__rtpEncryptionHighestSequenceNumber = sequenceNumber;
                roc.setValue(this.__rtpEncryptionRoc);
                return sequenceNumber;
            }

            long derivedRoc;
            if (this.__rtpEncryptionHighestSequenceNumber < 32768)
            {
                if (sequenceNumber - this.__rtpEncryptionHighestSequenceNumber > 32768)
                {
                    derivedRoc = mod(this.__rtpEncryptionRoc - 1, 4294967296L);
                }
                else
                {
                    derivedRoc = this.__rtpEncryptionRoc;
                    this.__rtpEncryptionHighestSequenceNumber = Math.Max(this.__rtpEncryptionHighestSequenceNumber, sequenceNumber);
                }
            }
            else
            {
                if (this.__rtpEncryptionHighestSequenceNumber - 32768 > sequenceNumber)
                {
                    derivedRoc = mod(this.__rtpEncryptionRoc + 1, 4294967296L);
                    this.__rtpEncryptionHighestSequenceNumber = sequenceNumber;
                    this.__rtpEncryptionRoc = derivedRoc;
                }
                else
                {
                    derivedRoc = this.__rtpEncryptionRoc;
                    this.__rtpEncryptionHighestSequenceNumber = Math.Max(this.__rtpEncryptionHighestSequenceNumber, sequenceNumber);
                }
            }

            roc.setValue(derivedRoc);
            return 65536 * derivedRoc + sequenceNumber;
        }

        /// <summary>
        /// Expects data, then a 4-byte E-flag/index word, then a 10-byte tag. It returns the parsed
        /// packets, or null on a short buffer, tag mismatch, exception, or after destroy. The input
        /// buffer is modified in place.
        /// </summary>
        public virtual RtcpPacket[] decryptRtcp(DataBuffer buffer)
        {
            if (getDisabled())
            {
                return RtcpPacket.parse(buffer);
            }
            // Don't start an RTCP decryption if we've closed.
            if (!__clearing)
            {
                __decryptingRtcp = true;
                Thread.MemoryBarrier();
                DataBuffer tag = null;
                try
                {
                    if (__clearing)
                    {
                        return null;
                    }

                    // The minimum is 8 header/SSRC bytes plus the 4-byte index plus the tag, 22
                    // bytes in total. Shorter buffers return null without logging.
                    if (buffer.getLength() >= 12 + __rtcpIntegritySize)
                    {
                        var tagLength = 4;
                        var integritySize = this.__rtcpIntegritySize;

                        // For a 54-byte buffer, endOfData is 40 and endOfPayload is 44, so the tag
                        // occupies bytes 44–53 and the HMAC covers bytes 0–43.
                        var endOfData = buffer.getLength() - tagLength - integritySize;
                        var endOfPayload = endOfData + tagLength;

                        var tagFromPacket = buffer.subset(endOfPayload);
                        var dataAndIndex = buffer.subset(0, endOfPayload);
                        tag = this.__rtcpDecryptionMacContext.compute(dataAndIndex);
                        var tagFromComputation = tag.subset(0, integritySize);
                        if (!BitAssistant.sequencesAreEqual(tagFromPacket.getData(), tagFromPacket.getIndex(), tagFromComputation.getData(), tagFromComputation.getIndex(), integritySize))
                        {
                            __log.error(StringExtensions.format("Could not decrypt RTCP. Auth check failed. Packet header: {0}", (object)BitAssistant.getHexString(buffer.subset(0, 8).toArray())));
                        }
                        else
                        {
                            var ssrc = buffer.read32(4);
                            // The E flag is cleared only after the HMAC has been computed over the
                            // original bytes. The index read next is therefore the 31-bit value.
                            buffer.write1(false, endOfData, 0);
                            var packetIndex = buffer.read32(endOfData);
                            var content = buffer.subset(8, endOfData - 8);

                            if (this.__rtcpDecryption is not null)
                            {
                                content = this.__rtcpDecryption.decrypt(content, ssrc, packetIndex);
                                buffer.write(content, 8);
                            }

                            // The index word and tag are excluded from parsing.
                            var packets = RtcpPacket.parse(buffer.subset(0, endOfData));

                            return packets;
                        }
                    }
                }
                catch (Exception e)
                {
                    __log.error("Could not decrypt RTCP packet.", ikvm.runtime.Util.mapException(e) as java.lang.Exception);
                }
                finally
                {
                    __decryptingRtcp = false;
                    Thread.MemoryBarrier();
                    if (tag is not null)
                    {
                        tag.free();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the header with the decrypted payload, or null on a short buffer, auth failure,
        /// exception, or after destroy. It tries the estimated ROC first, then ROC - 1 or ROC + 1
        /// to recover packets whose index was misjudged around a wrap.
        /// </summary>
        public virtual RtpPacketPair decryptRtp(DataBuffer encryptedBuffer)
        {
            var rtpHeader = RtpPacketHeader.readFrom(encryptedBuffer);
            DataBuffer rtpPayload = null;
            if (rtpHeader != null)
            {
                var rtpHeaderLength = rtpHeader.calculateHeaderLength();
                var payloadLength = encryptedBuffer.getLength() - rtpHeaderLength;
                if (getDisabled())
                {
                    // The disabled path treats every byte after the header as payload, since no
                    // tag is present.
                    return new RtpPacketPair(rtpHeader, encryptedBuffer.subset(rtpHeaderLength, payloadLength));
                }

                if (!__clearing)
                {
                    __decryptingRtp = true;
                    Thread.MemoryBarrier();
                    try
                    {
                        if (__clearing)
                        {
                            return null;
                        }

                        if (encryptedBuffer.getLength() < RtpPacketHeader.getFixedHeaderLength() + this.__rtpIntegritySize)
                        {
                            return null;
                        }

                        var portionOfRtpNotIncludedInAuthCheck = 4;
                        var integritySize = this.__rtpIntegritySize;

                        // For a 116-byte packet with a 12-byte header and 4-byte tag, endOfData is
                        // 112 and the payload is 100 bytes.
                        var endOfData = encryptedBuffer.getLength() - integritySize;

                        payloadLength -= integritySize;

                        // A packet with no payload bytes leaves rtpPayload null.
                        if (payloadLength > 0)
                        {
                            rtpPayload = encryptedBuffer.subset(rtpHeaderLength, payloadLength);
                        }

                        // The received tag is copied out before any tagCheck call writes a
                        // candidate ROC at endOfData in hmacInput.
                        var sourceTag = DataBuffer.allocate(integritySize);
                        sourceTag.write(encryptedBuffer.subset(endOfData), 0);
                        // The state is saved so it can be restored if every tag check fails. A
                        // packet that fails authentication then leaves the inbound ROC estimate
                        // where it was.
                        var savedHighestSequenceNumber = this.__rtpDecryptionHighestSequenceNumber;
                        var savedDecryptionRoc = this.__rtpDecryptionRoc;
                        long __ref_roc = 0;
                        var roc = new LongHolder(__ref_roc);
                        var packetIndex = getRtpDecryptionPacketIndex(rtpHeader.getSequenceNumber(), roc);
                        __ref_roc = roc.getValue();
                        // Despite its name, this variable holds the full packet index passed to
                        // the cipher, not the ROC.
                        var decryptionRoc = packetIndex;
                        var hmacInput = encryptedBuffer.subset(0, endOfData + portionOfRtpNotIncludedInAuthCheck);

                        if (tagCheck(sourceTag, hmacInput, __ref_roc, integritySize, endOfData))
                        {
                            var decryptedPayload = this.__rtpDecryptionCounter is null ? rtpPayload : this.__rtpDecryptionCounter.decrypt(rtpPayload, rtpHeader.getSynchronizationSource(), decryptionRoc);
                            return new RtpPacketPair(rtpHeader, DataBuffer.wrap(decryptedPayload.toArray()));
                        }

                        // The ROC - 1 retry applies only to a low sequence number with a nonzero
                        // estimate. The payload is decrypted with index 65536 * (ROC - 1) +
                        // sequence, and the stored ROC is left unchanged.
                        if (rtpHeader.getSequenceNumber() < 32768 && __ref_roc > 0)
                        {
                            if (tagCheck(sourceTag, hmacInput, __ref_roc - 1, integritySize, endOfData))
                            {
                                var decryptedPayload = this.__rtpDecryptionCounter is null ? rtpPayload : this.__rtpDecryptionCounter.decrypt(rtpPayload, rtpHeader.getSynchronizationSource(), 65536 * (__ref_roc - 1) + rtpHeader.getSequenceNumber());
                                if (__log.getIsDebugEnabled())
                                {
                                    __log.debug(StringExtensions.format("Recovered RTP packet after failed decryption. Original auth check failed for sequence number {0}. Packet Header: {1}; Payload Type: {2}; Tag: {3}", new object[] { rtpHeader.getSequenceNumber().ToString(), BitAssistant.getHexString(encryptedBuffer.subset(0, 12).toArray()), rtpHeader.getPayloadType().ToString(), sourceTag.read32(0).ToString() }));
                                }
                                return new RtpPacketPair(rtpHeader, DataBuffer.wrap(decryptedPayload.toArray()));
                            }
                        }
                        else if (tagCheck(sourceTag, hmacInput, __ref_roc + 1, integritySize, endOfData))
                        {
                            // A high sequence number is decrypted at ROC + 1 for this packet
                            // alone, with no change to the stored ROC.
                            if (rtpHeader.getSequenceNumber() >= 32768)
                            {
                                var decryptedPayload = this.__rtpDecryptionCounter is null ? rtpPayload : this.__rtpDecryptionCounter.decrypt(rtpPayload, rtpHeader.getSynchronizationSource(), 65536 * (__ref_roc + 1) + rtpHeader.getSequenceNumber());
                                if (__log.getIsDebugEnabled())
                                {
                                    __log.debug(StringExtensions.format("Recovered RTP packet after failed decryption due to chrome bug. Original auth check failed for sequence number {0}. Packet Header: {1}; Payload Type: {2}; Tag: {3}", new object[] { rtpHeader.getSequenceNumber().ToString(), BitAssistant.getHexString(encryptedBuffer.subset(0, 12).toArray()), rtpHeader.getPayloadType().ToString(), sourceTag.read32(0).ToString() }));
                                }
                                return new RtpPacketPair(rtpHeader, DataBuffer.wrap(decryptedPayload.toArray()));
                            }

                            // For a low sequence number the stored ROC is bumped and the index is
                            // recomputed. The recomputed index is used here and also drives later
                            // packets.
                            this.__rtpDecryptionRoc++;

                            roc = new LongHolder(__ref_roc);
                            packetIndex = getRtpDecryptionPacketIndex(rtpHeader.getSequenceNumber(), roc);
                            __ref_roc = roc.getValue();
                            decryptionRoc = packetIndex;

                            var rolledOverPayload = this.__rtpDecryptionCounter is null ? rtpPayload : this.__rtpDecryptionCounter.decrypt(rtpPayload, rtpHeader.getSynchronizationSource(), decryptionRoc);
                            return new RtpPacketPair(rtpHeader, DataBuffer.wrap(rolledOverPayload.toArray()));
                        }

                        // Reached only when every candidate ROC fails. The saved state is
                        // restored, the failure is logged, and the method returns null.
                        this.__rtpDecryptionHighestSequenceNumber = savedHighestSequenceNumber;
                        this.__rtpDecryptionRoc = savedDecryptionRoc;
                        __log.error(StringExtensions.format("Could not decrypt RTP. Auth check failed for sequence number {0}. Packet Header: {1}; Payload Type: {2}; Tag: {3}", new object[] { rtpHeader.getSequenceNumber().ToString(), BitAssistant.getHexString(encryptedBuffer.subset(0, 12).toArray()), rtpHeader.getPayloadType().ToString(), sourceTag.read32(0).ToString() }));
                        return null;
                    }
                    catch (Exception e)
                    {
                        // Exceptions leave any state advanced by the index estimation in place,
                        // and the method returns null.
                        __log.error("Could not decrypt RTP packet.", ikvm.runtime.Util.mapException(e) as java.lang.Exception);
                    }
                    finally
                    {
                        __decryptingRtp = false;
                        Thread.MemoryBarrier();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the candidate ROC as a 32-bit word at rtpLength in hmacInput and computes
        /// HMAC-SHA1 over the whole input. It compares the first tagLength bytes with the received
        /// tag. A null MAC result counts as a mismatch.
        /// </summary>
        private bool tagCheck(DataBuffer sourceTag, DataBuffer hmacInput, long decryptionRoc, int tagLength, int rtpLength)
        {
            hmacInput.write32(decryptionRoc, rtpLength);
            var tag = this.__rtpDecryptionMacContext.compute(hmacInput);
            if (tag is null)
            {
                return false;
            }
            var tagFromComputation = tag.subset(0, tagLength);
            return BitAssistant.sequencesAreEqual(sourceTag.getData(), sourceTag.getIndex(), tagFromComputation.getData(), tagFromComputation.getIndex(), tagLength);
        }

        /// <summary>
        /// Returns the current index, then increments it, so the first packet uses 0. Because of
        /// unchecked, it wraps from int.MaxValue to int.MinValue without throwing.
        /// </summary>
        private int getRtcpEncryptionPacketIndex()
        {
            unchecked
            {
                return this.__srtcpIndex++;
            }
        }

        /// <summary>
        /// Uses C#'s %, which keeps the dividend's sign. For example, 4294967296 % 4294967296 gives
        /// 0, so a ROC of 4294967295 plus 1 wraps to 0, while -1 stays -1. Callers always pass
        /// 4294967296.
        /// </summary>
        private static long mod(long value, long mod)
        {
            return mod == -1 ? 0 : value % mod;
        }

        private void setDisabled(bool value)
        {
            _disabled = value;
        }

        public virtual string getProtectionProfile()
        {
            return this.__protectionProfile;
        }

        public virtual DataBuffer getRemoteKey()
        {
            return this.__remoteKey;
        }

        public virtual DataBuffer getRemoteSalt()
        {
            return this.__remoteSalt;
        }

        /// <summary>
        /// True only for a context constructed with a null protection profile.
        /// </summary>
        public virtual bool getDisabled()
        {
            return _disabled;
        }
    }

}
