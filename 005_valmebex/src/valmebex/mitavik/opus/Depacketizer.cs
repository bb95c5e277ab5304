/*
 * Opus depacketizer whose format is built from the given config. The constructor that takes an
 * input copies that input's config before attaching it, and the parameterless one uses the Opus
 * defaults of 48000 Hz and two channels.
 */
using valmebex.mitavik;

namespace valmebex.mitavik.opus
{
	public class Depacketizer :  global::valmebex.mitavik.BasicAudioDepacketizer
	{
		public Depacketizer (global::valmebex.mitavik.AudioConfig config) : base (new global::valmebex.mitavik.opus.Format (config))
		{

		}

		public Depacketizer (global::valmebex.mitavik.IAudioOutput input) : this (input.getConfig ())
		{
			this.addInput ( input);
		}
		
		public Depacketizer () : this (new global::valmebex.mitavik.opus.Format ().getConfig ())
		{

		}

		public override string getLabel ()
		{
			return "Opus Depacketizer";
		}
	}
}
