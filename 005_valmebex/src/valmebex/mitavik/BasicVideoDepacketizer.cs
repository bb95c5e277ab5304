namespace valmebex.mitavik
{
	using System;

	/// <summary>
	/// Represents a generic video depacketizer.
	/// </summary>
	public class BasicVideoDepacketizer : VideoDepacketizer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BasicVideoDepacketizer" /> class.
		/// </summary>
		/// <param name="format">The format.</param>
		public BasicVideoDepacketizer(VideoFormat format)
			:base(format)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BasicVideoDepacketizer" /> class.
		/// </summary>
		/// <param name="input">The input.</param>
		public BasicVideoDepacketizer(IVideoOutput input)
			:base(input)
		{

		}

		/// <summary>
		/// Creates a fragment from RTP.
		/// </summary>
		/// <param name="header"></param>
		/// <param name="dataBuffer"></param>
		/// <returns></returns>
		protected internal override VideoFragment doCreateFragment(RtpPacketHeader header, DataBuffer dataBuffer)
		{
			// Every packet becomes a fragment marked both first and last, so each packet forms a
			// complete frame by itself.
			VideoFragment fragment=new VideoFragment();
			fragment.setFirst(true);
			fragment.setLast(true);
            fragment.setBuffer(dataBuffer);
			return fragment;
		}

		protected internal override void doDestroy()
		{
		}

		public override String getLabel()
		{
			return "Basic Video Depacketizer";
		}

		protected internal override bool isKeyFrame(DataBuffer inputBuffer)
		{
			// Every buffer counts as a key frame, whatever its contents.
			return true;
		}
	}
}
