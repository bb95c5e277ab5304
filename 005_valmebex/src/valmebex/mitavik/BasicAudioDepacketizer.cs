namespace valmebex.mitavik
{
	using System;

	public class BasicAudioDepacketizer : AudioDepacketizer
	{
		/// <summary>
		/// Performs generic audio frame depacketization.
		/// </summary>
		/// <param name="frame">The audio frame to process.</param>
		/// <param name="inputBuffer">The audio buffer to process.</param>
		protected internal virtual void doProcessFrame(AudioFrame frame, AudioBuffer inputBuffer)
		{
			// The clone keeps the input's other properties. Its data buffers and format are then
			// set again, so the output carries this stage's output format rather than the input's.
			AudioBuffer audioBuffer=inputBuffer.clone();
			audioBuffer.setDataBuffers(inputBuffer.getDataBuffers());
			audioBuffer.setFormat(getOutputFormat());
			frame.addBuffer(audioBuffer);
			raiseFrame(frame);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicAudioDepacketizer" /> class.
		/// </summary>
		/// <param name="format">The format.</param>
		public BasicAudioDepacketizer(AudioFormat format)
			:base(format)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicAudioDepacketizer" /> class.
		/// </summary>
		/// <param name="input">The input.</param>
		public BasicAudioDepacketizer(IAudioOutput input)
			:base(input)
		{

		}

		protected internal override void doDestroy()
		{
		}

		 public override String getLabel()
		{
			return "Basic Audio Depacketizer";
		}

		protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
		{
			// The casts throw an invalid cast exception if a non-audio frame or buffer reaches
			// this stage.
			doProcessFrame((AudioFrame)mf, (AudioBuffer)mb);
		}
	}
}
