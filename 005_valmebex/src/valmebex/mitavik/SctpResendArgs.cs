/*
 * Models SCTP pieces used when building and reading packets: an argument holder for resending a
 * packet with its association state, an error cause that carries a list of TLV parameters, the
 * SACK chunk, and a first-in first-out queue of control chunks waiting to be sent. The two
 * parseBytes methods read from the start of the given array. They report how many bytes they
 * consumed through the shared IntegerHolder, and set it to 0 and return null when any exception
 * occurs. Their getBytes counterparts assemble output in a ByteCollection and compute the length
 * field from what was actually written. The queue keeps chunks in insertion order and hands them
 * out one at a time from the front.
 */
namespace valmebex.mitavik
{
    /// <summary>
    /// Plain holder for a packet being resent: the packet bytes, the association state and a type
    /// byte. Neither constructor sets the type, so it reads 0 until setType is called.
    /// </summary>
    internal class SctpResendArgs : java.lang.Object
    {

        private byte _type;

        private DataBuffer _packetBytes;

        private SctpTcbState _state;

        /// <summary>
        /// Stores both values through the virtual setters, so a subclass that overrides them sees
        /// these calls during construction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SctpResendArgs(DataBuffer packetBytes, SctpTcbState state)
        {
            this.setPacketBytes(packetBytes);
            this.setState(state);
            
        }

        /// <summary>
        /// Chains to the main constructor with null packet bytes, so getPacketBytes returns null
        /// until setPacketBytes supplies them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SctpResendArgs(SctpTcbState state) : this((DataBuffer)null, state)
        {

            
        }

        public virtual DataBuffer getPacketBytes()
        {
            return this._packetBytes;
        }

        public virtual void setPacketBytes(DataBuffer value)
        {
            this._packetBytes = value;
        }

        public virtual SctpTcbState getState()
        {
            return this._state;
        }

        /// <summary>
        /// Narrower than the other setters: the state can be replaced only from within the assembly
        /// or from a subclass, while the packet bytes and type are publicly settable.
        /// </summary>
        protected internal virtual void setState(SctpTcbState value)
        {
            this._state = value;
        }

        public virtual byte getType()
        {
            return this._type;
        }

        public virtual void setType(byte value)
        {
            this._type = value;
        }
    }

    /// <summary>
    /// Error cause whose body is a run of TLV parameters. The constructor fixes the cause code at
    /// 11, and parseBytes and getBytes convert between this object and its byte form.
    /// </summary>
    internal class SctpRestartOfAnAssociationWithNewAddresses : SctpErrorCause
    {

        private SctpTlvParameter[] _addresses;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SctpRestartOfAnAssociationWithNewAddresses parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            // The array must begin at the cause header, because the length is read from bytes 2
            // and 3 and the body from index 4, and there is no start offset parameter.
            try
            {
                // This is the length of the whole error cause.
                var length = Binary.fromBytes16(bytes, 2, false);

                var offset = 4;
                var addresses = new java.util.ArrayList();
                // offsetPlus doubles as the per-parameter output of SctpTlvParameter.parseBytes,
                // so it is overwritten on each pass and only holds this method's result after the
                // loop. Example: length 20 with two 8-byte parameters moves offset from 4 to 12 to
                // 20, the loop ends, and offsetPlus is set to 20.
                while (offset < length)
                {
                    var tlvParam = SctpTlvParameter.parseBytes(bytes, offset, offsetPlus);
                    offset += offsetPlus.getValue();
                    addresses.add(tlvParam);
                }

                // Reports the end offset reached, which is the number of bytes this cause used,
                // counting its 4-byte header.
                offsetPlus.setValue(offset);

                Log.debug("SCTP Error: association restart with a new address.");
                return new SctpRestartOfAnAssociationWithNewAddresses((SctpTlvParameter[])addresses.toArray(new SctpTlvParameter[0]));
            }
            catch (System.Exception)
            {
                // Any exception, such as reading past the end of a short array, ends parsing: a
                // warning is logged, offsetPlus is reset to 0 so callers see nothing consumed, and
                // null is returned.
                Log.warn("Could not parse RestartOfAnAssociationWithNewAddresses");
                offsetPlus.setValue(0);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SctpRestartOfAnAssociationWithNewAddresses(SctpTlvParameter[] addresses)
        {
            this.setCauseCode(11);
            this.setAddresses(addresses);
            
        }

        public virtual SctpTlvParameter[] getAddresses()
        {
            return this._addresses;
        }

        public virtual void setAddresses(SctpTlvParameter[] value)
        {
            this._addresses = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override byte[] getBytes()
        {
            return SctpRestartOfAnAssociationWithNewAddresses.getBytes(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] getBytes(SctpRestartOfAnAssociationWithNewAddresses cause)
        {
            // Writes the cause code and the parameters first, then slots the length in after the
            // code so it can be taken from the finished byte count. The addresses array must be
            // non-null, or the loop throws.
            var chunkBytes = new ByteCollection();

            chunkBytes.addRange(Binary.toBytes16(cause.getCauseCode(), false));

            for (var i = 0; i < cause.getAddresses().Length; i++)
            {
                chunkBytes.addRange(cause.getAddresses()[i].getBytes());
            }

            // TLV needs full length including headers.
            chunkBytes.insertRange(2, Binary.toBytes16(chunkBytes.getCount() + 2, false));

            // The +2 above counts the two length bytes, which were not yet in the collection when
            // it was measured. A 2-byte code plus one 8-byte parameter gives 10, so 12 is written
            // and the returned array is 12 bytes long.
            return chunkBytes.toArray();
        }
    }

    /// <summary>
    /// SACK chunk holding the cumulative TSN ack, the advertised receiver window credit, gap ack
    /// blocks stored with absolute TSNs, and duplicate TSNs.
    /// </summary>
    internal class SctpSackChunk : SctpControlChunk
    {
        /// <summary>
        /// Sentinel -1 meaning no size limit. getBytes() passes it and the static getBytes compares
        /// against it. It is public and writable, so changing it changes what counts as unlimited
        /// everywhere.
        /// </summary>
        public static int _unset;

        private long _cumulativeTsnAck;

        private long _advertisedReceiverWindowCredit;

        private SctpGapAckBlock[] _gapAckBlocks;

        private long[] _duplicateTsns;

        static SctpSackChunk()
        {
            _unset = -1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SctpSackChunk parseBytes(byte[] bytes, IntegerHolder offsetPlus)
        {
            // As with the error cause, the array must begin at the chunk header. The fixed part is
            // 16 bytes, and the chunk's own length field at bytes 2 and 3 is not read, since the
            // two counts decide how far parsing goes.
            try
            {
                var cumulativeTsnAck = Binary.fromBytes32(bytes, 4, false);
                var advertisedReceiverWindowCredit = Binary.fromBytes32(bytes, 8, false);

                // Next two bytes indicates the number of gap ack blocks following.
                var numberGapAckBlocks = Binary.fromBytes16(bytes, 12, false);

                // Next two bytes indicates the number of duplicate tsns.
                var numberDuplicateTsns = Binary.fromBytes16(bytes, 14, false);

                // Passing null gap blocks makes the constructor store an empty array. Duplicate
                // TSNs stay null unless some are parsed, and getNumberOfDuplicateTsns treats null
                // as zero.
                var chunk = new SctpSackChunk(cumulativeTsnAck, advertisedReceiverWindowCredit, null, null);

                var offset = 16;

                if (numberGapAckBlocks > 0)
                {
                    var gapAckBlocks = new SctpGapAckBlock[numberGapAckBlocks];
                    for (var i = 0; i < numberGapAckBlocks; i++)
                    {
                        // Each block is decoded relative to cumulativeTsnAck, so the stored blocks
                        // hold absolute TSNs.
                        var gapAckBlock = SctpGapAckBlock.parseBytes(bytes, offset, cumulativeTsnAck, offsetPlus);
                        gapAckBlocks[i] = gapAckBlock;
                        offset += offsetPlus.getValue();
                    }

                    chunk.setGapAckBlocks(gapAckBlocks);
                }

                if (numberDuplicateTsns > 0)
                {
                    var duplicateTsns = new long[numberDuplicateTsns];
                    for (var i = 0; i < numberDuplicateTsns; i++)
                    {
                        duplicateTsns[i] = Binary.fromBytes32(bytes, offset, false);
                        offset += 4;
                    }

                    chunk.setDuplicateTsns(duplicateTsns);
                }

                // Consumed length is 16, plus whatever the gap blocks reported, plus 4 per
                // duplicate. For example, two blocks reporting 4 bytes each and one duplicate give
                // 16 + 8 + 4 = 28.
                offsetPlus.setValue(offset);
                return chunk;
            }
            catch (System.Exception)
            {
                // Parse was unsuccessful.
                offsetPlus.setValue(0);
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SctpSackChunk(long cumulativeTsnAck, long advertisedReceiverWindowCredit, SctpGapAckBlock[] gapAckBlocks, long[] duplicateTsns)
        {
            // Besides the values, the constructor marks the chunk as bundleable with DATA and SACK
            // chunks and as a recognized chunk type.
            this.setType((byte)SctpChunkType.getSack());
            this.setCumulativeTsnAck(cumulativeTsnAck);
            this.setAdvertisedReceiverWindowCredit(advertisedReceiverWindowCredit);
            this.setGapAckBlocks((gapAckBlocks != null ? gapAckBlocks : new SctpGapAckBlock[0]));
            this.setDuplicateTsns(duplicateTsns);

            this.setCanBundleWithDataAndSackChunks(true);
            this.setUnrecognized(false);
            
        }

        public virtual long getCumulativeTsnAck()
        {
            return this._cumulativeTsnAck;
        }

        public virtual void setCumulativeTsnAck(long value)
        {
            this._cumulativeTsnAck = value;
        }

        public virtual long getAdvertisedReceiverWindowCredit()
        {
            return this._advertisedReceiverWindowCredit;
        }

        public virtual void setAdvertisedReceiverWindowCredit(long value)
        {
            this._advertisedReceiverWindowCredit = value;
        }

        public virtual SctpGapAckBlock[] getGapAckBlocks()
        {
            return this._gapAckBlocks;
        }

        public virtual void setGapAckBlocks(SctpGapAckBlock[] value)
        {
            this._gapAckBlocks = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int getNumberOfGapAckBlocks()
        {
            if (this.getGapAckBlocks() == null)
            {
                return 0;
            }

            return this.getGapAckBlocks().Length;
        }

        public virtual long[] getDuplicateTsns()
        {
            return this._duplicateTsns;
        }

        public virtual void setDuplicateTsns(long[] value)
        {
            this._duplicateTsns = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int getNumberOfDuplicateTsns()
        {
            if (this.getDuplicateTsns() == null)
            {
                return 0;
            }

            return this.getDuplicateTsns().Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equals(SctpSackChunk chunk)
        {
            if (this.getCumulativeTsnAck() != chunk.getCumulativeTsnAck())
            {
                return false;
            }

            if (this.getGapAckBlocks().Length != chunk.getGapAckBlocks().Length)
            {
                return false;
            }

            for (var i = 0; i < this.getGapAckBlocks().Length; i++)
            {
                var gapAckBlockStart = this.getGapAckBlocks()[i].getAbsoluteGapAckBlockStart();
                var otherGapAckBlockStart = chunk.getGapAckBlocks()[i].getAbsoluteGapAckBlockStart();
                if (gapAckBlockStart != otherGapAckBlockStart)
                {
                    return false;
                }

                var gapAckBlockEnd = this.getGapAckBlocks()[i].getAbsoluteGapAckBlockEnd();
                var otherGapAckBlockEnd = chunk.getGapAckBlocks()[i].getAbsoluteGapAckBlockEnd();
                if (gapAckBlockEnd != otherGapAckBlockEnd)
                {
                    return false;
                }
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual byte[] getBytes(int sizeLimit)
        {
            return SctpSackChunk.getBytes(this, sizeLimit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override byte[] getBytes()
        {
            return SctpSackChunk.getBytes(this, _unset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static byte[] getBytes(SctpSackChunk chunk, int sizeLimit)
        {
            // 16 bytes is the fixed header up to and including the two counts. A limit below that
            // throws, because not even an empty SACK would fit.
            var sizeRequired = 16;
            if (sizeLimit != _unset && sizeRequired > sizeLimit)
            {
                java.lang.Exception ex = new java.lang.Exception("SCTP chunk limit is set too low and prevents SCTP SACK chunk dispatching.");
                throw new java.lang.RuntimeException(ex);
            }

            var chunkBytes = new ByteCollection();

            chunkBytes.add((byte)chunk.getType());
            // Flags byte, written as 0 here.
            chunkBytes.add((byte)0);
            // Under a limit, gap blocks get the space first at 4 bytes each, duplicates get
            // whatever remains, and later entries are dropped. Example: limit 30 with 5 blocks and
            // 3 duplicates gives min(5, 14/4 = 3) = 3 blocks and size 28, then min(3, 2/4 = 0) = 0
            // duplicates, so the length field is 28.
            var gapAckBlocks = (sizeLimit == _unset ? chunk.getNumberOfGapAckBlocks() : MathAssistant.min(chunk.getNumberOfGapAckBlocks(), (int)(MathAssistant.floor((sizeLimit - sizeRequired) / 4))));
            sizeRequired += gapAckBlocks * 4;

            var duplicateTsns = (sizeLimit == _unset ? chunk.getNumberOfDuplicateTsns() : MathAssistant.min(chunk.getNumberOfDuplicateTsns(), (int)(MathAssistant.floor((sizeLimit - sizeRequired) / 4))));
            sizeRequired += duplicateTsns * 4;

            // The length field is the computed size, which assumes every gap block serializes to 4
            // bytes. The counts written next are the truncated ones, so they match what follows.
            chunkBytes.addRange(Binary.toBytes16(sizeRequired, false));
            chunkBytes.addRange(Binary.toBytes32(chunk.getCumulativeTsnAck(), false));
            chunkBytes.addRange(Binary.toBytes32(chunk.getAdvertisedReceiverWindowCredit(), false));
            chunkBytes.addRange(Binary.toBytes16(gapAckBlocks, false));
            chunkBytes.addRange(Binary.toBytes16(duplicateTsns, false));

            for (var i = 0; i < gapAckBlocks; i++)
            {
                // Blocks are encoded as offsets from the cumulative TSN again, the inverse of what
                // parseBytes does.
                var gapAckBlockBytes = chunk.getGapAckBlocks()[i].getBytes(chunk.getCumulativeTsnAck());
                chunkBytes.addRange(gapAckBlockBytes);
            }

            for (var i = 0; i < duplicateTsns; i++)
            {
                chunkBytes.addRange(Binary.toBytes32(chunk.getDuplicateTsns()[i], false));
            }

            return chunkBytes.toArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // Lists each gap block by zero-based index with absolute TSNs, then the window credit
            // and any duplicate TSNs.
            var str = StringExtensions.format("SCTP SACK. Cumulative: {0}. Number of blocks: {1}.", LongExtensions.toString(java.lang.Long.valueOf(this.getCumulativeTsnAck())), IntegerExtensions.toString(java.lang.Integer.valueOf(this.getNumberOfGapAckBlocks())));
            if (this.getNumberOfGapAckBlocks() > 0)
            {
                SctpGapAckBlock gapAckBlock = null;
                for (var i = 0; i < this.getGapAckBlocks().Length; i++)
                {
                    str = StringExtensions.concat(str, " ");
                    gapAckBlock = this.getGapAckBlocks()[i];
                    str = StringExtensions.concat(str, StringExtensions.format("Block {0}: start {1}, end {2}.", IntegerExtensions.toString(java.lang.Integer.valueOf(i)), LongExtensions.toString(java.lang.Long.valueOf(gapAckBlock.getAbsoluteGapAckBlockStart())), LongExtensions.toString(java.lang.Long.valueOf(gapAckBlock.getAbsoluteGapAckBlockEnd()))));
                }

                str = StringExtensions.concat(str, ".");
            }

            str = StringExtensions.concat(str, StringExtensions.format(" Advertised receiver window credit: {0}. Number of duplicate TSNs: {1}.", LongExtensions.toString(java.lang.Long.valueOf(this.getAdvertisedReceiverWindowCredit())), IntegerExtensions.toString(java.lang.Integer.valueOf(this.getNumberOfDuplicateTsns()))));
            if (this.getNumberOfDuplicateTsns() > 0)
            {
                str = StringExtensions.concat(str, "Duplicates: ");
                for (var i = 0; i < this.getDuplicateTsns().Length; i++)
                {
                    str = StringExtensions.concat(str, LongExtensions.toString(java.lang.Long.valueOf(this.getDuplicateTsns()[i])), ", ");
                }

                str = StringExtensions.substring(str, 0, StringExtensions.getLength(str) - 1);
            }

            return str;
        }
    }

    /// <summary>
    /// First-in first-out queue of control chunks backed by an ArrayList. enqueue appends, while
    /// dequeue and peek read index 0, and removing from the front shifts the remaining entries
    /// down.
    /// </summary>
    internal class SctpSendControlChunkQueue : java.lang.Object
    {
        [IKVM.Attributes.SignatureAttribute("Ljava/util/ArrayList<Lfm/mitavik/SctpControlChunk;>;")]
        private java.util.ArrayList _controlChunks;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SctpControlChunk dequeue()
        {
            // Returns null rather than throwing when the queue is empty, so callers must check for
            // null. peek follows the same rule without removing anything.
            SctpControlChunk controlChunk = null;
            if (this._controlChunks != null && ArrayListExtensions.getCount(this._controlChunks) > 0)
            {
                controlChunk = (SctpControlChunk)ArrayListExtensions.getItem(this._controlChunks).get(0);

                ArrayListExtensions.removeAt(this._controlChunks, 0);
            }

            return controlChunk;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void enqueue(SctpControlChunk controlChunk)
        {
            // The chunk is not checked for null, so a null entry would later come out of dequeue
            // looking the same as an empty queue.
            this._controlChunks.add(controlChunk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int getCount()
        {
            return ArrayListExtensions.getCount(this._controlChunks);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual SctpControlChunk peek()
        {
            SctpControlChunk controlChunk = null;
            if (this._controlChunks != null && ArrayListExtensions.getCount(this._controlChunks) > 0)
            {
                controlChunk = (SctpControlChunk)ArrayListExtensions.getItem(this._controlChunks).get(0);
            }

            return controlChunk;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void removeAll()
        {
            // Empties the queue in place and keeps the same list object.
            this._controlChunks.clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SctpSendControlChunkQueue()
        {
            this._controlChunks = new java.util.ArrayList();
            _controlChunks = new java.util.ArrayList();
        }
    }
}
