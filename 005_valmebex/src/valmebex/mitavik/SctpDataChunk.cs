/*
 * Represents one SCTP DATA chunk and converts it to and from wire bytes. parseBytes reads the
 * 16-byte header and the payload into a new chunk, and getBytes writes the same layout back,
 * filling in the length field and adding padding. Besides the header fields, each chunk carries
 * state the wire format does not include: acked, abandoned, raised, transmission time and owning
 * message. The static helpers treat TSNs as 32-bit and SSNs as 16-bit serial numbers held in long
 * and int, so comparing, incrementing, adding and subtracting wrap around at 2^32 and 2^16.
 */
using System;
namespace valmebex.mitavik
{
    internal class SctpDataChunk : SctpChunk {
        
        private bool _abandoned;
        private bool _acked;
        private bool _beginning;
        private bool _ending;
        private SctpMessage _message;
        private long _payloadProtocolIdentifier;
        /// <summary>
        /// The constructor starts _raised as false and _transmissionTime as -1, so -1 is the value
        /// before any setTransmissionTime call.
        /// </summary>
        private bool _raised;
        private bool _sackImmediately;
        private int _streamIdentifier;
        private int _streamSequenceNumber;
        private long _transmissionTime;
        private long _tsn;
        private bool _unordered;
        private byte[] _userData;
        
        
        /// <summary>
        /// Expects bytes to start at the chunk's type byte. The flags are in byte 1 and the length
        /// in bytes 2–3, and the TSN, stream id, SSN and PPI sit at offsets 4, 8, 10 and 12, with
        /// the payload after the 16-byte header. The length counts the header but not padding, so a
        /// length of 26 gives a 10-byte payload. offsetPlus receives how far to advance to the next
        /// chunk, or 0 when parsing fails and null is returned.
        /// </summary>
        public static valmebex.mitavik.SctpDataChunk parseBytes(byte[] bytes, valmebex.mitavik.IntegerHolder offsetPlus) {
            try {
                // The constructor takes (unordered, beginning, ending, ...) and the call below
                // passes ending first. So the value tested against bit 1 ends up in _ending and
                // the one against bit 4 in _unordered, which are the same bits getBytes writes for
                // those fields.
                int unordered = (((sbyte)bytes[1] & 1) != 1 ? 0 : 1);
                int beginning = (((sbyte)bytes[1] & 2) != 2 ? 0 : 1);
                int ending = (((sbyte)bytes[1] & 4) != 4 ? 0 : 1);
                int sackImmediately = (((sbyte)bytes[1] & 8) != 8 ? 0 : 1);
                int length = valmebex.mitavik.Binary.fromBytes16(bytes, 2, false);
                long tsn = valmebex.mitavik.Binary.fromBytes32(bytes, 4, false);
                int streamIdentifier = valmebex.mitavik.Binary.fromBytes16(bytes, 8, false);
                int streamSequenceNumber = valmebex.mitavik.Binary.fromBytes16(bytes, 10, false);
                long payloadProtocolIdentifier = valmebex.mitavik.Binary.fromBytes32(bytes, 12, false);
                // A length below 16 makes this array size negative, which throws and lands in the
                // catch, so a malformed header yields null instead of an exception.
                byte[] userData = new byte[(length - 16)];
                valmebex.mitavik.BitAssistant.copy(bytes, 16, userData, 0, (length - 16));
                // Advances past the padding as well, so the caller's next read starts at the
                // following chunk rather than inside the padding bytes.
                offsetPlus.setValue((length + valmebex.mitavik.SctpChunk.calculatePaddingBytes(length)));
                return new valmebex.mitavik.SctpDataChunk((ending != 0), (beginning != 0), (unordered != 0), tsn, streamIdentifier, streamSequenceNumber, payloadProtocolIdentifier, userData, (sackImmediately != 0));
            }
            catch(Exception) {
                valmebex.mitavik.Log.warn("Could not parse SCTP Data chunk");
                offsetPlus.setValue(0);
                return null;
            }
        }
        
        
        public virtual long getTsn() {
            return _tsn;
        }
        
        
        public virtual bool getSackImmediately() {
            return _sackImmediately;
        }
        
        
        public virtual bool getEnding() {
            return _ending;
        }
        
        
        public virtual bool getBeginning() {
            return _beginning;
        }
        
        
        public virtual bool getUnordered() {
            return _unordered;
        }
        
        
        public virtual int getStreamIdentifier() {
            return _streamIdentifier;
        }
        
        
        public virtual int getStreamSequenceNumber() {
            return _streamSequenceNumber;
        }
        
        
        public virtual long getPayloadProtocolIdentifier() {
            return _payloadProtocolIdentifier;
        }
        
        
        public virtual byte[] getUserData() {
            return _userData;
        }
        
        
        /// <summary>
        /// Builds the chunk without its length first, then inserts the length at index 2 once the
        /// size is known.
        /// </summary>
        public static byte[] getBytes(valmebex.mitavik.SctpDataChunk chunk) {
            valmebex.mitavik.ByteCollection bytes = new valmebex.mitavik.ByteCollection();
            bytes.add(((byte)(((int)((byte)chunk.getType())))));
            // Flag bits are 1 ending, 2 beginning, 4 unordered and 8 SACK-immediately. The
            // combined value is at most 15, so the sbyte cast keeps it unchanged.
            int tempChunkInfo = ((int)(((sbyte)((((chunk.getSackImmediately() ? 8 : 0)) | (((chunk.getEnding() ? 1 : 0)) | (((chunk.getBeginning() ? 2 : 0)) | ((chunk.getUnordered() ? 4 : 0)))))))));
            bytes.add(((byte)(tempChunkInfo)));
            bytes.addRange(valmebex.mitavik.Binary.toBytes32(chunk.getTsn(), false));
            bytes.addRange(valmebex.mitavik.Binary.toBytes16(chunk.getStreamIdentifier(), false));
            bytes.addRange(valmebex.mitavik.Binary.toBytes16(chunk.getStreamSequenceNumber(), false));
            bytes.addRange(valmebex.mitavik.Binary.toBytes32(chunk.getPayloadProtocolIdentifier(), false));
            bytes.addRange(chunk.getUserData());
            // At this point the collection holds 14 header bytes plus the payload, so adding the 2
            // length bytes gives the full unpadded length; a 10-byte payload gives 26. Padding is
            // appended afterwards, so the length field excludes it, matching how parseBytes skips
            // padding separately.
            bytes.insertRange(2, valmebex.mitavik.Binary.toBytes16((bytes.getCount() + 2), false));
            valmebex.mitavik.SctpChunk.addPadding(bytes);
            return bytes.toArray();
        }
        
        
        /// <summary>
        /// Wrap-aware ordering of 32-bit TSNs: it returns 0 when they are equal, 1 when tsnA comes
        /// after tsnB and 2 when tsnA comes before. A negative tsnA gives 2 unless equal, and a
        /// valid tsnA against a negative tsnB gives 1. Example: tsnA 4294967290 and tsnB 5 gives 2,
        /// because B is taken to have wrapped past A; swapping them gives 1.
        /// </summary>
        public static int compareTsns(long tsnA, long tsnB) {
            //if tsnA equals tsnB return 0
            if((tsnA == tsnB)){
                return 0;
            }
            
            if((tsnA >= 0)){
                //if tsnB is negative return 1, because A is valid
                if((tsnB < 0)){
                    return 1;
                }
                
                //check for an A in the top fifth of the uint range and a B in the bottom fifth
                //return 2
                if(((tsnA > 3.435973836E+09) && (tsnB < 8.58993459E+08))){
                    return 2;
                }
                
                //check for a B in the top fifth of the uint range and an A in the bottom fifth
                //return 1
                if(((tsnB > 3.435973836E+09) && (tsnA < 8.58993459E+08))){
                    return 1;
                }
                
                //return 1 if tsnA greater than tsnB
                if((tsnA > tsnB)){
                    return 1;
                }
            }
            
            return 2;
        }
        
        
        /// <summary>
        /// Sets the chunk type to DATA, the transmission time to -1, and raised and unrecognized to
        /// false. Acked, abandoned and the message keep their defaults of false and null.
        /// </summary>
        public SctpDataChunk(bool unordered, bool beginning, bool ending, long tsn, int streamId, int ssn, long ppi, byte[] userData, bool sackImmediately) {
            int tempEnding = (ending ? 1 : 0);
            int tempUnordered = (unordered ? 1 : 0);
            int tempBeginning = (beginning ? 1 : 0);
            int tempSackImmediately = (sackImmediately ? 1 : 0);
            this.setType(((sbyte)(valmebex.mitavik.SctpChunkType.getData())));
            this.setEnding((tempEnding != 0));
            this.setUnordered((tempUnordered != 0));
            this.setBeginning((tempBeginning != 0));
            this.setTsn(tsn);
            this.setStreamIdentifier(streamId);
            this.setStreamSequenceNumber(ssn);
            this.setPayloadProtocolIdentifier(ppi);
            this.setUserData(userData);
            this.setSackImmediately((tempSackImmediately != 0));
            this.setRaised(false);
            this.setTransmissionTime(((long)(-1)));
            base.setUnrecognized(false);
        }
        
        
        public virtual void setEnding(bool value) {
            int tempEnding = (value ? 1 : 0);
            this._ending = (tempEnding != 0);
        }
        
        
        public virtual void setUnordered(bool value) {
            int tempUnordered = (value ? 1 : 0);
            this._unordered = (tempUnordered != 0);
        }
        
        
        public virtual void setBeginning(bool value) {
            int tempBeginning = (value ? 1 : 0);
            this._beginning = (tempBeginning != 0);
        }
        
        
        public virtual void setTsn(long value) {
            this._tsn = value;
        }
        
        
        public virtual void setStreamIdentifier(int value) {
            this._streamIdentifier = value;
        }
        
        
        public virtual void setStreamSequenceNumber(int value) {
            this._streamSequenceNumber = value;
        }
        
        
        public virtual void setPayloadProtocolIdentifier(long value) {
            this._payloadProtocolIdentifier = value;
        }
        
        
        public virtual void setUserData(byte[] value) {
            this._userData = value;
        }
        
        
        public virtual void setSackImmediately(bool value) {
            int tempSackImmediately = (value ? 1 : 0);
            this._sackImmediately = (tempSackImmediately != 0);
        }
        
        
        public virtual void setRaised(bool value) {
            int tempRaised = (value ? 1 : 0);
            this._raised = (tempRaised != 0);
        }
        
        
        public virtual void setTransmissionTime(long value) {
            this._transmissionTime = value;
        }
        
        
        /// <summary>
        /// Adds modulo 2^32: 4294967295 + 2 is 4294967297, and subtracting 4294967295 and then 1
        /// gives 1. For inputs in 0–4294967295, one subtraction of 2^32 is enough to bring the sum
        /// back into range.
        /// </summary>
        public static long addTSN(long tsnA, long tsnB) {
            long tsn = (tsnA + tsnB);
            if (((tsnA + tsnB) > 4294967295L)) {
                tsn = ((tsn - 4294967295L) - 1);
            }
            
            return tsn;
        }
        
        
        /// <summary>
        /// Gives the same result codes as compareTsns, but for 16-bit SSNs, with wrap zones above
        /// 52428 and below 13107. Example: ssnA 65530 and ssnB 3 gives 2, and ssnA 3 and ssnB 65530
        /// gives 1.
        /// </summary>
        public static int compareSsns(long ssnA, long ssnB) {
            //if ssnA equals ssnB return 0
            if((ssnA == ssnB)){
                return 0;
            }
            
            if((ssnA >= 0)){
                //if ssnB is negative return 1, because A is valid
                if((ssnB < 0)){
                    return 1;
                }
                
                //check for an A in the top fifth of the ushort range and a B in the bottom fifth
                //return 2
                if(((ssnA > 52428) && (ssnB < 13107))){
                    return 2;
                }
                
                //check for a B in the top fifth of the ushort range and an A in the bottom fifth
                //return 1
                if(((ssnB > 52428) && (ssnA < 13107))){
                    return 1;
                }
                
                //return 1 if ssnA greater than ssnB
                if((ssnA > ssnB)){
                    return 1;
                }
            }
            
            return 2;
        }
        
        
        /// <summary>
        /// Wraps downward: 0 becomes 4294967295, and so does any negative input.
        /// </summary>
        public static long decrementTSN(long tsn) {
            if((tsn <= 0)){
                return 4294967295;
            }
            
            return (tsn = (tsn - 1));
        }
        
        
        /// <summary>
        /// Equality depends on the TSN alone. A null argument throws on the getTsn call and a
        /// non-chunk argument throws on the cast; both exceptions are swallowed and the result is
        /// false.
        /// </summary>
        public override bool equals(object other) {
            try {
                return (this.getTsn() == ((SctpDataChunk)(object)other).getTsn());
            }
            catch(Exception) {
            }
            
            return false;
        }
        
        
        public virtual bool getAbandoned() {
            return _abandoned;
        }
        
        
        public virtual bool getAcked() {
            return _acked;
        }
        
        
        public override byte[] getBytes() {
            return getBytes(this);
        }
        
        
        internal virtual valmebex.mitavik.SctpMessage getMessage() {
            return _message;
        }
        
        
        public virtual bool getRaised() {
            return _raised;
        }
        
        
        public virtual long getTransmissionTime() {
            return _transmissionTime;
        }
        
        
        public override int hashCode() {
            return base.hashCode();
        }
        
        
        /// <summary>
        /// Wraps at 16 bits: 65535, or anything above 65534, becomes 0; any other value gets 1
        /// added.
        /// </summary>
        public static int incrementSSN(int ssn) {
            if((ssn > 65534)){
                return 0;
            }
            
            ssn = (ssn + 1);
            return ssn;
        }
        
        
        /// <summary>
        /// Wraps at 32 bits: 4294967295, or anything above 4294967294, becomes 0.
        /// </summary>
        public static long incrementTSN(long tsn) {
            if((tsn > 4.294967294E+09)){
                return 0;
            }
            
            return (tsn = (tsn + 1));
        }
        
        
        /// <summary>
        /// Picks the later TSN by compareTsns. On a tie, or when tsnA is earlier, it returns tsnB,
        /// so for 4294967290 and 5 it returns 5.
        /// </summary>
        public static long maxTsns(long tsnA, long tsnB) {
            if((valmebex.mitavik.SctpDataChunk.compareTsns(tsnA, tsnB) == 1)){
                return tsnA;
            }
            
            return tsnB;
        }
        
        
        /// <summary>
        /// Mirror of maxTsns: for 4294967290 and 5 it returns 4294967290, the TSN from before the
        /// wrap.
        /// </summary>
        public static long minTsns(long tsnA, long tsnB) {
            if((valmebex.mitavik.SctpDataChunk.compareTsns(tsnA, tsnB) == 1)){
                return tsnB;
            }
            
            return tsnA;
        }
        
        
        public virtual void setAbandoned(bool value) {
            int tempAbandoned = (value ? 1 : 0);
            this._abandoned = (tempAbandoned != 0);
        }
        
        
        public virtual void setAcked(bool value) {
            int tempAcked = (value ? 1 : 0);
            this._acked = (tempAcked != 0);
        }
        
        
        internal virtual void setMessage(valmebex.mitavik.SctpMessage value) {
            _message = value;
        }
        
        
        /// <summary>
        /// Distance from tsnB forward to tsnA. When tsnB is near the top and tsnA has wrapped, such
        /// as tsnA 5 and tsnB 4294967290, the result is (4294967295 - 4294967290) + (1 + 5) = 11.
        /// Otherwise it is a plain difference, which is negative when tsnA is below tsnB outside
        /// the wrap zones.
        /// </summary>
        public static long subtractTSN(long tsnA, long tsnB) {
            //if either is negative return 0
            if(((tsnA < 0) 
                        || (tsnB < 0))){
                return 0;
            }
            
            //check for a B in the top fifth of the uint range and an A in the bottom fifth
            //return the calculated wrapped difference
            if(((tsnB > 3.435973836E+09) && (tsnA < 8.58993459E+08))){
                return ((4294967295L - tsnB) + (1 + tsnA));
            }
            
            return (tsnA - tsnB);
        }
        
        
        /// <summary>
        /// The text form is the TSN alone.
        /// </summary>
        public override string toString() {
            return LongExtensions.toString(java.lang.Long.valueOf(this.getTsn()));
        }
    }
}
