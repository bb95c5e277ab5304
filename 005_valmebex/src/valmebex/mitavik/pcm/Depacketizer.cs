/*
 * PCM depacketizer whose format comes from a config. Given an input, it first copies that input's
 * config and then attaches the input.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.pcm
{
	public class Depacketizer :  global::valmebex.mitavik.BasicAudioDepacketizer
	{
		public Depacketizer (global::valmebex.mitavik.AudioConfig config) : base (new global::valmebex.mitavik.pcm.Format (config))
		{

		}

		public Depacketizer (global::valmebex.mitavik.IAudioOutput input) : this (input.getConfig ())
		{
			this.addInput ( input);
		}
	}
}
