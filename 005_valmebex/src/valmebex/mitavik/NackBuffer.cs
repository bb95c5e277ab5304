/*
 * Keeps recently written media frames in a fixed ring indexed by sequence number modulo the array
 * length. On read, it either hands back a stored frame or builds a generic NACK for a missing one.
 * write checks a frame's format, keeps its data buffer, frees the buffer of the frame it replaces
 * and raises the highest index. read delivers a found frame, frees its buffer and empties its
 * slot. Two collections used only by read limit repeat NACKs: a map from sequence number to the
 * time of its first NACK, and a list of last-written timestamps already used to NACK.
 */
namespace valmebex.mitavik
{
    [global::IKVM.Attributes.Signature("<TFrame:Lfm/mitavik/MediaFrame<TTBuffer;TTBufferCollection;TTFormat;TTFrame;>;TBuffer:Lfm/mitavik/MediaBuffer<TTFormat;TTBuffer;>;TBufferCollection:Lfm/mitavik/MediaBufferCollection<TTBuffer;TTBufferCollection;TTFormat;>;TFormat:Lfm/mitavik/MediaFormat<TTFormat;>;>Ljava/lang/Object;")]
    internal class NackBuffer : java.lang.Object
    {
        /// <summary>
        /// Created by the constructor callback for the size argument. The slot for sequence number
        /// n is n % length, so with length 1000, numbers 5 and 1005 share slot 5 and the later
        /// write replaces the earlier frame.
        /// </summary>
        [global::IKVM.Attributes.Signature("[TTFrame;")]
        private valmebex.mitavik.MediaFrame[] __frameBuffer;

        /// <summary>
        /// Largest sequence number written so far, starting at 0. read acts only on numbers at or
        /// below it, and the NACK mask only looks between the requested number and it.
        /// </summary>
        private long __highestPacketIndex;

        /// <summary>
        /// Sequence number to stopwatch time of its first NACK. An entry is removed when that frame
        /// is read.
        /// </summary>
        [global::IKVM.Attributes.Signature("Ljava/util/HashMap<Ljava/lang/Long;Ljava/lang/Long;>;")]
        private global::java.util.HashMap __recentNackedPacketIndexes;

        /// <summary>
        /// Last-written timestamps that have already triggered a NACK. A timestamp found here
        /// blocks another NACK, and it is removed when a frame with that timestamp is read.
        /// </summary>
        [global::IKVM.Attributes.Signature("Ljava/util/ArrayList<Ljava/lang/Long;>;")]
        private global::java.util.ArrayList __recentTimestampsUsedToNack;

        private int _length;

        private string _name;

        /// <summary>
        /// Milliseconds a NACKed packet must wait before another NACK for it may go out; the
        /// constructor sets 50.
        /// </summary>
        private int _retransmissionTimeout;

        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 118, 162, 104
        })]
        public virtual void setRetransmissionTimeout(int value)
        {
            _retransmissionTimeout = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 119, 162, 104
        })]
        private void setName(string value)
        {
            _name = value;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 120, 162, 104
        })]
        private void setLength(int value)
        {
            _length = value;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(J)TTFrame;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 139, 98, 124, 106, 
        114, 131
        })]
        private valmebex.mitavik.MediaFrame getFrame(long packetIndex)
        {
            long bufferLength = global::valmebex.mitavik.ArrayExtensions.getLength((object[])__frameBuffer);
            long slot;
            // When the length helper reports -1, slot 0 is used instead of the modulo.
            if (bufferLength == -1L)
            {
                slot = 0L;
            }
            else
                slot = packetIndex % bufferLength;
            int arrayIndex = (int)slot;
            valmebex.mitavik.MediaFrame mediaFrame = __frameBuffer[arrayIndex];
            // The sequence number check rejects an older frame left in a shared slot. With length
            // 1000, asking for 2503 looks in slot 503, and a frame there numbered 1503 gives null.
            if (mediaFrame != null && mediaFrame.getBuffer().getSequenceNumber() == packetIndex)
            {
                return mediaFrame;
            }
            else
            {
                return null;
            }
        }

        [global::IKVM.Attributes.LineNumberTable(30)]
        public virtual int getRetransmissionTimeout()
        {
            return _retransmissionTimeout;
        }

        [global::IKVM.Attributes.LineNumberTable(22)]
        public virtual int getLength()
        {
            return _length;
        }

        [global::IKVM.Attributes.LineNumberTable(26)]
        public virtual string getName()
        {
            return _name;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/lang/String;ILfm/mitavik/IFunction1<Ljava/lang/Integer;[TTFrame;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 134, 130, 105, 105, 
        105, 104, 104, 120, 108, 
        108
        })]
        public NackBuffer(string name, int size, valmebex.mitavik.IFunction1 createArrayCallback)
        {
            __highestPacketIndex = 0L;
            setRetransmissionTimeout(50);
            setName(name);
            setLength(size);
            // The callback builds the typed frame array, and the length of that array, not the
            // size argument, is what the modulo uses afterwards.
            __frameBuffer = (valmebex.mitavik.MediaFrame[])createArrayCallback.invoke(java.lang.Integer.valueOf(size));
            __recentTimestampsUsedToNack = new global::java.util.ArrayList();
            __recentNackedPacketIndexes = new global::java.util.HashMap();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(JIJLfm/mitavik/IAction1<TTFrame;>;Lfm/mitavik/IAction1<Lfm/mitavik/GenericNackControlFrame;>;)Z")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 131, 98, 109, 103, 
        99, 105, 100, 120, 115, 
        104, 105, 109, 131, 116, 
        127, 4, 103, 119, 108, 
        195, 102, 116, 131, 147, 
        107, 104, 105, 106, 104, 
        27, 233, 69, 116, 153, 
        101, 175
        })]
        public virtual bool read(long sequenceNumber, int rtpSequenceNumber, long lastWrittenTimestamp, valmebex.mitavik.IAction1 frameCallback, valmebex.mitavik.IAction1 nackCallback)
        {
            // A number above the highest written is not yet treated as lost, so it falls through
            // to return false with no NACK.
            if (sequenceNumber <= __highestPacketIndex)
            {
                long timestamp = global::valmebex.mitavik.ManagedStopwatch.getTimestamp();
                valmebex.mitavik.MediaFrame frame = getFrame(sequenceNumber);
                if (frame != null)
                {
                    // Both NACK records are cleared before the callback, so a later loss at this
                    // number or with this timestamp can be NACKed again.
                    __recentTimestampsUsedToNack.remove(java.lang.Long.valueOf(frame.getTimestamp()));
                    global::valmebex.mitavik.HashMapExtensions.remove(__recentNackedPacketIndexes, java.lang.Long.valueOf(sequenceNumber));
                    valmebex.mitavik.MediaBuffer mediaBuffer = frame.getBuffer();
                    frameCallback.invoke(frame);
                    // The data buffer is freed right after frameCallback returns, which balances
                    // the keep made in write.
                    mediaBuffer.getDataBuffer().free();
                    // The slot is emptied once read, so a later write does not free this buffer again.
                    int readIndex = (int)(sequenceNumber % __frameBuffer.Length);
                    if (__frameBuffer[readIndex] == frame)
                    {
                        __frameBuffer[readIndex] = null;
                    }
                    return true;
                }
                // A number that was already NACKed gets no new NACK until the retransmission
                // timeout has passed since its first NACK. That time is not refreshed later, so
                // once the timeout has passed, each later read of the number gets past this check.
                if (__recentNackedPacketIndexes.containsKey(java.lang.Long.valueOf(sequenceNumber)))
                {
                    long nackedTimestamp = ((global::java.lang.Long)global::valmebex.mitavik.HashMapExtensions.getItem(__recentNackedPacketIndexes).get(java.lang.Long.valueOf(sequenceNumber))).longValue();
                    if (nackedTimestamp > 0L)
                    {
                        // Example, assuming a stopwatch of 10,000 ticks per millisecond: a delta
                        // of 300,000 ticks is 30 ms, which is under the default 50, so read
                        // returns false without a NACK.
                        long delta = timestamp - nackedTimestamp;
                        long ticksPerMillisecond = global::valmebex.mitavik.Constants.getTicksPerMillisecond();
                        long milliseconds;
                        if (ticksPerMillisecond == -1L)
                        {
                            milliseconds = -delta;
                        }
                        else
                            milliseconds = delta / ticksPerMillisecond;
                        long elapsed = milliseconds;
                        if (elapsed < getRetransmissionTimeout())
                        {
                            return false;
                        }
                    }
                }
                // A value of -1 skips this check. Otherwise only one NACK goes out per
                // last-written timestamp, until a frame carrying that timestamp is read.
                if (lastWrittenTimestamp != -1L)
                {
                    if (__recentTimestampsUsedToNack.contains(java.lang.Long.valueOf(lastWrittenTimestamp)))
                    {
                        return false;
                    }
                    __recentTimestampsUsedToNack.add(java.lang.Long.valueOf(lastWrittenTimestamp));
                }
                // Bit i marks packet sequenceNumber + i as missing, for i from 1 to 16 and only
                // while i is below dif. With highest 110 and request 100, dif is 10, so packets
                // 101 to 109 are checked and 110 is not.
                long dif = __highestPacketIndex - sequenceNumber;
                valmebex.mitavik.GenericNack nack = new global::valmebex.mitavik.GenericNack();
                nack.setPacketId(rtpSequenceNumber);
                for (int i = 1; i <= 16; i++)
                {
                    if (dif > i)
                    {
                        nack.setLostPacketIdPlus(i, getFrame(sequenceNumber + i) == null);
                    }
                }
                // Only the first NACK time is stored, and the timeout check above measures from
                // it.
                if (!__recentNackedPacketIndexes.containsKey(java.lang.Long.valueOf(sequenceNumber)))
                {
                    global::valmebex.mitavik.HashMapExtensions.add(__recentNackedPacketIndexes, java.lang.Long.valueOf(sequenceNumber), java.lang.Long.valueOf(timestamp));
                }
                // nackCallback may be null. The NACK records are still updated, and false is
                // returned either way.
                if (nackCallback != null)
                {
                    nackCallback.invoke(new global::valmebex.mitavik.GenericNackControlFrame(nack));
                }
            }
            // false means no frame was delivered, whether or not a NACK went out.
            return false;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(TTFrame;)Z")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
        159, 117, 162, 115, 150, 
        116, 150, 127, 7, 106, 
        114, 131, 114, 106, 125
        })]
        public virtual bool write(valmebex.mitavik.MediaFrame frame)
        {
            // A frame needs a packetized format and exactly one data buffer. Either failure throws
            // a RuntimeException wrapping the message, before anything is stored.
            if (!frame.getBuffer().getFormat().getIsPacketized())
            {
                global::java.lang.Exception exception = new global::java.lang.Exception("The first buffer of a frame stored to be stored in a Nack.Buffer must have a packetized format.");
                global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
                throw new global::java.lang.RuntimeException(exception);
            }
            else
            {
                if (global::valmebex.mitavik.ArrayExtensions.getLength((object[])frame.getBuffer().getDataBuffers()) != 1)
                {
                    global::java.lang.Exception exception = new global::java.lang.Exception("Nack.Buffer only supports a Frame.Buffer.DataBuffers.Length of one.");
                    global::java.lang.Throwable.__n350b49d78442d68bfb57f494();
                    throw new global::java.lang.RuntimeException(exception);
                }
                else
                {
                    long sequenceNumber = frame.getBuffer().getSequenceNumber();
                    long bufferLength = global::valmebex.mitavik.ArrayExtensions.getLength((object[])__frameBuffer);
                    long slot;
                    if (bufferLength == -1L)
                    {
                        slot = 0L;
                    }
                    else
                        slot = sequenceNumber % bufferLength;
                    int arrayIndex = (int)slot;
                    valmebex.mitavik.MediaFrame oldFrame = __frameBuffer[arrayIndex];
                    // The newer frame keeps the slot. If the stored frame has timestamp 9000 and
                    // the incoming one 3000, write returns false, touching neither buffer. Equal
                    // timestamps let the new frame replace the old.
                    if (oldFrame != null && oldFrame.getTimestamp() > frame.getTimestamp())
                    {
                        return false;
                    }
                    // Keeps the data buffer alive until a later read or a replacing write frees it.
                    frame.getBuffer().getDataBuffer().keep();
                    if (oldFrame != null)
                    {
                        // Freeing the displaced frame balances the keep made when it was written.
                        oldFrame.getBuffer().getDataBuffer().free();
                    }
                    __frameBuffer[arrayIndex] = frame;
                    // max keeps the highest index from moving backwards when an older number is
                    // written late.
                    __highestPacketIndex = global::valmebex.mitavik.MathAssistant.max(__highestPacketIndex, frame.getBuffer().getSequenceNumber());
                    return true;
                }
            }
        }
    }
}
