/*
 * Opus packetizer whose input format follows the given config, while its output format is always
 * the default Opus format of 48000 Hz and two channels. The constructor that takes an input builds
 * from that input's config, then attaches it.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.opus
{
	public class Packetizer :  global::valmebex.mitavik.BasicAudioPacketizer
	{
		public Packetizer (global::valmebex.mitavik.AudioConfig config) : base (new global::valmebex.mitavik.opus.Format (config), new global::valmebex.mitavik.opus.Format ())
		{
		}

		public override string getLabel ()
		{
			return "Opus Packetizer";
		}

		public Packetizer (global::valmebex.mitavik.IAudioOutput input) : this (input.getConfig ())
		{
			this.addInput (input);
		}
		
		public Packetizer () : this (global::valmebex.mitavik.opus.Format.getDefaultConfig ())
		{
		}
	}
}
