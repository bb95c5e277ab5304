/*
 * A VideoBuffer with a given width and height whose getIsPacketized always returns true and which
 * carries RTP packet headers. It takes either one data buffer with one header, or an array of data
 * buffers with an array of headers. createInstance uses the private parameterless constructor, so
 * new instances stay packetized.
 */
using valmebex.mitavik;
using System;

namespace valmebex.mitavik
{
	public class PacketizedVideoBuffer :  global::valmebex.mitavik.VideoBuffer
	{
		public PacketizedVideoBuffer (System.Int32 width, System.Int32 height, global::valmebex.mitavik.DataBuffer[] dataBuffers, global::valmebex.mitavik.VideoFormat format, global::valmebex.mitavik.RtpPacketHeader[] rtpHeaders) : base (width, height, dataBuffers, format)
		{
			this.setRtpHeaders (rtpHeaders);
		}
		
		private PacketizedVideoBuffer ()
		{
		}

		protected internal override global::valmebex.mitavik.MediaBuffer createInstance () 
		{
			return new global::valmebex.mitavik.PacketizedVideoBuffer ();
		}

		internal override bool getIsPacketized ()
		{
			return true;
		}

		public PacketizedVideoBuffer (System.Int32 width, System.Int32 height, global::valmebex.mitavik.DataBuffer dataBuffer, global::valmebex.mitavik.VideoFormat format, global::valmebex.mitavik.RtpPacketHeader rtpHeader) : base (width, height, dataBuffer, format)
		{
			this.setRtpHeader (rtpHeader);
		}
	}
}
