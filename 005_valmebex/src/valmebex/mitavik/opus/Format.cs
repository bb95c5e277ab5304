/*
 * Opus AudioFormat built from a clock rate and channel count, or from an AudioConfig. The
 * parameterless constructor goes through getDefaultConfig, which combines the default rate of
 * 48000 Hz with the default of two channels.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.opus
{
	public class Format :  global::valmebex.mitavik.AudioFormat
	{
		public Format (global::valmebex.mitavik.AudioConfig config) : this ( config.getClockRate (), config.getChannelCount ())
		{

		}
		
		public Format () : this ( getDefaultConfig ())
		{

		}

		public Format (int clockRate, int channelCount) : base (global::valmebex.mitavik.AudioFormat.getOpusName (), clockRate, channelCount)
		{

		}

		public static global::valmebex.mitavik.AudioConfig getDefaultConfig ()
		{
			return new global::valmebex.mitavik.AudioConfig (getDefaultClockRate (), getDefaultChannelCount ());
		}

		public static int getDefaultClockRate ()
		{
			return 48000;
		}

		public static int getDefaultChannelCount ()
		{
			return 2;
		}
	}
}
