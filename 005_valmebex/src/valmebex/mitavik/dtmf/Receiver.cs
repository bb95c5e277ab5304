namespace valmebex.mitavik.dtmf
{
    /// <summary>
    /// DTMF receiver.
    /// </summary>
    public partial class Receiver : AudioPipe
    {
        private long _lastTimestamp;
        private int _lastDuration;

		internal java.util.ArrayList __onTone;
		internal java.util.ArrayList __onToneChange;
		internal OnToneInvoker _onTone;
		internal OnToneChangeInvoker _onToneChange;
		internal Tone _tone;

        /// <summary>
        /// Removes a subscriber set to execute when DTMF tones are received.
        /// </summary>
        /// <param name="value">The subscriber delegate.</param>
        public virtual void removeOnTone(IAction1 value)
        {
            // A new wrapper around the same delegate is not the instance stored in the list.
            // Looking it up by id lets remove match the stored wrapper.
            if (value is IActionDelegate1)
            {
                var valueWrapper = Global.findIActionDelegate1WithId(__onTone, ((IActionDelegate1)value).getId());
                if (valueWrapper != null) value = valueWrapper;
            }
            __onTone.remove(value);
            // Clearing the invoker once the list is empty makes raiseTone a no-op until the next
            // add.
            if (__onTone.size() == 0) _onTone = null;
        }
        /// <summary>
        /// Removes a subscriber set to execute when unique DTMF tones are received.
        /// </summary>
        /// <param name="value">The subscriber delegate.</param>
        public virtual void removeOnToneChange(IAction1 value)
        {
            if (value is IActionDelegate1)
            {
                var valueWrapper = Global.findIActionDelegate1WithId(__onToneChange, ((IActionDelegate1)value).getId());
                if (valueWrapper != null) value = valueWrapper;
            }
            __onToneChange.remove(value);
            // Clearing the invoker once the list is empty makes raiseToneChange a no-op until the
            // next add.
            if (__onToneChange.size() == 0) _onToneChange = null;
        }
        /// <summary>
        /// Raised when DTMF tones are received.
        /// </summary>
        public virtual void addOnTone(IAction1 value)
        {
            if (value != null)
            {
                // The invoker is created lazily on the first subscriber. Null subscribers are
                // ignored and never stored.
                if (_onTone == null)
                {
                    _onTone = new OnToneInvoker(this);
                }
                // Duplicates are not checked. A subscriber added twice runs twice per tone, and
                // each remove drops one occurrence.
                __onTone.add(value);
            }
        }
        /// <summary>
        /// Raised when unique DTMF tones are received.
        /// </summary>
        public virtual void addOnToneChange(IAction1 value)
        {
            if (value != null)
            {
                if (_onToneChange == null)
                {
                    _onToneChange = new OnToneChangeInvoker(this);
                }
                __onToneChange.add(value);
            }
        }
        /// <summary>
        /// Gets the tone.
        /// </summary>
        /// <returns>The tone that was received.</returns>
        public virtual Tone getTone()
        {
            return _tone;
        }
        /// <summary>
        /// Process a DTMF packet.
        /// </summary>
        /// <param name="packet">The packet.</param>
        private void processPacket(Packet packet)
        {
            // The previous tone is kept before it is overwritten, so its value can be compared
            // with the new one.
            Tone tone = getTone();
            setTone(Tone.fromPacket(packet, getConfig().getClockRate()));
            // The change event fires only when the value differs from the previous tone, and it
            // receives a clone. The tone event fires for every processed packet and receives the
            // stored instance.
            if (Global.equals(getTone().getValue(), tone.getValue()) == false)
            {
                raiseToneChange(getTone().clone(0));
            }
            // Runs after the change event, so tone-change subscribers always see a change before
            // the matching tone event.
            raiseTone(getTone());
        }
        /// <summary>
        /// Sets the current tone.
        /// </summary>
        /// <param name="value">The value.</param>
        private void setTone(Tone value)
        {
            _tone = value;
        }
        /// <summary>
        /// Raises the unique tone change event.
        /// </summary>
        /// <param name="tone">The tone.</param>
        private void raiseToneChange(Tone tone)
        {
            // Copied to a local so that a removal nulling the field between the check and the call
            // cannot cause a null dereference.
            var onToneChange = _onToneChange;
            if (onToneChange != null) onToneChange.invoke(tone);
        }
        /// <summary>
        /// Raises the tone event.
        /// </summary>
        /// <param name="tone">The tone.</param>
        private void raiseTone(Tone tone)
        {
            var onTone = _onTone;
            if (onTone != null) onTone.invoke(tone);
        }
        /// <summary>
        /// Create a new format.
        /// </summary>
        /// <param name="clockRate">The clock rate.</param>
        /// <returns>The format.</returns>
        private static Format createFormat(int clockRate)
        {
            // Called twice by the constructor, so the input and output formats are separate
            // instances.
            Format format = new Format(clockRate);
			 format.setIsPacketized(true);
            return format;
        }
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public Receiver()
            : this(new Format().getClockRate())
        {
        }
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="clockRate">The clock rate.</param>
        public Receiver(int clockRate)
            : base(createFormat(clockRate), createFormat(clockRate))
        {
            __onTone = new java.util.ArrayList();
            __onToneChange = new java.util.ArrayList();
            _onTone = null;
            _onToneChange = null;
            // Starting from the empty tone gives processPacket's first comparison a previous value
            // instead of null.
            setTone(Tone.getEmpty());
        }
        /// <summary>
        /// Called internally to process a media frame. Don't call this method directly.
        /// </summary>
        /// <param name="frame">The media frame.</param>
        /// <param name="inputBuffer">The buffer.</param>
        protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
        {
            // A null result means the payload could not be parsed. The frame is then logged and
            // dropped rather than forwarded.
            Packet packet = Packet.readFrom(inputBuffer.getDataBuffer());
            if (packet == null)
            {
                Log.error("Malformed telephone-event packet.");
            }
            else
            {
                // Processes a packet with a new timestamp, or with the same timestamp and a longer
                // duration. Example: timestamp 1600 with durations 160, 320, 320 processes the
                // first two and skips the third.
                if ((frame.getTimestamp() != _lastTimestamp) || ((frame.getTimestamp() == _lastTimestamp) && (packet.getDuration() > _lastDuration)))
                {
                    _lastTimestamp = frame.getTimestamp();
                    _lastDuration = packet.getDuration();
                    processPacket(packet);
                    // After an end packet, a packet with event code -1 is processed so the current
                    // tone is replaced and subscribers get a change event.
                    if (packet.getEnd())
                    {
                        Packet endPacket = new Packet();
                        endPacket.setEventCode(-1);
                        endPacket.setEnd(true);
                        endPacket.setDuration(0);
                        endPacket.setVolume(0);
                        processPacket(endPacket);
                    }
                }
                // Forwarded whether or not the packet was processed, as long as it parsed.
                raiseFrame(frame);
            }
        }
        /// <summary>
        /// Called internally to process a media frame. Don't call this method directly.
        /// </summary>
        /// <param name="mf">The media frame.</param>
        /// <param name="mb">The buffer.</param>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
        {
            // The casts throw InvalidCastException for non-audio frames or buffers.
            doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);
        }
        /// <summary>
        /// Called internally to destroy the instance's resources. Use the Destroy
        /// method to destroy instances of this class.
        /// </summary>
        protected internal override void doDestroy()
        {
        }
        /// <summary>
        /// Gets whether the pipe is disabled.
        /// </summary>
        /// <returns>Whether the pipe is disabled.</returns>
        public override bool getDisabled()
        {
            // The receiver always reports itself as enabled.
            return false;
        }
        /// <summary>
        /// Gets the DTMF receiver's label.
        /// </summary>
        /// <returns>The DTMF receiver's label.</returns>
        public override string getLabel()
        {
            return "DTMF Receiver";
        }
        /// <summary>
        /// Forwards a received tone to every tone subscriber.
        /// </summary>
        internal class OnToneInvoker : IAction1
        {
            private readonly Receiver _receiver;

            internal OnToneInvoker(Receiver receiver)
            {
                _receiver = receiver;
            }

            public virtual void invoke(Tone tone)
            {
                // Iterates over a copy, so subscribers can add or remove during invoke without
                // affecting the current round or making the iterator throw.
                java.util.Iterator iterator = new java.util.ArrayList(_receiver.__onTone).iterator();
                while (iterator.hasNext())
                {
                    IAction1 subscriber = (IAction1)iterator.next();
                    subscriber.invoke(tone);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((Tone)obj);
            }
        }
        /// <summary>
        /// Forwards a changed tone to every tone change subscriber.
        /// </summary>
        internal class OnToneChangeInvoker : IAction1
        {
            private readonly Receiver _receiver;

            internal OnToneChangeInvoker(Receiver receiver)
            {
                _receiver = receiver;
            }

            public virtual void invoke(Tone tone)
            {
                // Iterates over a copy, for the same reason as the tone invoker.
                java.util.Iterator iterator = new java.util.ArrayList(_receiver.__onToneChange).iterator();
                while (iterator.hasNext())
                {
                    IAction1 subscriber = (IAction1)iterator.next();
                    subscriber.invoke(tone);
                }
            }

            public virtual void invoke(object obj)
            {
                invoke((Tone)obj);
            }
        }
    }
}
