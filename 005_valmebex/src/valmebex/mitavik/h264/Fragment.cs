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
			// Type 28 covers both FU-A and FU-B, since NaluType folds 29 into 28. Only these carry
			// start and end flags; any other packet is a whole unit.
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
			// The size is summed first so the pooled buffer is taken at its exact length. Example:
			// a first piece holding one 100-byte unit needs 4 + 100 = 104 bytes, and a later piece
			// needs 99.
			int num = 0;
			valmebex.mitavik.h264.Nalu[] array = packet.getNalus();
			valmebex.mitavik.h264.Nalu[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				valmebex.mitavik.h264.Nalu nalu = array2[i];
				if (base.getFirst())
				{
					num += valmebex.mitavik.h264.Nalu.getStartCode().getLength();
					num += nalu.getBuffer().getLength();
				}
				else
				{
					num += nalu.getBuffer().getLength() - 1;
				}
			}
			base.setBuffer(valmebex.mitavik.DataBufferPool.getInstance().take(num));
			int num2 = 0;
			valmebex.mitavik.h264.Nalu[] array3 = packet.getNalus();
			valmebex.mitavik.h264.Nalu[] array4 = array3;
			for (int j = 0; j < array4.Length; j++)
			{
				valmebex.mitavik.h264.Nalu nalu2 = array4[j];
				if (base.getFirst())
				{
					valmebex.mitavik.IntegerHolder integerHolder = new valmebex.mitavik.IntegerHolder(num2);
					base.getBuffer().write(valmebex.mitavik.h264.Nalu.getStartCode(), num2, integerHolder);
					num2 = integerHolder.getValue();
					valmebex.mitavik.IntegerHolder integerHolder2 = new valmebex.mitavik.IntegerHolder(num2);
					base.getBuffer().write(nalu2.getBuffer(), num2, integerHolder2);
					num2 = integerHolder2.getValue();
				}
				else
				{
					valmebex.mitavik.IntegerHolder integerHolder3 = new valmebex.mitavik.IntegerHolder(num2);
					base.getBuffer().write(nalu2.getBuffer().subset(1), num2, integerHolder3);
					num2 = integerHolder3.getValue();
				}
			}
		}

		public override void destroy()
		{
			// Returns the buffer taken from the pool in the constructor.
			base.getBuffer().free();
		}
	}
}
