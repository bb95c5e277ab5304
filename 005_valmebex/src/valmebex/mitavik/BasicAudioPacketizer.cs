namespace valmebex.mitavik
{
	using System;

	public class BasicAudioPacketizer : AudioPacketizer
	{
		/// <summary>
		/// Performs generic audio frame packetization.
		/// </summary>
		/// <param name="frame">The audio frame to process.</param>
		/// <param name="inputBuffer">The audio buffer to process.</param>
		protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer) {
      var length = inputBuffer.getDataBuffers();
      // The header array has one slot per data buffer, so an input with no data buffers gives an
      // empty header array.
      var outputBuffer = new PacketizedAudioBuffer(length, (AudioFormat)inputBuffer.getFormat(), new RtpPacketHeader[length.Length]);
      // This replaces the input's format, passed to the constructor, with this stage's output
      // format.
      outputBuffer.setFormat(getOutputFormat());
      var packetized = outputBuffer;
      frame.addBuffer(packetized);
      raiseFrame(frame);
    }

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicAudioPacketizer" /> class.
		/// </summary>
		/// <param name="input">The input.</param>
    public BasicAudioPacketizer(IAudioOutput input)
      :base(input)
		{
		}

    public BasicAudioPacketizer(AudioFormat format)
      : base(format)
    {
    }

    public BasicAudioPacketizer(AudioFormat inputFormat, AudioFormat outputFormat)
      : base(inputFormat, outputFormat)
    {
    }

    protected internal override void doDestroy()
		{
		}

		/// <summary>
		/// Gets the label.
		/// </summary>
		 public override String getLabel()
		{
			return "Basic Audio Packetizer";
		}
    
		protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
		{
			// The casts throw an invalid cast exception if a non-audio frame or buffer reaches
			// this stage.
			doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);
		}
	}
}
