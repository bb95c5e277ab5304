/*
 * An AudioBuffer whose getIsPacketized always returns true and which carries RTP packet headers.
 * It takes either one data buffer with one header, or an array of data buffers with an array of
 * headers.
 */
using valmebex.mitavik;

namespace valmebex.mitavik
{
	public class PacketizedAudioBuffer :  global::valmebex.mitavik.AudioBuffer
	{
		public PacketizedAudioBuffer (global::valmebex.mitavik.DataBuffer[] dataBuffers, global::valmebex.mitavik.AudioFormat format, global::valmebex.mitavik.RtpPacketHeader[] rtpHeaders) : base (dataBuffers, format)
		{
			this.setRtpHeaders (rtpHeaders);
		}
		
		public PacketizedAudioBuffer (global::valmebex.mitavik.DataBuffer dataBuffer, global::valmebex.mitavik.AudioFormat format, global::valmebex.mitavik.RtpPacketHeader rtpHeader) : base (dataBuffer, format)
		{
			this.setRtpHeader (rtpHeader);
		}
	
		/// <summary>
		/// createInstance builds through this private constructor, so base-class code that asks for
		/// a fresh instance gets a PacketizedAudioBuffer and the packetized flag is kept.
		/// </summary>
		private PacketizedAudioBuffer ()
		{
		}

		protected internal override global::valmebex.mitavik.MediaBuffer createInstance () 
		{
			return new global::valmebex.mitavik.PacketizedAudioBuffer ();
		}

		internal override bool getIsPacketized ()
		{
			return true;
		}
	}
}
