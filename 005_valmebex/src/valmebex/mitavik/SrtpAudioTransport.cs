/*
 * Turns a received SRTP payload into an audio frame, applying the format's byte order to the
 * payload before wrapping it.
 */
namespace valmebex.mitavik
{
	internal class SrtpAudioTransport : SrtpTransport
	{
		public SrtpAudioTransport(object lockObject, Transport rtpTransport, Transport rtcpTransport) : base(lockObject, rtpTransport, rtcpTransport)
		{
		}

		public virtual AudioFrame doCreateFrame(RtpPacketHeader header, DataBuffer payload, AudioFormat format)
		{
			payload.setLittleEndian(format.getLittleEndian());
			// Packetized formats keep the RTP header with the payload; other formats wrap only the
			// payload.
			return new AudioFrame(-1, (!format.getIsPacketized()) ? new AudioBuffer(payload, format) : new PacketizedAudioBuffer(payload, format, header));
		}

		public override MediaFrame doCreateFrame(RtpPacketHeader rph, DataBuffer db, MediaFormat mf)
		{
			// The cast throws InvalidCastException if the format is not an AudioFormat.
			return doCreateFrame(rph, db, (AudioFormat)mf);
		}
	}

}
