/*
 * Parses and builds SCTP packets made of a common header followed by chunks, protected by a CRC32c
 * checksum stored at bytes 8 to 11. parseBytes copies the input, parses the header, then reads
 * chunks until the data ends or a chunk says to stop, and it collects unrecognized chunks that ask
 * to be reported. getBytes concatenates the header and chunk bytes, zeros the checksum field,
 * computes the checksum and writes it back. All checksum work goes through one static Crc32
 * instance, built in the static constructor with the CRC32c polynomial.
 */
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
	internal class SctpPacket : Object
	{
		/// <summary>
		/// Shared by every packet and by both the checksum compute and verify paths.
		/// </summary>
		private static Crc32 __crc32c;

		private SctpChunk[] _chunks;

		private SctpCommonHeader _header;

		/// <summary>
		/// Set only by parseBytes. Packets built directly with the constructor leave it null.
		/// </summary>
		private SctpChunk[] _unrecognizedChunksThatShouldBeReportedToSender;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(110)]
		public static SctpPacket parseBytes(byte[] value)
		{
			// Parses the whole array by passing start 0 and the array's full length.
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
			// The CRC is turned into 4 bytes, reversed and read back with the same flag, so the
			// result is the CRC with its byte order swapped. For example, 0x11223344 comes back as
			// 0x44332211.
			byte[] crcBytes = Binary.toBytes32(__crc32c.compute(bytes, offset, len), false);
			BitAssistant.reverse(crcBytes);
			return Binary.fromBytes32(crcBytes, 0, false);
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
			byte[] headerBytes = packet.getHeader().getBytes();
			byteCollection.addRange(headerBytes);
			// A chunk whose getBytes throws is logged and left out, so the packet is still built
			// but without that chunk.
			for (int i = 0; i < ArrayExtensions.getLength(packet.getChunks()); i++)
			{
				try
				{
					byte[] chunkBytes = packet.getChunks()[i].getBytes();
					byteCollection.addRange(chunkBytes);
				}
				catch (System.Exception)
				{
					Log.warn("SCTP could not process chunk.");
				}
			}
			byte[] packetBytes = byteCollection.toArray();
			// The checksum is computed over the packet with this field set to zero, so the field
			// must be cleared first. This requires the header bytes to be at least 12 long.
			packetBytes[8] = 0;
			packetBytes[9] = 0;
			packetBytes[10] = 0;
			packetBytes[11] = 0;
			// The swapped value from computeCRC32cForSCTP is written into the same four bytes that
			// were zeroed.
			byte[] checksumBytes = Binary.toBytes32(SctpPacket.computeCRC32cForSCTP(packetBytes, 0, ArrayExtensions.getLength(packetBytes)), false);
			packetBytes[8] = checksumBytes[0];
			packetBytes[9] = checksumBytes[1];
			packetBytes[10] = checksumBytes[2];
			packetBytes[11] = checksumBytes[3];
			return packetBytes;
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
				// Parsing works on a copy of the requested slice, so all offsets below are
				// relative to startIndex. A bad range or a negative length throws and ends in the
				// catch path.
				byte[] packetBytes = new byte[length];
				BitAssistant.copy(value, startIndex, packetBytes, 0, length);
				int offset = 0;
				int consumed = 0;
				IntegerHolder integerHolder = new IntegerHolder(consumed);
				// The header parser reports through the holder how many bytes it consumed, and
				// chunk parsing starts at that offset.
				SctpCommonHeader sctpCommonHeader = SctpCommonHeader.parseBytes(packetBytes, integerHolder);
				consumed = integerHolder.getValue();
				if (sctpCommonHeader != null)
				{
					offset += consumed;
					ArrayList chunks = new ArrayList();
					ArrayList reportableChunks = new ArrayList();
					bool keepReading = true;
					// The loop stops at the end of the slice, or earlier when a chunk fails to
					// parse or an unrecognized chunk asks for processing to stop.
					while (offset < length && keepReading)
					{
						IntegerHolder integerHolder2 = new IntegerHolder(consumed);
						SctpChunk sctpChunk = SctpChunk.parseBytes(packetBytes, offset, integerHolder2);
						consumed = integerHolder2.getValue();
						// A chunk that cannot be parsed ends the loop, but the chunks read before
						// it are still returned.
						if (sctpChunk == null)
						{
							Log.error("SCTP: could not parse chunk.");
							keepReading = false;
						}
						else
						{
							offset += consumed;
							if (sctpChunk.getUnrecognized())
							{
								if (sctpChunk.getReportToSenderIfItIsNotRecognized() && keepReading)
								{
									reportableChunks.add(sctpChunk);
								}
								// This chunk is still added below, but no chunk after it is read.
								if (sctpChunk.getDoNotProcessFurtherChunksIfItIsNotRecognized())
								{
									keepReading = false;
								}
							}
							// Unrecognized chunks are kept in the packet's chunk list as well as
							// in the reportable list.
							chunks.add(sctpChunk);
						}
					}
					SctpChunk[] chunkArray = null;
					// A header with no chunks after it yields null, not an empty packet.
					if (chunks != null && ArrayListExtensions.getCount(chunks) > 0)
					{
						chunkArray = (SctpChunk[])chunks.toArray(new SctpChunk[0]);
						SctpPacket sctpPacket = new SctpPacket(sctpCommonHeader, chunkArray);
						// The reportable array is always non-null here, though it may be empty.
						sctpPacket.setUnrecognizedChunksThatShouldBeReportedToSender((SctpChunk[])reportableChunks.toArray(new SctpChunk[0]));
						return sctpPacket;
					}
				}
				// Reached when the header fails to parse or no chunks were read. Neither case is
				// logged.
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
				// Verification works in place. It reads the stored checksum and then zeros bytes 8
				// to 11 of the caller's array, so those bytes stay zero after the call.
				long storedChecksum = Binary.fromBytes32(sctpBytes, 8 + offset, false);
				sctpBytes[8 + offset] = 0;
				sctpBytes[9 + offset] = 0;
				sctpBytes[10 + offset] = 0;
				sctpBytes[11 + offset] = 0;
				// The recomputed checksum covers len bytes from offset, so len must span the whole
				// packet for the comparison to hold.
				return SctpPacket.computeCRC32cForSCTP(sctpBytes, offset, len) == storedChecksum;
			}
			catch (System.Exception)
			{
			}
			// Any exception, such as an array too short to hold the checksum field, counts as a
			// failed check.
			return false;
		}

		[LineNumberTable(new byte[]
		{
			159, 114, 130, 112
		})]
		static SctpPacket()
		{
			__crc32c = new Crc32(Crc32.getCrc32cPolynomial());
		}
	}
}
