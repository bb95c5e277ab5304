/*
 * PCM packetizer built on a pcm.Format made from the config. The constructor that takes an input
 * derives the config from that input, then attaches it.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.pcm
{
	public class Packetizer :  global::valmebex.mitavik.BasicAudioPacketizer
	{
		public Packetizer (global::valmebex.mitavik.AudioConfig config) : base (new global::valmebex.mitavik.pcm.Format (config))
		{
		}

		public Packetizer (global::valmebex.mitavik.IAudioOutput input) : this (input.getConfig ())
		{
			this.addInput (input);
		}
	}
}
