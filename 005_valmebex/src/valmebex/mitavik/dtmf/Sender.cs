using valmebex.mitavik;

using jlObject = java.lang.Object;


namespace valmebex.mitavik.dtmf
{


    /// <summary>
/// Provides RFC 2833 encoding services.
/// </summary>
public class Sender : AudioPipe
{
	private java.util.ArrayList __onTone;
	private java.util.ArrayList __onToneChange;
	private IAction1 _onTone;
	private IAction1 _onToneChange;
	private java.util.ArrayList __toneQueue;
	private jlObject __toneQueueLock;
	private bool __nextStart;
	private Tone _tone;

	/// <summary>
	/// Determines whether there are any tones in the queue.
	/// </summary>
	/// <return>
	/// True if there are tones in the queue; false otherwise.
	/// </return>
	public virtual bool hasTone()
	{
		return ArrayListExtensions.getCount(__toneQueue) > 0;
	}

	/// <summary>
	/// Encodes the next tone into an existing audio frame.
	/// </summary>
	/// <param name="duration"></param>
	/// <param name="timestamp"></param>
	/// <param name="synchronizationSource"></param>
	/// <return>
	/// True if the frame ended the tone; false otherwise.
	/// </return>
	public virtual bool raiseTone(int duration, long timestamp, long synchronizationSource)
	{
		if (ArrayListExtensions.getCount(__toneQueue) == 0)
		{
			return false;
		}
		// A non-positive frame duration falls back to 20 ms slices.
		if (duration <= 0)
		{
			duration = 20;
		}
		// Captured before the lock updates __nextStart, so this frame's marker says whether it
		// begins a tone, while __nextStart is set for the following call.
		bool nextStart = __nextStart;
		int dequeued = 0;
		Tone tone;
		Tone splitTone;
		object lock_ = __toneQueueLock;
		lock (lock_)
		{
			tone = (Tone)ArrayListExtensions.getItem(__toneQueue).@get(0);
			splitTone = tone.clone();
			// Each slice is the smaller of the frame duration and what remains. For example, a 100
			// ms tone sent in 20 ms frames gives five slices, and the fifth empties it.
			splitTone.setDuration(MathAssistant.min(duration, tone.getRemainingDuration()));
			tone.setRemainingDuration(tone.getRemainingDuration() - splitTone.getDuration());
			// A tone leaves the queue only when its remaining duration reaches exactly zero. That
			// slice carries the end flag, and the next call starts a new event.
			if (tone.getRemainingDuration() == 0)
			{
				ArrayListExtensions.removeAt(__toneQueue, 0);
				__nextStart = true;
				System.Threading.Thread.MemoryBarrier();
				dequeued = 1;
			}
			else
			{
				__nextStart = false;
				System.Threading.Thread.MemoryBarrier();
				dequeued = 0;
			}
		}
		// Empty or null tones, such as the 100 ms gap insertTones adds, use up time but produce no
		// frame, and the method returns false.
		if (object.Equals(splitTone.getValue(), null) || Global.equals(splitTone.getValue(), Tone.getEmptyValue()))
		{
			return false;
		}
		// Pause tones also use up time without producing a frame, but they report true.
		if (Global.equals(splitTone.getValue(), Tone.getPauseValue()))
		{
			return true;
		}
		Packet packet = splitTone.toPacket(getConfig().getClockRate());
		packet.setVolume(15);
		packet.setEnd(dequeued != 0);
		DataBuffer payload = valmebex.mitavik.DataBufferPool.getInstance().take(packet.getLength());
		bool retVal;
		try
		{
			packet.writeTo(payload);
			processPacket(packet);
			// After an end packet, listeners see a second packet with code -1 and zero duration.
			// The active tone is then rebuilt from it, so getTone after an end reflects this
			// packet.
			if (packet.getEnd())
			{
				Packet redundantEndPacket = new Packet();
				redundantEndPacket.setEventCode(-1);
				redundantEndPacket.setEnd(true);
				redundantEndPacket.setDuration(0);
				redundantEndPacket.setVolume(0);
				processPacket(redundantEndPacket);
			}
			RtpPacketHeader header = new RtpPacketHeader();
			header.setMarker(nextStart);
			PacketizedAudioBuffer dataBuffer = new PacketizedAudioBuffer(payload, (AudioFormat)getOutputFormat(), header);
			AudioFrame frame = new AudioFrame(duration, dataBuffer);
			frame.setSynchronizationSource(synchronizationSource);
			frame.setTimestamp(timestamp);
			AudioFrame packetFrame = frame;
			raiseFrame(packetFrame);
			// When the last queued tone ends, the same end frame is raised twice more, three times
			// in all.
			if (packet.getEnd() && ArrayListExtensions.getCount(__toneQueue) == 0)
			{
				raiseFrame(packetFrame);
				raiseFrame(packetFrame);
			}
			retVal = true;
		}
		finally
		{
			// The pooled payload is freed after every raiseFrame call has returned, and also when
			// one throws.
			payload.free();
		}
		return retVal;
	}

	/// <summary>
	/// Removes an event handler (delegate) for a tone event.
	/// </summary>
	/// <param name="value"></param>
	public virtual void removeOnTone(IAction1 value)
	{
		if (value is IActionDelegate1)
		{
			IAction1 actionToRemove = Global.findIActionDelegate1WithId(__onTone, ((IActionDelegate1)value).getId());
			if (actionToRemove != null)
			{
				value = actionToRemove;
			}
		}
		// Delegate wrappers are matched by id, so a freshly built wrapper removes the one
		// registered earlier.
		__onTone.remove(value);
		// With no handlers left, the dispatcher is dropped so raiseTone skips dispatch. addOnTone
		// rebuilds it.
		if (__onTone.size() == 0)
		{
			_onTone = null;
		}
	}

	/// <summary>
	/// Removes an event handler (delegate) for a change occurs in the current tone.
	/// </summary>
	/// <param name="value"></param>
	public virtual void removeOnToneChange(IAction1 value)
	{
		if (value is IActionDelegate1)
		{
			IAction1 actionToRemove = Global.findIActionDelegate1WithId(__onToneChange, ((IActionDelegate1)value).getId());
			if (actionToRemove != null)
			{
				value = actionToRemove;
			}
		}
		__onToneChange.remove(value);
		if (__onToneChange.size() == 0)
		{
			_onToneChange = null;
		}
	}

	/// <param name="clockRate"></param>
	public Sender(int clockRate) : base(createFormat(clockRate), createFormat(clockRate))
	{
		__onTone = new java.util.ArrayList();
		__onToneChange = new java.util.ArrayList();
		_onTone = null;
		_onToneChange = null;
		__toneQueue = new java.util.ArrayList();
		__toneQueueLock = new jlObject();
		// The first frame ever sent carries the marker bit.
		__nextStart = true;
		System.Threading.Thread.MemoryBarrier();
		// Starts with the empty tone, so processPacket always has a previous value to compare.
		setTone(Tone.getEmpty());
	}

	/// <summary>
	/// Adds an event handler (delegate) for a tone event.
	/// </summary>
	/// <param name="value"></param>
	public virtual void addOnTone(IAction1 value)
	{
		// Null handlers are ignored, so they never reach the dispatch list.
		if (value != null)
		{
			if (_onTone == null)
			{
				_onTone = new Sender.ToneDispatcher(this);
			}
			__onTone.add(value);
		}
	}

	/// <summary>
	/// Adds an event handler (delegate) for a change occurs in the current tone.
	/// </summary>
	/// <param name="value"></param>
	public virtual void addOnToneChange(IAction1 value)
	{
		if (value != null)
		{
			if (_onToneChange == null)
			{
				_onToneChange = new Sender.ToneChangeDispatcher(this);
			}
			__onToneChange.add(value);
		}
	}

	/// <summary>
	/// Sets the next tone(s) to be encoded.
	/// </summary>
	/// <param name="tones"></param>
	public virtual void insertTones(Tone[] tones)
	{
		object toneQueueLock_ = __toneQueueLock;
		lock (toneQueueLock_)
		{
			// A 100 ms empty tone separates a new batch from tones still queued. An empty queue
			// gets no gap, so the first tone starts at once.
			if (ArrayListExtensions.getCount(__toneQueue) > 0)
			{
				__toneQueue.add(new Tone(Tone.getEmptyValue(), 100));
			}
			ArrayListExtensions.addRange(__toneQueue, tones);
		}
	}

	internal static java.util.List getOnToneHandlers(Sender sender)
	{
		return sender.__onTone;
	}

	internal static java.util.List getOnToneChangeHandlers(Sender sender)
	{
		return sender.__onToneChange;
	}

	/// <summary>
	/// Gets the currently active tone.
	/// </summary>
	/// <return>
	/// The currently active tone.
	/// </return>
	public virtual Tone getTone()
	{
		return _tone;
	}

	private void setTone(Tone value)
	{
		_tone = value;
	}

	/// <param name="tone"></param>
	private void raiseToneChange(Tone tone)
	{
		// Reading the field once means a concurrent removal that nulls it cannot strike between
		// the check and the call.
		IAction1 onChange = _onToneChange;
		if (onChange != null)
		{
			onChange.invoke(tone);
		}
	}

	/// <param name="tone"></param>
	private void raiseTone(Tone tone)
	{
		IAction1 onTone = _onTone;
		if (onTone != null)
		{
			onTone.invoke(tone);
		}
	}

	/// <param name="packet"></param>
	private void processPacket(Packet packet)
	{
		Tone prevTone = getTone();
		// The active tone follows the last processed packet, not the queue. The change event fires
		// before the tone event, and only when the value differs.
		setTone(Tone.fromPacket(packet, getConfig().getClockRate()));
		if (!Global.equals(getTone().getValue(), prevTone.getValue()))
		{
			raiseToneChange(getTone());
		}
		raiseTone(getTone());
	}

	/// <summary>
	/// Raises the specified frame.
	/// </summary>
	/// <param name="frame"></param>
	/// <param name="inputBuffer"></param>
	protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
	{
		raiseFrame(frame);
	}

	/// <summary>
	/// Performs actions on destroy.
	/// </summary>
	protected internal override void doDestroy()
	{
	}

	/// <summary>
	/// Each call builds a new Format, so input and output never share an instance.
	/// </summary>
	private static Format createFormat(int clockRate)
	{
		Format format = new Format(clockRate);
		format.setIsPacketized(true);
		return format;
	}

	/// <summary>
	/// Gets the label for the object.
	/// </summary>
	/// <return>
	/// The label.
	/// </return>
	public override string getLabel()
	{
		return "DTMF Sender";
	}

	/// <summary>
	/// Initializes a new <see cref="Sender"/>.
	/// </summary>
	public Sender() : this(new Format().getClockRate())
	{
	}

	/// <param name="frame"></param>
	/// <param name="inputBuffer"></param>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	protected internal override void doProcessFrame(MediaFrame frame, MediaBuffer inputBuffer)
	{
		// Routes the generic pipeline call to the audio overload, which passes the frame through
		// unchanged.
		doProcessFrame((AudioFrame)frame, (AudioBuffer)inputBuffer);
	}

	internal class ToneDispatcher : jlObject, IAction1
	{
		private Sender _sender;

		public virtual void invoke(Tone p0)
		{
			// Iterates over a copy, so handlers may add or remove handlers during dispatch without
			// disturbing the loop.
			java.util.Iterator enum_0 = new java.util.ArrayList(Sender.getOnToneHandlers(_sender)).iterator();
			while (true)
			{
				if (!enum_0.hasNext())
				{
					break;
				}
				IAction1 action = (IAction1)enum_0.next();
				action.invoke(p0);
			}
		}

		/// <param name="sender"></param>
		internal ToneDispatcher(Sender sender)
		{
			_sender = sender;
		}

		public virtual void invoke(object obj)
		{
			invoke((Tone)obj);
		}
	}


	internal class ToneChangeDispatcher : jlObject, IAction1
	{
		private Sender _sender;

		/// <param name="sender"></param>
		internal ToneChangeDispatcher(Sender sender)
		{
			_sender = sender;
		}

		public virtual void invoke(Tone p0)
		{
			java.util.Iterator enum_0 = new java.util.ArrayList(Sender.getOnToneChangeHandlers(_sender)).iterator();
			while (true)
			{
				if (!enum_0.hasNext())
				{
					break;
				}
				IAction1 action = (IAction1)enum_0.next();
				action.invoke(p0);
			}
		}

		public virtual void invoke(object obj)
		{
			invoke((Tone)obj);
		}
	}
}
}
