using System.Runtime.CompilerServices;
using valmebex.mitavik;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using Math = System.Math;
using StringBuilder = System.Text.StringBuilder;

namespace valmebex.mitavik
{
	/// <summary>
	/// A common header followed by chunks. Header bytes 8 to 11 hold a CRC32c over the whole
	/// packet.
	/// </summary>
	internal class SctpPacket : Object
	{
		private static Crc32 __crc32c;

		private SctpChunk[] _chunks;

		private SctpCommonHeader _header;

		private SctpChunk[] _unrecognizedChunksThatShouldBeReportedToSender;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(110)]
		public static SctpPacket parseBytes(byte[] value)
		{
			return parseBytes(value, 0, ArrayExtensions.getLength(value));
		}

		[LineNumberTable(46)]
		public virtual SctpChunk[] getChunks()
		{
			return _chunks;
		}

		[LineNumberTable(50)]
		public virtual SctpCommonHeader getHeader()
		{
			return _header;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 140, 130, 117, 103
		})]
		public static long computeCRC32cForSCTP(byte[] bytes, int offset, int len)
		{
			// The CRC's four bytes are reversed before being read back as a number. This puts them
			// in the opposite order from the other fields written by Binary.
			byte[] array = Binary.toBytes32(__crc32c.compute(bytes, offset, len), false);
			BitAssistant.reverse(array);
			return Binary.fromBytes32(array, 0, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 138, 66, 103, 109, 104, 145, 111,
			223, 2, 3, 99, 235, 58, 234, 73,
			105, 102, 103, 103, 103, 120, 105, 106,
			106, 106
		})]
		private static byte[] getBytes(SctpPacket packet)
		{
			ByteCollection byteCollection = new ByteCollection();
			byte[] bytes = packet.getHeader().getBytes();
			byteCollection.addRange(bytes);
			// A chunk that throws while serializing is logged and left out, and the rest of the
			// packet is still built.
			for (int i = 0; i < ArrayExtensions.getLength(packet.getChunks()); i++)
			{
				try
				{
					byte[] bytes2 = packet.getChunks()[i].getBytes();
					byteCollection.addRange(bytes2);
				}
				catch (System.Exception)
				{
					Log.warn("SCTP could not process chunk.");
				}
			}
			byte[] array = byteCollection.toArray();
			// The checksum field is zeroed while the CRC is computed over the whole array. The
			// result then overwrites those four bytes, matching what verifyCRC32cChecksum expects.
			array[8] = 0;
			array[9] = 0;
			array[10] = 0;
			array[11] = 0;
			byte[] array2 = Binary.toBytes32(SctpPacket.computeCRC32cForSCTP(array, 0, ArrayExtensions.getLength(array)), false);
			array[8] = array2[0];
			array[9] = array2[1];
			array[10] = array2[2];
			array[11] = array2[3];
			return array;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 113, 130, 105, 104, 106
		})]
		public SctpPacket(SctpCommonHeader header, SctpChunk[] chunks)
		{
			setHeader(header);
			setChunks(chunks);
		}

		[LineNumberTable(new byte[]
		{
			159, 109, 66, 104
		})]
		private void setUnrecognizedChunksThatShouldBeReportedToSender(SctpChunk[] value)
		{
			_unrecognizedChunksThatShouldBeReportedToSender = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 128, 162, 106, 107, 99, 99, 104,
			106, 104, 101, 104, 101, 104, 104, 100,
			111, 105, 108, 105, 101, 101, 107, 134,
			101, 106, 110, 139, 106, 164, 139, 102,
			100, 111, 117, 108, 122, 167, 159, 3,
			99, 107
		})]
		public static SctpPacket parseBytes(byte[] value, int startIndex, int length)
		{
			try
			{
				byte[] array = new byte[length];
				BitAssistant.copy(value, startIndex, array, 0, length);
				int num = 0;
				int num2 = 0;
				IntegerHolder integerHolder = new IntegerHolder(num2);
				SctpCommonHeader sctpCommonHeader = SctpCommonHeader.parseBytes(array, integerHolder);
				num2 = integerHolder.getValue();
				SctpCommonHeader sctpCommonHeader2 = sctpCommonHeader;
				if (sctpCommonHeader2 != null)
				{
					num += num2;
					ArrayList arrayList = new ArrayList();
					ArrayList arrayList2 = new ArrayList();
					bool flag = true;
					// Chunks are read until the input ends, a chunk fails to parse, or an
					// unrecognized chunk asks that later chunks be skipped.
					while (num < length && flag)
					{
						IntegerHolder integerHolder2 = new IntegerHolder(num2);
						SctpChunk sctpChunk = SctpChunk.parseBytes(array, num, integerHolder2);
						num2 = integerHolder2.getValue();
						SctpChunk sctpChunk2 = sctpChunk;
						if (sctpChunk2 == null)
						{
							Log.error("SCTP: could not parse chunk.");
							flag = false;
						}
						else
						{
							num += num2;
							if (sctpChunk2.getUnrecognized())
							{
								// Unrecognized chunks flagged for reporting are collected
								// separately so the caller can report them to the sender.
								if (sctpChunk2.getReportToSenderIfItIsNotRecognized() && flag)
								{
									arrayList2.add(sctpChunk2);
								}
								if (sctpChunk2.getDoNotProcessFurtherChunksIfItIsNotRecognized())
								{
									flag = false;
								}
							}
							// Unrecognized chunks still go into the main chunk list.
							arrayList.add(sctpChunk2);
						}
					}
					SctpChunk[] array2 = null;
					// A packet with no chunks yields null. So does a header that fails to parse or
					// any exception.
					if (arrayList != null && ArrayListExtensions.getCount(arrayList) > 0)
					{
						array2 = (SctpChunk[])arrayList.toArray(new SctpChunk[0]);
						SctpPacket sctpPacket = new SctpPacket(sctpCommonHeader2, array2);
						sctpPacket.setUnrecognizedChunksThatShouldBeReportedToSender((SctpChunk[])arrayList2.toArray(new SctpChunk[0]));
						return sctpPacket;
					}
				}
				return null;
			}
			catch (System.Exception)
			{
			}
			Log.debug("SCTP Error: could not read SCTP packet.");
			return null;
		}

		[LineNumberTable(new byte[]
		{
			159, 110, 66, 104
		})]
		public virtual void setHeader(SctpCommonHeader value)
		{
			_header = value;
		}

		[LineNumberTable(new byte[]
		{
			159, 111, 66, 104
		})]
		public virtual void setChunks(SctpChunk[] value)
		{
			_chunks = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(42)]
		public virtual byte[] getBytes()
		{
			return getBytes(this);
		}

		[LineNumberTable(54)]
		public virtual SctpChunk[] getUnrecognizedChunksThatShouldBeReportedToSender()
		{
			return _unrecognizedChunksThatShouldBeReportedToSender;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 108, 98, 108, 103, 104, 104, 104,
			159, 12, 98
		})]
		public static bool verifyCRC32cChecksum(byte[] sctpBytes, int offset, int len)
		{
			try
			{
				// The stored checksum is read first. Its field is then zeroed so the CRC can be
				// recomputed the same way as on the sending side. This changes the caller's
				// buffer.
				long num = Binary.fromBytes32(sctpBytes, 8 + offset, false);
				sctpBytes[8 + offset] = 0;
				sctpBytes[9 + offset] = 0;
				sctpBytes[10 + offset] = 0;
				sctpBytes[11 + offset] = 0;
				return SctpPacket.computeCRC32cForSCTP(sctpBytes, offset, len) == num;
			}
			catch (System.Exception)
			{
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			159, 114, 130, 112
		})]
		static SctpPacket()
		{
			// One CRC32c calculator is shared by all packets.
			__crc32c = new Crc32(Crc32.getCrc32cPolynomial());
		}
	}
}
