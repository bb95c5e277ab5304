using IKVM.Runtime;

using jlObject = java.lang.Object;


namespace valmebex.mitavik
{


    /// <summary>
/// Produces a fake audio stream.
/// </summary>
public class FakeAudioSource : AudioSource
{
	private float _frequency;
	private int _amplitude;
	private int _latency;
	private long __signalCounter;
	private AudioClock __clock;

	/// <summary>
	/// Gets the label for the object.
	/// </summary>
	/// <return>
	/// The label.
	/// </return>
	public override string getLabel()
	{
		return "Fake Audio Source";
	}

	/// <summary>
	/// Gets the desired delay for the media source.
	/// </summary>
	/// <return>
	/// The desired delay (in ms) for the media source.
	/// </return>
	public virtual int getLatency()
	{
		return _latency;
	}

	/// <param name="frameSize"></param>
	/// <param name="frameDuration"></param>
	private void raiseData(int frameSize, int frameDuration)
	{
		// Errors are logged rather than rethrown, so one failed frame does not escape the clock
		// callback. The buffer is freed in every case.
		DataBuffer dataBuffer = valmebex.mitavik.DataBufferPool.getInstance().take(frameSize, true);
		try
		{
			fillDataBuffer(frameDuration, dataBuffer);
			raiseFrame(new AudioFrame(frameDuration, new AudioBuffer(dataBuffer, (AudioFormat)getOutputFormat())));
		}
		catch (java.lang.Exception e)
		{
			java.lang.Exception ex = e;
			Log.error("Could not raise frame.", ex);
		}
		finally
		{
			dataBuffer.free();
		}
	}

	internal static void invokeRaiseData(FakeAudioSource source, int frameSize, int frameDuration)
	{
		source.raiseData(frameSize, frameDuration);
	}

	private void setFrequency(float value)
	{
		_frequency = (float)value;
	}

	private void setAmplitude(int value)
	{
		_amplitude = value;
	}

	private void setLatency(int value)
	{
		_latency = value;
	}

	/// <summary>
	/// Gets the frequency (in Hz) of the signal in the output buffer.
	/// </summary>
	/// <return>
	/// The frequency (in Hz) of the signal in the output buffer.
	/// </return>
	public virtual float getFrequency()
	{
		return _frequency;
	}

	/// <summary>
	/// Gets the amplitude (i.e. volume/energy) of the signal in the output buffer.
	/// </summary>
	/// <return>
	/// The total amplitude/energy of the signal in the output buffer in the range of [0, 32767].
	/// </return>
	public virtual int getAmplitude()
	{
		return _amplitude;
	}

	/// <param name="frameDuration"></param>
	/// <param name="dataBuffer"></param>
	private void fillDataBuffer(int frameDuration, DataBuffer dataBuffer)
	{
		// Samples per channel for one frame. The multiply comes before the integer divide, e.g.
		// 48000 Hz × 20 ms / 1000 = 960.
		int n = ((AudioFormat)getOutputFormat()).getClockRate() * frameDuration / 1000;
		// Phase step per sample in radians. For example, 440 Hz at 48000 Hz gives about 0.0576.
		double wt = (double)(2d * MathAssistant.getPi() * getFrequency() / ((AudioFormat)getOutputFormat()).getClockRate());
		int idx = 0;
		for (int i = 0; i < n; i++)
		{
			// The counter carries over between frames, so the sine stays continuous across frame
			// boundaries. Amplitudes outside [0, 32767] wrap in the short cast.
			short x = (short)ByteCodeHelper.d2i(getAmplitude() * MathAssistant.sin(wt * __signalCounter));
			__signalCounter++;
			if (__signalCounter >= long.MaxValue)
			{
				__signalCounter = 0L;
			}
			// Each sample is written once per channel as interleaved 16-bit values. For example,
			// 960 samples × 2 channels × 2 bytes = 3840 bytes.
			for (int j = 0; j < ((AudioFormat)getOutputFormat()).getChannelCount(); j++)
			{
				dataBuffer.write16(x, idx);
				idx += 2;
			}
		}
	}

	/// <summary>
	/// Starts the task to begin producing frames.
	/// </summary>
	/// <return>
	/// A future object for completion of the task.
	/// </return>
	protected internal override Future doStart()
	{
		Promise promise = new Promise();
		try
		{
			// Restarting resets the phase to zero.
			__signalCounter = 0L;
			// The clock's callback passes frame size and frame duration through RaiseDataAction to
			// raiseData.
			__clock = new AudioClock(getConfig().getClockRate(), getConfig().getChannelCount(), (IAction2)new FakeAudioSource.RaiseDataAction(this));
			__clock.start();
			promise.resolve(null);
		}
		catch (java.lang.Exception t)
		{
			java.lang.Exception ex = t;
			promise.reject(ex);
		}
		return promise;
	}

	/// <summary>
	/// Stops the task.
	/// </summary>
	/// <return>
	/// A future object for completion of the task.
	/// </return>
	protected internal override Future doStop()
	{
		Promise promise = new Promise();
		try
		{
			__clock.stop();
			promise.resolve(null);
		}
		catch (java.lang.Exception t)
		{
			java.lang.Exception ex = t;
			promise.reject(ex);
		}
		return promise;
	}

	/// <param name="config"></param>
	/// <param name="frequency"></param>
	/// <param name="amplitude"></param>
	/// <param name="latency"></param>
	public FakeAudioSource(AudioConfig config, float frequency, int amplitude, int latency) : base(new valmebex.mitavik.pcm.Format(config))
	{
		// Values are stored unchecked. The defaults from the shorter constructors are 440 Hz,
		// amplitude 16384 and latency 100 ms.
		setFrequency(frequency);
		setAmplitude(amplitude);
		setLatency(latency);
	}

	/// <summary>
	/// Initializes a new <see cref="FakeAudioSource"/>.
	/// </summary>
	/// <param name="config"></param>
	/// <param name="frequency"></param>
	/// <param name="amplitude"></param>
	public FakeAudioSource(AudioConfig config, float frequency, int amplitude) : this(config, frequency, amplitude, 100)
	{
	}

	/// <summary>
	/// Initializes a new <see cref="FakeAudioSource"/>.
	/// </summary>
	/// <param name="config"></param>
	/// <param name="frequency"></param>
	public FakeAudioSource(AudioConfig config, float frequency) : this(config, frequency, 16384)
	{
	}

	/// <summary>
	/// Initializes a new <see cref="FakeAudioSource"/>.
	/// </summary>
	/// <param name="config"></param>
	public FakeAudioSource(AudioConfig config) : this(config, 440f)
	{
	}

	internal class RaiseDataAction : jlObject, IActionDelegate2, IAction2
	{
		private FakeAudioSource _source;

		/// <param name="source"></param>
		internal RaiseDataAction(FakeAudioSource source)
		{
			_source = source;
		}

		public virtual void invoke(java.lang.Integer frameSize, java.lang.Integer frameDuration)
		{
			FakeAudioSource.invokeRaiseData(_source, frameSize.intValue(), frameDuration.intValue());
		}

		public virtual string getId()
		{
			// The fixed id is the same for every instance, so any two of these delegates compare
			// equal by id.
			return "fm.mitavik.FakeAudioSource.raiseData";
		}

		public virtual void invoke(object obj1, object obj2)
		{
			invoke((java.lang.Integer)obj1, (java.lang.Integer)obj2);
		}
	}
}
}
