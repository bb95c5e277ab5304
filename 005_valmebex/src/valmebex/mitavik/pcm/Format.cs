/*
 * PCM AudioFormat for a clock rate and channel count, always marked fixed-bitrate and
 * little-endian. The Ogg recorder reads the endian flag to choose its PCM header code.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik.pcm
{
	public class Format :  global::valmebex.mitavik.AudioFormat
	{
		public Format (System.Int32 clockRate, System.Int32 channelCount) : base (global::valmebex.mitavik.AudioFormat.getPcmName(), clockRate, channelCount)
		{
			this.setIsFixedBitrate(true);
			this.setLittleEndian(true);
		}

		public Format (global::valmebex.mitavik.AudioConfig config) : this (config.getClockRate(),config.getChannelCount())
		{
		}
	}
}
