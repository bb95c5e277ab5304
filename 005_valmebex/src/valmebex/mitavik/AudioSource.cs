namespace valmebex.mitavik {
  /// <summary>
  /// Represents a source of audio or audio and metadata.
  /// </summary>
  public abstract partial class AudioSource : MediaSource, IAudioOutput, GardaRaOutput, IOutput, IElement, GardaRaElement, IAudioElement {
		internal long __baseSystemTimestamp;
		internal long __baseTimestamp;
		internal SoundReframerContext __reframerContext;
		internal double __volume;

    /// <summary>
    /// Initializes a new instance of an audio source.
    /// </summary>
    /// <param name="outputFormat">The output format.</param>
    public AudioSource(AudioFormat outputFormat) : this(outputFormat, 20) {}

    /// <summary>
    /// Initializes a new instance of an audio source.
    /// </summary>
    /// <param name="outputFormat">The output format.</param>
    /// <param name="frameDuration">The desired duration for audio frames.</param>
    public AudioSource(AudioFormat outputFormat, int frameDuration) : base(outputFormat) {
      // A volume of 1 means no gain is applied. A value of -1 marks a timestamp base as not yet
      // set.
      __volume = 1;
      __baseTimestamp = -1;
      __baseSystemTimestamp = -1;
      // Zero or negative durations fall back to the same 20 used by the single-argument
      // constructor.
      if (frameDuration <= 0) {
        frameDuration = 20;
      }
      __reframerContext = new SoundReframerContext(frameDuration, outputFormat.getConfig());
      // The reframer's output comes back through doRaiseFrame, so volume is applied to reframed
      // frames, not to the frames the caller raised.
      __reframerContext.addOnFrame(new FrameDelegate(this));
    }

    /// <summary>
    /// Gets the volume.
    /// </summary>
    /// <returns>The volume.</returns>
    public virtual double getVolume() {
      return __volume;
    }

    /// <summary>
    /// Get the current AudioConfig.
    /// </summary>
    /// <returns>The AudioConfig.</returns>
    public virtual AudioConfig getConfig() {
      // Returns null while no output format is set, unlike calculateDuration(int), which casts and
      // dereferences it directly.
      AudioFormat format = (AudioFormat)getOutputFormat();
      return format == null ? null : format.getConfig();
    }

    /// <summary>
    /// Determines if timestamp resets are disabled. If this value is true, timestamp resets due to discontinuity will be disabled.
    /// </summary>
    /// <returns>Whether or not the timestamp reset is disabled.</returns>
    public virtual bool getDisableTimestampReset() {
      return __reframerContext.getDisableTimestampReset();
    }

    /// <summary>
    /// Determines if timestamps are forcibly reset. If this value is true, timestamps will be forcibly reset even when disabled.
    /// </summary>
    /// <returns>Whether or not the timestamp reset is forced.</returns>
    public virtual bool getForceTimestampReset() {
      return __reframerContext.getForceTimestampReset();
    }

    /// <summary>
    /// The desired duration for frames.
    /// </summary>
    /// <returns>The duration of the frame.</returns>
    public virtual int getFrameDuration() {
      return __reframerContext.getFrameDuration();
    }

    /// <summary>
    /// Determines the interval at which to reset timestamps, if at all.
    /// </summary>
    /// <returns>The timestamp reset interval.</returns>
    public virtual int getTimestampResetInterval() {
      return __reframerContext.getTimestampResetInterval();
    }

    /// <summary>
    /// Determines if timestamp resets are disabled.
    /// </summary>
    /// <param name="value">If this value is true, timestamp resets due to discontinuity will be disabled.</param>
    public virtual void setDisableTimestampReset(bool value) {
      __reframerContext.setDisableTimestampReset(value);
    }

    /// <summary>
    /// Determines if timestamps are forcibly reset.
    /// </summary>
    /// <param name="value">If this value is true, timestamps will be forcibly reset even when disabled.</param>
    public virtual void setForceTimestampReset(bool value) {
      __reframerContext.setForceTimestampReset(value);
    }

    /// <summary>
    /// Determines the interval at which to reset timestamps, if at all.
    /// </summary>
    /// <param name="value">The timestamp reset interval.</param>
    public virtual void setTimestampResetInterval(int value) {
      __reframerContext.setTimestampResetInterval(value);
    }

    /// <summary>
    /// Sets the volume.
    /// </summary>
    /// <param name="value">The volume.</param>
    public virtual void setVolume(double value) {
      // Out-of-range values are clamped rather than rejected: 1.5 becomes 1, and -0.2 becomes 0
      // (silence).
      __volume = MathAssistant.min(MathAssistant.max(value, 0d), 1d);
    }

    /// <summary>
    /// Calculates the duration of a certain length of data based on the audio format of this audio source.
    /// </summary>
    /// <param name="dataLength">The length of the data to calculate the duration of.</param>
    /// <param name="clockRate">The clock rate.</param>
    /// <param name="channelCount">The channel count.</param>
    /// <returns>The duration of the specified data.</returns>
    public static int calculateDuration(int dataLength, int clockRate, int channelCount) {
      return SoundUtility.calculateDuration(
        dataLength,
        clockRate,
        channelCount
      );
    }

    /// <summary>
    /// Calculates the duration of a certain length of data based on the audio format of this audio source.
    /// </summary>
    /// <param name="dataLength">The length of the data to calculate the duration of.</param>
    /// <returns>The duration of the specified data.</returns>
    public virtual int calculateDuration(int dataLength) {
      return SoundUtility.calculateDuration(
        dataLength,
        ((AudioFormat)getOutputFormat()).getConfig()
      );
    }

    /// <summary>
    /// Calculates the duration of a certain length of data based on the specified audio format.
    /// </summary>
    /// <param name="dataLength">The length of the data to calculate the duration of.</param>
    /// <param name="config">The audio config to use when calculating the duration.</param>
    /// <returns>The duration of the specified data.</returns>
    public static int calculateDuration(int dataLength, AudioConfig config) {
      return SoundUtility.calculateDuration(
        dataLength,
        config
      );
    }

    /// <summary>
    /// Calculates the duration of a certain length of floating data based on the audio format of this audio source.
    /// </summary>
    /// <param name="dataLength">The length of the data to calculate the duration of.</param>
    /// <returns>The duration of the specified data.</returns>
    public virtual int calculateDurationFloat(int dataLength) {
      return SoundUtility.calculateDurationFloat(
        dataLength,
        ((AudioFormat)getOutputFormat()).getConfig()
      );
    }

    /// <summary>
    /// Calculates the duration of a certain length of floating data based on the specified audio format.
    /// </summary>
    /// <param name="dataLength">The length of the data to calculate the duration of.</param>
    /// <param name="clockRate">The clock rate.</param>
    /// <param name="channelCount">The channel count.</param>
    /// <returns>The duration of the specified data.</returns>
    public static int calculateDurationFloat(int dataLength, int clockRate, int channelCount) {
      return SoundUtility.calculateDurationFloat(
        dataLength,
        clockRate,
        channelCount
      );
    }

    /// <summary>
    /// Applies the volume to PCM data and passes the frame on to the base source.
    /// </summary>
    /// <param name="frame">The frame.</param>
    private void doRaiseFrame(AudioFrame frame) {
      // PCM is decided from the output format, not from the frame's own buffers. A frame without a
      // PCM buffer is passed on without gain.
      bool isPcm = ((AudioFormat)getOutputFormat()).getIsPcm();

      // Do volume calculations on PCM.
      if (isPcm) {
        AudioBuffer buffer = (AudioBuffer)frame.getBuffer(AudioFormat.getPcmName());
        // Volume is clamped to 0..1, so gain only attenuates. At exactly 1 the buffer is left
        // untouched. The gain changes the frame's buffer in place.
        if (buffer != null && getVolume() != 1) {
          buffer.applyGain(getVolume());
        }
      }

      // Raise frame.
      base.raiseFrame(frame);
    }

    /// <summary>
    /// Raises a frame.
    /// </summary>
    /// <param name="frame">The frame.</param>
    protected internal virtual void raiseFrame(AudioFrame frame) {
      // Ensure that the system timestamp is set.
      if (frame.getTimestamp() != -1 && frame.getSystemTimestamp() == -1) {
        // Both bases are set together, and only once, so every later frame shares one
        // media-to-system mapping. Nothing shown here resets them.
        if (__baseSystemTimestamp == -1) {
          __baseSystemTimestamp = ManagedStopwatch.getTimestamp();
          __baseTimestamp = frame.getTimestamp();
        }
        // The first timestamped frame anchors the mapping. Each later frame's system timestamp is
        // the base system timestamp plus its media-time distance from __baseTimestamp at the
        // output clock rate. At 48000 Hz, a frame 960 ticks after the first is 20 ms of media time
        // later.
        frame.setSystemTimestamp(MediaFrame.calculateSystemTimestamp(__baseSystemTimestamp, frame.getTimestamp(), getOutputFormat().getClockRate(), __baseTimestamp));
      }

      // Ensure that the timestamp is set.
      if (frame.getSystemTimestamp() != -1 && frame.getTimestamp() == -1) {
        // This runs after the system timestamp step, so a frame that arrived with only a timestamp
        // is already complete here. A frame with neither timestamp keeps both at -1.
        if (__baseSystemTimestamp == -1) {
          // Only the system base is anchored here. __baseTimestamp is left as it was.
          __baseSystemTimestamp = frame.getSystemTimestamp();
        }
        frame.setTimestamp(MediaFrame.calculateTimestamp(__baseSystemTimestamp, frame.getSystemTimestamp(), getOutputFormat().getClockRate()));
      }

      // Get PCM buffer.
      AudioBuffer pcmBuffer = (AudioBuffer)frame.getLastBuffer();
      // Only the last buffer is checked. A frame whose last buffer is not PCM takes the encoded
      // path, even if an earlier buffer is PCM.
      if (!Global.equals(((AudioFormat)pcmBuffer.getFormat()).getName(), AudioFormat.getPcmName())) {
        pcmBuffer = null;
      }

      // Encoded audio cannot be reframed, so it is passed on as is and must already carry a
      // timestamp. PCM goes to the reframer, which returns frames of the set duration through
      // FrameDelegate.
      if (pcmBuffer == null) {
        // Verify timestamped.
        if (frame.getTimestamp() == -1) {
          java.lang.Exception ex = new java.lang.Exception("Encoded audio requires a timestamp to be specified.");
          throw new java.lang.RuntimeException(ex);
        }

        // Raise frame.
        doRaiseFrame(frame);
      } else {
        // Send to sound reframer context.
        __reframerContext.processFrame(frame, pcmBuffer);
      }
    }

    /// <inheritdoc />
    protected internal override void raiseFrame(MediaFrame mf) {
      // Any frame that is not an AudioFrame fails this cast.
      raiseFrame((AudioFrame)mf);
    }

    /// <inheritdoc />
    protected internal virtual IAudioInputCollection createInputCollection(IAudioOutput output) {
      return new IAudioInputCollection(output);
    }

    /// <inheritdoc />
    protected internal override GardaRaInputCollection createInputCollection(GardaRaOutput imo) {
      return createInputCollection((IAudioOutput)imo);
    }

    // Explicit interface implementation.
    IInput IOutput.getOutput() => this.getOutput();
    IInput[] IOutput.getOutputs() => this.getOutputs();

    /// <summary>
    /// Lets the reframer call the private doRaiseFrame. getId always returns the same fixed string.
    /// </summary>
    internal class FrameDelegate : java.lang.Object, IActionDelegate1, IAction1 {
      private readonly AudioSource _source;

      internal FrameDelegate(AudioSource source) {
        _source = source;
      }

      public virtual void invoke(AudioFrame frame) {
        _source.doRaiseFrame(frame);
      }

      public virtual string getId() {
        return "fm.mitavik.AudioSource.doRaiseFrame";
      }

      /// <summary>
      /// Untyped entry point. The argument must be an AudioFrame.
      /// </summary>
      public virtual void invoke(object obj) {
        invoke((AudioFrame)obj);
      }
    }
  }
}
