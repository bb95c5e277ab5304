/*
 * Turns one RTP payload of H.264 data into a VideoFragment whose buffer can be joined with the
 * buffers of neighbouring fragments. Packet.wrap parses the payload, and the first and last flags
 * are set from it. The NALUs are then walked twice: once to size a pooled buffer and once to fill
 * it. destroy returns that buffer through free.
 */
using System;
using java.lang;

namespace valmebex.mitavik.h264
{
	public class Fragment : valmebex.mitavik.VideoFragment
	{
		public Fragment(valmebex.mitavik.RtpPacketHeader header, valmebex.mitavik.DataBuffer dataBuffer)
		{
			valmebex.mitavik.h264.Packet packet = valmebex.mitavik.h264.Packet.wrap(dataBuffer);
			if (packet == null)
			{
				java.lang.Exception ex = new java.lang.Exception("Could not parse H.264 packet.");
				throw new java.lang.RuntimeException(ex);
			}
			// Type 28 is the value NaluType names _fuA. A packet of this type carries part of a
			// NALU, so its start and end flags set first and last. Any other type holds whole
			// NALUs and counts as both first and last.
			if (packet.getNaluType() == 28)
			{
				base.setFirst(packet.getFragmentStart());
				base.setLast(packet.getFragmentEnd());
			}
			else
			{
				base.setFirst(true);
				base.setLast(true);
			}
			// This is the sizing pass. For example, a first fragment with one 100-byte NALU needs
			// 4 + 100 = 104 bytes, and a later fragment needs 99.
			int length = 0;
			valmebex.mitavik.h264.Nalu[] nalus = packet.getNalus();
			for (int i = 0; i < nalus.Length; i++)
			{
				valmebex.mitavik.h264.Nalu nalu = nalus[i];
				if (base.getFirst())
				{
					length += valmebex.mitavik.h264.Nalu.getStartCode().getLength();
					length += nalu.getBuffer().getLength();
				}
				else
				{
					// Later pieces drop their first byte so the reassembled NALU keeps a single
					// header. The write pass uses subset(1) to match this count.
					length += nalu.getBuffer().getLength() - 1;
				}
			}
			base.setBuffer(valmebex.mitavik.DataBufferPool.getInstance().take(length));
			int offset = 0;
			valmebex.mitavik.h264.Nalu[] nalusToWrite = packet.getNalus();
			for (int j = 0; j < nalusToWrite.Length; j++)
			{
				valmebex.mitavik.h264.Nalu nalu2 = nalusToWrite[j];
				if (base.getFirst())
				{
					// Each write hands the next free offset back through the holder, and the loop
					// carries that offset forward.
					valmebex.mitavik.IntegerHolder integerHolder = new valmebex.mitavik.IntegerHolder(offset);
					base.getBuffer().write(valmebex.mitavik.h264.Nalu.getStartCode(), offset, integerHolder);
					offset = integerHolder.getValue();
					valmebex.mitavik.IntegerHolder integerHolder2 = new valmebex.mitavik.IntegerHolder(offset);
					base.getBuffer().write(nalu2.getBuffer(), offset, integerHolder2);
					offset = integerHolder2.getValue();
				}
				else
				{
					valmebex.mitavik.IntegerHolder integerHolder3 = new valmebex.mitavik.IntegerHolder(offset);
					base.getBuffer().write(nalu2.getBuffer().subset(1), offset, integerHolder3);
					offset = integerHolder3.getValue();
				}
			}
		}

		public override void destroy()
		{
			base.getBuffer().free();
		}
	}
}
