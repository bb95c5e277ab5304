/*
 * Parses and builds RTP packets over a byte buffer (DataBuffer), laid out as in the field comments
 * below. wrap checks that an incoming buffer is a usable packet, and the constructors build a new
 * one around a payload. Each header field has a getter that reads the bits the first time and
 * caches them behind a sentinel (-1, or a separate Valid flag for booleans), and a setter that
 * writes to the buffer and updates the cache. Changes that alter the header's size, such as the
 * CSRC list or the header extension, go through the resizeFor helpers, which resize the buffer and
 * then rewrite the count or length fields. The offset and length getters at the end derive every
 * position from those fields.
 */
using System;
using System.Runtime.CompilerServices;
using valmebex.mitavik;

namespace valmebex.mitavik
{
	// packet   = version | p | x | cc | m | pt | sequenceNumber | timestamp | synchronizationSource | csrcs | headerExtension? | payload | padding?
	// version  = 2 bits
	// p        = 1 bit
	// x        = 1 bit
	// cc       = 4 bits
	// m        = 1 bit
	// pt       = 7 bits
	// sequenceNumber = 16 bits >= 0
	// timestamp      = 32 bits >= 0
	// synchronizationSource = 32 bits
	// csrc          += 32 bits

	// only when x == 1: headerExtension = headerExtensionId | headerExtensionLength | ext
	// headerExtensionId     = 16 bits
	// headerExtensionLength = 16 bits
	// ext                   = headerExtensionLength octets

	// only when p == 1: padding = 0..paddingLength-1 octets | paddingLength
	// paddingLength = 8 bits; if paddingLength == 0 then p should be 0

	// http://www.freesoft.org/CIE/RFC/1889/9.htm

	public class RtpPacket : java.lang.Object
	{
		private DataBuffer _buffer;
		public virtual DataBuffer getBuffer()
		{
			return _buffer;
		}
		private void setBuffer(DataBuffer value)
		{
			_buffer = value;
		}

		/// <summary>
		/// Returns null instead of throwing when the buffer can't be read as a packet. The checks
		/// run in an order where each one relies on the earlier ones. The fixed-length check comes
		/// first so that the later reads of bytes 0 and 1 stay inside the buffer. Version must be
		/// 2, and payload types 72 to 85 are rejected. Then, in turn, the extension's 4-byte
		/// id/length header, the extension length, the whole header and the header plus padding
		/// must each fit the buffer length.
		/// </summary>
		public static RtpPacket wrap(DataBuffer buffer)
		{
			if (buffer.getLength() < getFixedHeaderLength())
			{
				return null;
			}

			RtpPacket packet = new RtpPacket();
			packet.setBuffer(buffer);

			if (packet.getVersion() != 2)
			{
				return null;
			}

			if (packet.getPayloadType() >= 72 && packet.getPayloadType() <= 85)
			{
				return null;
			}

			if (packet.getHeaderExtensionOffset() + (packet.getExtension() ? 4 : 0) > buffer.getLength())
			{
				return null;
			}

			if (packet.getHeaderExtensionLength() > buffer.getLength())
			{
				return null;
			}

			if (packet.getHeaderLength() > buffer.getLength())
			{
				return null;
			}

			if (packet.getHeaderLength() + packet.getPaddingLength() > buffer.getLength())
			{
				return null;
			}

			return packet;
		}

		/// <summary>
		/// Sets every cache to its "not yet read" state so that each getter reads from the buffer
		/// on first use. The buffer must then be set, as wrap does, before any getter is called.
		/// </summary>
		public RtpPacket()
		{
			__version = -1;
			__padding = false;
			__paddingValid = false;
			__paddingLength = -1;
			__extension = false;
			__extensionValid = false;
			__contributingSourceCount = -1;
			__marker = false;
			__markerValid = false;
			__payloadType = -1;
			__sequenceNumber = -1;
			__timestamp = -1L;
			__synchronizationSource = -1L;
			__contributingSources = null;
			__headerExtensionId = -1;
			__headerExtensionLength = -1;
			__headerExtension = null;
			__header = null;
		}

		/// <summary>
		/// Allocates 12 header bytes plus the payload and copies the payload in after the fixed
		/// header. For example, a 160-byte payload gives a 172-byte buffer with the payload at
		/// offset 12. Only the version is set here; the CSRC count and the extension bit are read
		/// from the new buffer.
		/// </summary>
		public RtpPacket(DataBuffer payload)
		{
			__version = -1;
			__padding = false;
			__paddingValid = false;
			__paddingLength = -1;
			__extension = false;
			__extensionValid = false;
			__contributingSourceCount = -1;
			__marker = false;
			__markerValid = false;
			__payloadType = -1;
			__sequenceNumber = -1;
			__timestamp = -1L;
			__synchronizationSource = -1L;
			__contributingSources = null;
			__headerExtensionId = -1;
			__headerExtensionLength = -1;
			__headerExtension = null;
			__header = null;
			setBuffer(DataBuffer.allocate(payload.getLength() + RtpPacket.getFixedHeaderLength(), false));
			getBuffer().write(payload, RtpPacket.getFixedHeaderLength());
			setVersion(2);
		}

		/// <summary>
		/// Holds -1 until the version bits of byte 0 are first read; the other int and long caches
		/// below use the same sentinel.
		/// </summary>
		private int __version;
		public virtual int getVersion()
		{
			if (__version == -1)
			{
				__version = getBuffer().read2(0, 0);
			}

			return __version;
		}

		/// <summary>
		/// The setter writes only when the value differs from the cache, so setting the value
		/// already cached costs no buffer write.
		/// </summary>
		public virtual void setVersion(int value)
		{
			if (__version != value)
			{
				getBuffer().write2(value, 0, 0);
				__version = value;
			}
		}

		private int __payloadType;
		public virtual int getPayloadType()
		{
			if (__payloadType == -1)
			{
				__payloadType = getBuffer().read7(1, 1);
			}

			return __payloadType;
		}

		public virtual void setPayloadType(int value)
		{
			if (__payloadType != value)
			{
				getBuffer().write7(value, 1, 1);
				__payloadType = value;
			}
		}

		private long[] __contributingSources;
		/// <summary>
		/// Reads one 32-bit value per CSRC, starting at offset 12 and stepping 4 bytes each time.
		/// If any read fails, the method returns null without caching, so a later call tries again.
		/// </summary>
		public virtual long[] getContributingSources()
		{
			if (__contributingSources == null)
			{
				int offset = getContributingSourcesOffset();

				long[] value = new long[getContributingSourceCount()];
				for (int i = 0; i < getContributingSourceCount(); i++)
				{
					long newValue = 0L;
					LongHolder newValueHolder = new LongHolder(newValue);
					bool success = getBuffer().tryRead32(offset, newValueHolder);
					newValue = newValueHolder.getValue();
					if (success)
					{
						offset = offset + 4;
						value[i] = newValue;
					}
					else
					{
						Log.error("Could not read contributing source from buffer.");
						return null;
					}
				}

				__contributingSources = value;
			}

			return __contributingSources;
		}

		/// <summary>
		/// A null argument is treated as an empty list. The check against the cache compares array
		/// references, so passing the same array again after changing its contents writes nothing.
		/// The buffer is resized at the CSRC offset by the change in size before the values are
		/// written. For example, going from 0 to 2 CSRCs grows it by 8 bytes.
		/// </summary>
		public virtual void setContributingSources(long[] value)
		{
			if (value == null)
			{
				value = new long[] {  };
			}
			if (__contributingSources != value)
			{
				resizeForContributingSources(ArrayExtensions.getLength(value));
				int offset = getContributingSourcesOffset();
				for (int i = 0; i < ArrayExtensions.getLength(value); i++)
				{
					getBuffer().write32(value[i], offset);
					offset = offset + 4;
				}
				__contributingSources = value;
			}
		}

		private int __headerExtensionId;
		/// <summary>
		/// Returns 0 when the X bit is clear; otherwise reads the 16-bit id at the start of the
		/// extension.
		/// </summary>
		public virtual int getHeaderExtensionId()
		{
			if (__headerExtensionId == -1)
			{
				__headerExtensionId = getExtension() ? getBuffer().read16(getHeaderExtensionOffset()) : 0;
			}

			return __headerExtensionId;
		}

		/// <summary>
		/// Makes sure an extension exists, keeping its current length, before writing the id.
		/// Without this step, setting an id on a packet with no extension would overwrite payload
		/// bytes and leave the X bit clear.
		/// </summary>
		public virtual void setHeaderExtensionId(int value)
		{
			if (__headerExtensionId != value)
			{
				resizeForHeaderExtension(true, getHeaderExtensionLength(), getHeaderExtensionOffset());
				getBuffer().write16(value, getHeaderExtensionOffset());
				__headerExtensionId = value;
			}
		}

		private bool __marker;
		private bool __markerValid;
		public virtual bool getMarker()
		{
			if (!__markerValid)
			{
				__marker = getBuffer().read1(1, 0);
				__markerValid = true;
			}

			return __marker;
		}

		public virtual void setMarker(bool value)
		{
			int markerValue = (value) ? (1) : (0);
			if (!__markerValid || !Global.equals(java.lang.Boolean.valueOf(__marker), java.lang.Boolean.valueOf(markerValue != 0)))
			{
				getBuffer().write1(markerValue != 0, 1, 0);
				__marker = markerValue != 0;
				__markerValid = true;
			}
		}

		private int __sequenceNumber;
		public virtual int getSequenceNumber()
		{
			if (__sequenceNumber == -1)
			{
				__sequenceNumber = getBuffer().read16(2);
			}

			return __sequenceNumber;
		}

		public virtual void setSequenceNumber(int value)
		{
			if (__sequenceNumber != value)
			{
				getBuffer().write16(value, 2);
				__sequenceNumber = value;
			}
		}

		/// <summary>
		/// Wraps the raw difference into the 16-bit range so that rollover counts as a small step.
		/// For example, sequence 2 after 65534 gives -65532, plus 65536, which is 4. Going the
		/// other way, 65534 after 2 gives 65532, minus 65536, which is -4. A difference of exactly
		/// 32768 or -32768 is returned unchanged.
		/// </summary>
		public static int getSequenceNumberDelta(int sequenceNumber, int lastSequenceNumber)
		{
			int delta = (sequenceNumber - lastSequenceNumber);
			if (delta < -32768)
			{
				delta = delta + 65536;
			}

			if (delta > 32768)
			{
				delta = delta - 65536;
			}

			return delta;
		}

		private long __timestamp;
		public virtual long getTimestamp()
		{
			if (__timestamp == -1L)
			{
				__timestamp = getBuffer().read32(4);
			}

			return __timestamp;
		}

		public virtual void setTimestamp(long value)
		{
			if (__timestamp != value)
			{
				getBuffer().write32(value, 4);
				__timestamp = value;
			}
		}

		private long __synchronizationSource;
		public virtual long getSynchronizationSource()
		{
			if (__synchronizationSource == -1L)
			{
				__synchronizationSource = getBuffer().read32(8);
			}

			return __synchronizationSource;
		}

		public virtual void setSynchronizationSource(long value)
		{
			if (__synchronizationSource != value)
			{
				getBuffer().write32(value, 8);
				__synchronizationSource = value;
			}
		}

		// padding only
		private bool __padding;
		/// <summary>
		/// Booleans need a separate Valid flag because they have no spare value to mark "not read".
		/// </summary>
		private bool __paddingValid;
		public virtual bool getPadding()
		{
			if (!__paddingValid)
			{
				__padding = getBuffer().read1(0, 2);
				__paddingValid = true;
			}

			return __padding;
		}

		public virtual void setPadding(bool value)
		{
			int paddingValue = (value) ? (1) : (0);
			if (!__paddingValid || !Global.equals(java.lang.Boolean.valueOf(__padding), java.lang.Boolean.valueOf(paddingValue != 0)))
			{
				getBuffer().write1(paddingValue != 0, 0, 2);
				__padding = paddingValue != 0;
				__paddingValid = true;
			}
		}

		private int __paddingLength;
		/// <summary>
		/// When the P bit is set, the padding length is the last byte of the whole buffer, and it
		/// counts that byte too. When P is clear, the length is 0.
		/// </summary>
		public virtual int getPaddingLength()
		{
			if (__paddingLength == -1)
			{
				__paddingLength = getPadding() ? getBuffer().read8(getBuffer().getLength() - 1) : 0;
			}

			return __paddingLength;
		}

		/// <summary>
		/// Fills the last value bytes of the buffer with zeros and puts the count in the final
		/// byte. For example, 3 gives the bytes 0, 0, 3. It does not grow the buffer, so the
		/// padding overwrites the existing trailing bytes.
		/// </summary>
		private void setPaddingLength(int value)
		{
			if (__paddingLength != value)
			{
				setPadding(value > 0);
				for (int i = 0; i < value; i++)
				{
					getBuffer().write8((i >= (value - 1)) ? (value) : (0), (getBuffer().getLength() - value) + i);
				}
			}
		}

		// extension only
		private bool __extension;
		private bool __extensionValid;
		public virtual bool getExtension()
		{
			if (!__extensionValid)
			{
				__extension = getBuffer().read1(0, 3);
				__extensionValid = true;
			}

			return __extension;
		}

		private void setExtension(bool value)
		{
			int extensionValue = (value) ? (1) : (0);
			if (!__extensionValid || !Global.equals(java.lang.Boolean.valueOf(__extension), java.lang.Boolean.valueOf(extensionValue != 0)))
			{
				getBuffer().write1(extensionValue != 0, 0, 3);
				__extension = extensionValue != 0;
				__extensionValid = true;
			}
		}

		private int __contributingSourceCount;
		public virtual int getContributingSourceCount()
		{
			if (__contributingSourceCount == -1)
			{
				__contributingSourceCount = getBuffer().read4(0, 4);
			}

			return __contributingSourceCount;
		}

		private void setContributingSourceCount(int value)
		{
			if (__contributingSourceCount != value)
			{
				getBuffer().write4(value, 0, 4);
				__contributingSourceCount = value;
			}
		}

		private int __headerExtensionLength;
		/// <summary>
		/// The length field is stored in 32-bit words and returned here in bytes. It excludes the
		/// 4-byte id/length header. For example, a field value of 2 gives 8.
		/// </summary>
		public virtual int getHeaderExtensionLength()
		{
			if (__headerExtensionLength == -1)
			{
				__headerExtensionLength = getExtension() ? (getBuffer().read16(getHeaderExtensionOffset() + 2) * 4) : 0;
			}

			return __headerExtensionLength;
		}

		/// <summary>
		/// Takes a length in bytes and stores it as words, so a value that is not a multiple of 4
		/// is truncated.
		/// </summary>
		private void setHeaderExtensionLength(int value)
		{
			if (__headerExtensionLength != value)
			{
				getBuffer().write16(value / 4, getHeaderExtensionOffset() + 2);
				__headerExtensionLength = value;
			}
		}

		private DataBuffer __header;
		/// <summary>
		/// The subset is rebuilt whenever its length no longer matches the header length, for
		/// example after CSRCs or an extension are added. The same length check in getPayload does
		/// this for the payload.
		/// </summary>
		public virtual DataBuffer getHeader()
		{
			if (__header == null || __header.getLength() != getHeaderLength())
			{
				__header = getBuffer().subset(0, getHeaderLength());
			}

			return __header;
		}

		private DataBuffer __payload;
		public virtual DataBuffer getPayload()
		{
			if (__payload == null || __payload.getLength() != getPayloadLength())
			{
				__payload = getBuffer().subset(getPayloadOffset(), getPayloadLength());
			}

			return __payload;
		}

		/// <summary>
		/// The first branch applies when the new payload is longer than the whole current buffer.
		/// It takes the header first, then clones the payload into a new buffer and puts the header
		/// in front of it. The second branch appends when the buffer holds only the header.
		/// Otherwise the payload overwrites the bytes at the header length, and the buffer is grown
		/// only when it is too short.
		/// </summary>
		public virtual void setPayload(DataBuffer value)
		{
			if (value.getLength() > getBuffer().getLength())
			{
				DataBuffer header = getHeader();
				setBuffer(value.clone());
				getBuffer().prepend(header);
			}
			else
			{
				if (getBuffer().getLength() == getHeaderLength())
				{
					getBuffer().append(value);
				}
				else
				{
					if ((getHeaderLength() + value.getLength()) > getBuffer().getLength())
					{
						getBuffer().resize(getHeaderLength() + value.getLength());
					}
					getBuffer().write(value, getHeaderLength());
				}
			}

			__payload = value;
		}

		private DataBuffer __headerExtension;
		public virtual DataBuffer getHeaderExtension()
		{
			if (__headerExtension == null)
			{
				__headerExtension = getExtension() ? getBuffer().subset(getHeaderExtensionOffset(), getHeaderExtensionLength()) : null;
			}

			return __headerExtension;
		}

		/// <summary>
		/// The value given must include the extension's 4-byte id/length header, which is why 4 is
		/// subtracted to get the body length. Null removes the extension's bytes and clears the X
		/// bit. The bytes are compared through Global.equals, so an equal extension causes no
		/// rewrite.
		/// </summary>
		public virtual void setHeaderExtension(DataBuffer value)
		{
			if (!Global.equals(getHeaderExtension(), value))
			{
				if (value == null)
				{
					resizeForHeaderExtension(false, 0, getHeaderExtensionOffset());
				}
				else
				{
					resizeForHeaderExtension(true, value.getLength() - 4, getHeaderExtensionOffset());
					getBuffer().write(value, getHeaderExtensionOffset());
				}
				__headerExtension = value;
			}
		}

		/// <summary>
		/// Puts an abs-send-time element, stamped with the scheduler's current time, under the id
		/// the registry assigns. If the packet has an extension, it is parsed and the element is
		/// added to it; otherwise a new one-byte-form extension holding just this element is built.
		/// The result is then written back through setHeaderExtension.
		/// </summary>
		internal virtual void setAbsSendTime(RtpHeaderExtensionRegistry registry)
		{
			int extensionId = registry.registeredIdForRtpHeaderExtensionType(RtpHeaderExtensionType.AbsSendTime);

			RtpHeaderAbsSendTime.ensureInitialized();
			RtpHeaderAbsSendTime absSendTime = new RtpHeaderAbsSendTime(Scheduler.getCurrentTime());
			absSendTime.setId(extensionId);

			RtpHeaderExtension headerExtension = null;
			if (getHeaderExtension() != null)
			{
				headerExtension = RtpHeaderExtension.parseBytes(getHeaderExtension(), registry);
				headerExtension.setAbsSendTime(absSendTime);
			}
			else
			{
				headerExtension = new RtpHeaderExtension(RtpHeaderExtensionForm.OneByte, new RtpHeaderExtensionElement[] { absSendTime });
			}

			setHeaderExtension(headerExtension.getData());
		}

		/// <summary>
		/// Returns -1 both when the packet has no extension and when the extension holds no
		/// abs-send-time element.
		/// </summary>
		internal virtual int obtainAbsSendTime24(RtpHeaderExtensionRegistry registry)
		{
			if (getHeaderExtension() != null)
			{
				RtpHeaderAbsSendTime absSendTime = RtpHeaderExtension.parseBytes(getHeaderExtension(), registry).getAbsSendTime();
				if (absSendTime != null)
				{
					return absSendTime.getAbsSendTime24();
				}
				else
				{
					return -1;
				}
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Does nothing when there is no extension. If removing the element leaves no elements, the
		/// whole extension is dropped, X bit included, instead of leaving an empty block.
		/// </summary>
		internal virtual void removeAbsSendTime(RtpHeaderExtensionRegistry registry)
		{
			RtpHeaderExtension headerExtension = null;
			if (getHeaderExtension() != null)
			{
				headerExtension = RtpHeaderExtension.parseBytes(getHeaderExtension(), registry);
				headerExtension.setAbsSendTime(null);
				if (headerExtension.getExtensionElementCount() == 0)
				{
					setHeaderExtension(null);
				}
				else
				{
					setHeaderExtension(headerExtension.getData());
				}
			}
		}

		/// <summary>
		/// The extension starts right after the CSRCs. For example, with 2 CSRCs it starts at 12 +
		/// 8 = 20.
		/// </summary>
		public virtual int getHeaderExtensionOffset()
		{
			return getContributingSourcesOffset() + getContributingSourcesLength();
		}

		public virtual int getContributingSourcesOffset()
		{
			return getFixedHeaderLength();
		}

		public virtual int getContributingSourcesLength()
		{
			return getContributingSourceCount() * 4;
		}

		/// <summary>
		/// Whatever lies between the header and the trailing padding. For example, a 200-byte
		/// buffer with a 20-byte header and 4 bytes of padding has a 176-byte payload.
		/// </summary>
		public virtual int getPayloadLength()
		{
			if (getBuffer() == null)
			{
				return 0;
			}
			return getBuffer().getLength() - getHeaderLength() - getPaddingLength();
		}

		public virtual int getPayloadOffset()
		{
			return getHeaderLength();
		}

		public virtual int getHeaderLength()
		{
			return getFixedHeaderLength() + getVariableHeaderLength();
		}

		public static int getFixedHeaderLength()
		{
			return 12;
		}

		/// <summary>
		/// Adds 4 bytes for the extension's id/length words only when the X bit is set. For
		/// example, 1 CSRC and an 8-byte extension give 4 + 4 + 8 = 16.
		/// </summary>
		public virtual int getVariableHeaderLength()
		{
			return getContributingSourcesLength() + (getExtension() ? (4 + getHeaderExtensionLength()) : 0);
		}

		/// <summary>
		/// Works out the change in size from the CSRC count still in the header, so the count must
		/// not be written before this resize. It is updated only afterwards.
		/// </summary>
		private void resizeForContributingSources(int newContributingSourceCount)
		{
			int oldContributingSourceCount = getContributingSourceCount();
			int newLength = newContributingSourceCount * 4;
			int oldLength = oldContributingSourceCount * 4;
			getBuffer().resize(getBuffer().getLength() + (newLength - oldLength), getContributingSourcesOffset());
			setContributingSourceCount(newContributingSourceCount);
		}

		/// <summary>
		/// The space an extension takes is 4 plus its body length, or 0 when it is absent. For
		/// example, adding an 8-byte body where there was none grows the buffer by 12 at the
		/// offset. The old length is read before the X bit and length fields are changed. The
		/// length field is written only while the extension exists.
		/// </summary>
		private void resizeForHeaderExtension(bool newExtension, int newHeaderExtensionLength, int offset)
		{
			int newExtensionValue = (newExtension) ? (1) : (0);
			int oldExtensionValue = (getExtension()) ? (1) : (0);
			int oldHeaderExtensionLength = getHeaderExtensionLength();
			int newLength = (newExtensionValue == 0) ? (0) : (4 + newHeaderExtensionLength);
			int oldLength = (oldExtensionValue == 0) ? (0) : (4 + oldHeaderExtensionLength);

			getBuffer().resize(getBuffer().getLength() + (newLength - oldLength), offset);
			setExtension(newExtensionValue != 0);
			if (newExtensionValue != 0)
			{
				setHeaderExtensionLength(newHeaderExtensionLength);
			}
		}

		/// <summary>
		/// Resizes to the payload offset plus the difference between the new and old payload
		/// lengths.
		/// </summary>
		private void resizeForPayload(int newPayloadLength)
		{
			int oldPayloadLength = getPayloadLength();
			getBuffer().resize(getPayloadOffset() + newPayloadLength - oldPayloadLength);
		}
	}
}
