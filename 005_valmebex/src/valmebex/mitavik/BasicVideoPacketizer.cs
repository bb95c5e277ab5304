namespace valmebex.mitavik
{
	using System;

	/// <summary>
	/// Represents a generic video packetizer.
	/// </summary>
	public class BasicVideoPacketizer : VideoPacketizer
	{
		/// <summary>
		/// Packetizes a video buffer.
		/// </summary>
		/// <param name="frame">The video frame to process.</param>
		/// <param name="inputBuffer">The video buffer to process.</param>
		protected internal virtual void doProcessFrame(VideoFrame frame, VideoBuffer inputBuffer)
		{
			DataBuffer[] dataBuffers=inputBuffer.getDataBuffers();

			// There is one header slot per data buffer. Width and height come from the input,
			// while the format set next replaces the input's format.
			PacketizedVideoBuffer packetized=new PacketizedVideoBuffer(inputBuffer.getWidth(), inputBuffer.getHeight(), dataBuffers, (VideoFormat)inputBuffer.getFormat(), new RtpPacketHeader[dataBuffers.Length]);
			packetized.setFormat(getOutputFormat());

			// Each chunk gets its own new header with the marker set, which flags every chunk as
			// ending a frame. With zero data buffers, no headers are created.
			for (int i=0; i<packetized.getRtpHeaders().Length; i++)
			{
				RtpPacketHeader rtpHeader=new RtpPacketHeader();
				rtpHeader.setMarker(true);
				packetized.getRtpHeaders()[i]=rtpHeader;
			}

			frame.addBuffer(packetized);
            raiseFrame(frame);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicVideoPacketizer" /> class.
		/// </summary>
		/// <param name="input">The input.</param>
		public BasicVideoPacketizer(IVideoOutput input)
			:base(input)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicVideoPacketizer" /> class.
		/// </summary>
		/// <param name="format">The format.</param>
		public BasicVideoPacketizer(VideoFormat format)
			:base(format)
		{
		}

    public BasicVideoPacketizer(VideoFormat inputFormat, VideoFormat outputFormat)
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
			return "Basic Video Packetizer";
		}

		protected internal override void doProcessFrame(MediaFrame mf, MediaBuffer mb)
		{
			// The casts throw an invalid cast exception if a non-video frame or buffer reaches
			// this stage.
			doProcessFrame((VideoFrame)mf, (VideoBuffer)mb);
		}
	}
}
