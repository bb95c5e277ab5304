/*
 * Base type for SCTP chunks and the entry point for parsing them. parseBytes copies the packet
 * from startIndex onward, then dispatches on the first byte to the matching chunk class. Unknown
 * types fall back to a generic chunk, and each parser reports the bytes it consumed through
 * offsetPlus. Subclasses set their type through the protected setter and supply getBytes. Static
 * helpers pad serialised data to 4-byte boundaries, and the two high bits of the type decide how
 * an unrecognized chunk is treated.
 */
namespace valmebex.mitavik
{
	internal abstract class SctpChunk : java.lang.Object
	{
		private valmebex.mitavik.ScheduledItem _resendScheduledItem;
		private int _type;
		private bool _unrecognized;

		public abstract byte[] getBytes();

		/// <summary>
		/// Returns the bytes needed to reach the next multiple of 4: len 5 gives 3, and len 8 gives
		/// 0.
		/// </summary>
		public static int calculatePaddingBytes(int len) {
			return ((len % 4) == 0 ? 0 : (4 - (len % 4)));
		}
		public static valmebex.mitavik.SctpChunk parseBytes(byte[] value, int startIndex, valmebex.mitavik.IntegerHolder offsetPlus)
		{
			byte[] bytes;

			try
			{
				// A startIndex past the end gives a negative size, which throws and lands in the
				// catch. The copy lets each chunk parser index from 0.
				bytes = new byte[valmebex.mitavik.ArrayExtensions.getLength(value) - startIndex];
				valmebex.mitavik.BitAssistant.copy(value, startIndex, bytes, 0, valmebex.mitavik.ArrayExtensions.getLength(bytes));
			}
			catch (System.Exception)
			{
				valmebex.mitavik.Log.error("SCTP: could not read SCTP packet");
				offsetPlus.setValue (0);
				return null;
			}

			// Each test compares the first byte against a code from SctpChunkType, and the first
			// match wins.
			if (bytes[0] == valmebex.mitavik.SctpChunkType.getAbort())
			{
				return valmebex.mitavik.SctpAbortChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getCookieAck())
			{
				return valmebex.mitavik.SctpCookieAckChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getCookieEcho())
			{
				return valmebex.mitavik.SctpCookieEchoChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getData())
			{
				return valmebex.mitavik.SctpDataChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getError())
			{
				return valmebex.mitavik.SctpErrorChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getHeartbeat())
			{
				return valmebex.mitavik.SctpHeartbeatChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getHeartbeatAck())
			{
				return valmebex.mitavik.SctpHeartbeatAckChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getInitiation())
			{
				return valmebex.mitavik.SctpInitChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getInitiationAck())
			{
				return valmebex.mitavik.SctpInitAckChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getSack())
			{
				return valmebex.mitavik.SctpSackChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getShutdown())
			{
				return valmebex.mitavik.SctpShutdownChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getShutdownAck())
			{
				return valmebex.mitavik.SctpShutdownAckChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getShutdownComplete())
			{
				return valmebex.mitavik.SctpShutdownCompleteChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getPad())
			{
				return valmebex.mitavik.SctpPadChunk.parseBytes(bytes, offsetPlus);
			}
			else if (bytes[0] == valmebex.mitavik.SctpChunkType.getForwardCumulativeTSN())
			{
				return valmebex.mitavik.SctpForwardTsnChunk.parseBytes(bytes, offsetPlus);
			}
			else
			{
				// The code is logged as a signed byte, so 0x84 prints as -124.
				valmebex.mitavik.Log.debug("SCTP received unrecognized chunk type " + ((sbyte)bytes[0]).ToString());
				return valmebex.mitavik.SctpGenericChunk.parseBytes(bytes, offsetPlus);
			}
		}

		public virtual valmebex.mitavik.ScheduledItem getResendScheduledItem()
		{
			return _resendScheduledItem;
		}
		public virtual int getType()
		{
			return _type;
		}
		public virtual bool getUnrecognized()
		{
			return _unrecognized;
		}

		protected internal SctpChunk()
		{
		}

		public virtual void setResendScheduledItem(valmebex.mitavik.ScheduledItem value)
		{
			_resendScheduledItem = value;
		}
		protected internal virtual void setType(int value)
		{
			_type = value;
		}
		protected internal virtual void setUnrecognized(bool value)
		{
			_unrecognized = value;
		}

		public static void addPadding(valmebex.mitavik.ByteCollection bytes)
		{
			var padding = valmebex.mitavik.SctpChunk.calculatePaddingBytes(bytes.getCount());
			// A new byte array is zero-filled, so the padding is zero bytes.
			bytes.addRange(new byte[padding]);
		}

		public virtual bool getDoNotProcessFurtherChunksIfItIsNotRecognized()
		{
			// True when the top bit of the type is clear: 0x40 gives true, and 0x84 gives false.
			return !((getType() & 0x80) == 0x80);
		}
		public virtual bool getReportToSenderIfItIsNotRecognized()
		{
			// Tests bit 0x40: 0xC1 gives true, and 0x84 gives false.
			return (getType() & 0x40) == 0x40;
		}
	}
}
