/*
 * Serializes and parses a versioned data message with three parts: a 4-byte preamble, a run of
 * typed header elements, and then either a binary or a UTF-8 text payload. getBytes adds up the
 * payload and element lengths, fills the preamble and copies each element's getBytes output in
 * list order. The preamble holds the version and payload-type fields in byte 0 and the header
 * length in bytes 2–3. After the elements, getBytes appends the payload. parseBytes reverses this:
 * it passes each element to DatamessageheaderElement.parseBytes and advances by the size that call
 * reports. The element list is the only shared state: the typed getters scan it for the first
 * match, and the typed setters replace every element of their type with one appended at the end.
 */
using System;
using IKVM.Attributes;
using valmebex;

namespace valmebex.mitavik
{
	/// <summary>
	/// Each instance holds one payload kind, because each constructor sets only the bytes or only
	/// the string.
	/// </summary>
	internal class DataMessage : java.lang.Object
	{
        /// <summary>
        /// Backing list of header elements; getElements copies it to an array and the setters edit
        /// it in place, so the order here is the order written by getBytes.
        /// </summary>
        [IKVM.Attributes.Signature("Ljava/util/ArrayList<Lfm/mitavik/DatamessageheaderElement;>;")]
		private java.util.ArrayList __elements;
		
		/// <summary>
		/// Binary payload, set only by the buffer constructor.
		/// </summary>
		private DataBuffer _dataBytes;
		
		/// <summary>
		/// Text payload, encoded to UTF-8 only when getBytes runs.
		/// </summary>
		private string _dataString;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 162, 99, 99, 99, 105, 145, 105, 109, 170, 99, 111, 107, 107, 107, 135, 100, 104, 144, 137, 108, 105, 142, 105, 172, 107, 107, 100, 113, 107, 106, 113, 232, 60, 231, 70, 100, 107, 132, 105, 144 })]
        internal virtual DataBuffer getBytes()
		{
			// Total size starts at 4 for the fixed preamble; headerLength also starts at 4 because
			// the declared header length counts the preamble plus all elements. Example: text "hi"
			// with one 7-byte time-to-live element gives length 4+2+7=13 and headerLength 4+7=11.
			int length = 4;
			var utfBytes = (byte[]) null;
			var headerLength = 4;
			// The size calculation checks the binary payload first and looks at the text only when
			// no binary payload is set.
			if (this.getDataBytes() != null)
			{
				length += this.getDataBytes().getLength();
			}
			else
			{
				if (this.getDataString() != null)
				{
					// The encoded bytes are kept so the text is encoded once and reused when the
					// payload is written below.
					utfBytes = Utf8.encode(this.getDataString());
					length += ArrayExtensions.getLength(utfBytes);
				}
			}
			for (var i = 0; i < ArrayExtensions.getLength(this.getElements()); i++)
			{
				var element = this.getElements()[i];
				length += element.getLength();
				headerLength += element.getLength();
			}
			var dataBytes = (DataBuffer) null;
			// Takes a pooled buffer when pooling is available, otherwise allocates a new one of
			// exactly length bytes.
			if (DataBufferPool.getIsSupported())
			{
				dataBytes = DataBufferPool.getInstance().take(length);
			}
			else
			{
				dataBytes = DataBuffer.allocate(length);
			}
			// Byte 0 carries two 4-bit fields that parseBytes reads back: version 1, then the
			// payload type, 1 for text and 0 for binary.
			dataBytes.write4(1, 0, 0);
			if (this.getDataString() != null)
			{
				dataBytes.write4(1, 0, 4);
			}
			else
			{
				if (this.getDataBytes() != null)
				{
					dataBytes.write4(0, 0, 4);
				}
			}
			// Byte 1 is written as zero, and bytes 2–3 hold headerLength, which parseBytes uses as
			// the payload's start offset.
			dataBytes.write8(0, 1);
			dataBytes.write16(headerLength, 2);
			// Elements are packed back to back from offset 4, each moving the cursor by its own
			// getLength, which has to match the size of its getBytes output.
			var elementIndex = 4;
			for (var i = 0; i < ArrayExtensions.getLength(this.getElements()); i++)
			{
				var element = this.getElements()[i];
				var elementLength = element.getLength();
				dataBytes.write(element.getBytes(), elementIndex);
				elementIndex += elementLength;
			}
			// The payload goes right after the last element, where elementIndex now equals
			// headerLength.
			if (utfBytes != null)
			{
				dataBytes.writeBytes(utfBytes, elementIndex);
				return dataBytes;
			}
			if (this.getDataBytes() != null)
			{
				dataBytes.write(this.getDataBytes(), elementIndex);
			}
			return dataBytes;
		}
		[LineNumberTable(new byte[]
		{
			159,
			99,
			130,
			104
		})]
		private void setDataString(string value)
		{
			this._dataString = value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			100,
			130,
			104
		})]
		private void setDataBytes(DataBuffer value)
		{
			this._dataBytes = value;
		}
		
		[LineNumberTable(75)]
		public virtual DataBuffer getDataBytes()
		{
			return this._dataBytes;
		}
		
		[LineNumberTable(79)]
		public virtual string getDataString()
		{
			return this._dataString;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(83)]
        internal virtual DatamessageheaderElement[] getElements()
		{
            // Each call returns a new array snapshot of the list, so callers can edit the list
            // while iterating the result.
            return (DatamessageheaderElement[])(object)this.__elements.toArray((object[])new DatamessageheaderElement[0]);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			138,
			66,
			105,
			108,
			106
		})]
		public DataMessage(DataBuffer messageBytes)
		{
            // Starts with no header elements; setElements or the typed setters add them.
            this.__elements = new java.util.ArrayList();
			this.setDataBytes(messageBytes);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			140,
			130,
			105,
			108,
			106
		})]
		public DataMessage(string messageString)
		{
            this.__elements = new java.util.ArrayList();
			this.setDataString(messageString);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			98,
			130,
			100,
			143
		})]
		internal virtual void setElements(DatamessageheaderElement[] value)
		{
			// Appends rather than replaces, so calling twice keeps both batches; a null array is
			// ignored.
			if (value != null)
			{
                ArrayListExtensions.addRange(this.__elements, (object[])value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			121,
			162,
			117,
			111,
			20,
			231,
			69
		})]
		internal virtual int getNumberOfRetransmissions()
		{
			// Returns the count from the first delivery-attempts element, or -1 when the message
			// carries none.
			var elements = this.getElements();
			var length = elements.Length;
			for (var i = 0; i < length; i++)
			{
				var datamessageheaderElement = elements[i];
				if (datamessageheaderElement.getType() == (sbyte) DatamessageheaderType.getDeliveryAttempts())
				{
					return ((DatamessageheaderDeliveryAttemptsElement) datamessageheaderElement).getDeliveryAttempts();
				}
			}
			return -1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			118,
			66,
			117,
			111,
			20,
			231,
			69
		})]
		internal virtual string getRemoteConnectionId()
		{
			// Returns the decoded string from the first connection-ID element, or null when there
			// is none.
			var elements = this.getElements();
			var length = elements.Length;
			for (var i = 0; i < length; i++)
			{
				var datamessageheaderElement = elements[i];
				if (datamessageheaderElement.getType() == (sbyte) DatamessageheaderType.getConnectionId())
				{
					return ((DatamessageheaderConnectionIdElement) datamessageheaderElement).getConnectionId();
				}
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			116,
			98,
			117,
			111,
			20,
			231,
			69
		})]
		internal virtual long getTimeToLive()
		{
			// Returns the value of the first time-to-live element, or -1 when there is none.
			var elements = this.getElements();
			var length = elements.Length;
			for (var i = 0; i < length; i++)
			{
				var datamessageheaderElement = elements[i];
				if (datamessageheaderElement.getType() == (sbyte) DatamessageheaderType.getTimeToLive())
				{
					return ((DatamessageheaderTimeToLiveElement) datamessageheaderElement).getTimeToLive();
				}
			}
			return -1L;
		}
		
		[LineNumberTable(114)]
		internal virtual int getVersion()
		{
			// Matches the version field that getBytes writes and the only version parseBytes
			// accepts.
			return 1;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			113,
			130,
			106,
			101,
			159,
			7,
			106,
			105,
			99,
			100,
			104,
			104,
			100,
			100,
			106,
			106,
			110,
			106,
			101,
			102,
			103,
			102,
			159,
			19,
			101,
			139,
			134,
			100,
			100,
			133,
			111,
			131,
			134,
			111,
			195,
			123,
			163,
			101,
			154
		})]
		internal static DataMessage parseBytes(DataBuffer buffer)
		{
			// Any version other than 1 is rejected with a RuntimeException before anything else is
			// read.
			var version = buffer.read4(0, 0);
			if (version != 1)
			{
				var ex =
					new java.lang.Exception(StringExtensions.format("Cannot parse Liveswitch Data Message of version {0}",
																		(object) IntegerExtensions.toString(
																					java.lang.Integer
                                                                                              .valueOf(version))));
				throw new java.lang.RuntimeException((Exception) ex);
			}
			var headerType = buffer.read4(0, 4);
			// Header length comes from bytes 2–3 and must fit within the buffer; it also marks
			// where the payload begins.
			var headerLength = buffer.read16(2);
			if (headerLength > buffer.getLength())
			{
				throw new java.lang.RuntimeException(StringExtensions.format("Could not parse Data Message. Header length declared to have {0} bytes, while the message has {1} bytes.",
																			(object) IntegerExtensions.toString(java.lang.Integer.valueOf(headerLength)),
																			(object) IntegerExtensions.toString(java.lang.Integer.valueOf(buffer.getLength()))));
			}
			var readLength = 0;
			java.util.ArrayList arrayList = null;
			if (headerLength > 0)
			{
				arrayList = new java.util.ArrayList();
				// int32Field brings each element's consumed size back out through the
				// IntegerHolder; it starts at -1 and is then seeded with the previous element's
				// size.
				var int32Field = -1;
				DatamessageheaderElement element = null;
				// readLength counts element bytes after the 4-byte preamble, so the loop runs
				// while element bytes remain. Example: headerLength 11 with one 7-byte element
				// parses once at offset 4, readLength becomes 7, then 7+4<11 is false and the loop
				// ends.
				while (readLength + 4 < headerLength)
				{
					var integerHolder = new IntegerHolder(int32Field);
					var element2 = DatamessageheaderElement.parseBytes(buffer, 4 + readLength, integerHolder);
					int32Field = integerHolder.getValue();
					// A size below the element's own 3-byte type-and-length prefix cannot be
					// valid, so the message is rejected.
					if (int32Field < 3)
					{
						throw new java.lang.RuntimeException(StringExtensions.format("Could not parse Data Message. Header element declared to have {0} bytes.",
																					(object) IntegerExtensions.toString(java.lang.Integer.valueOf(int32Field))));
					}
					element = element2;
					readLength += int32Field;
					// An element that runs past the declared end of the header makes the whole
					// message invalid.
					if (readLength + 4 > headerLength)
					{
						var totalRead = readLength + 4;
						var ex2 =
							new java.lang.Exception(StringExtensions.format(
																				"Could not parse Data Message. Header length declared to have {0} bytes, while {1} bytes of header length were read.",
																				(object)
																				IntegerExtensions.toString(
																										java.lang.Integer
                                                                                                                    .valueOf(
                                                                                                                         headerLength)),
																				(object)
																				IntegerExtensions.toString(
																										java.lang.Integer
                                                                                                                    .valueOf(
                                                                                                                         totalRead))));
						throw new java.lang.RuntimeException((Exception) ex2);
					}
					if (element != null)
					{
                        arrayList.add((object)element);
					}
				}
			}
			DataMessage dataMessage = null;
			var payloadType = headerType;
			// Payload type 0 becomes a binary view from headerLength onward, and type 1 becomes a
			// UTF-8 string from the same offset; any other type is logged and yields null instead
			// of throwing.
			if (payloadType != 0)
			{

				if (payloadType != 1)
				{
					Log.error(StringExtensions.format("Received a data message with an unknown payload {0}. Will not parse.",
														(object) IntegerExtensions.toString(
																							java.lang.Integer
                                                                                                  .valueOf(headerType))));
					return null;
				}
				dataMessage = new DataMessage(buffer.readUtf8String(headerLength));
			}
			else
			{
				dataMessage = new DataMessage(buffer.subset(headerLength));
			}
			// Elements are attached only when a header was parsed, and they keep the order in
			// which they were read.
			if (arrayList != null)
			{
                dataMessage.setElements((DatamessageheaderElement[])(object)arrayList.toArray((object[])new DatamessageheaderElement[0]));
			}
			return dataMessage;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			96,
			66,
			117,
			111,
			14,
			231,
			69,
			115
		})]
		internal virtual void setNumberOfRetransmissions(int value)
		{
			// Walks a snapshot, so removing from the live list inside the loop does not disturb
			// the iteration. Every existing delivery-attempts element is dropped, then one new
			// element is appended at the end, which moves it after the other element types in the
			// output.
			var elements = this.getElements();
			var length = elements.Length;
			DatamessageheaderElement datamessageheaderElement;
			for (var i = 0; i < length; i++)
			{
				datamessageheaderElement = elements[i];
				if (datamessageheaderElement.getType() == (sbyte) DatamessageheaderType.getDeliveryAttempts())
				{
                    this.__elements.remove((object)datamessageheaderElement);
				}
			}
            this.__elements.add((object)new DatamessageheaderDeliveryAttemptsElement(value));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			94,
			98,
			117,
			111,
			14,
			231,
			69,
			115
		})]
		internal virtual void setRemoteConnectionId(string value)
		{
			// Same replace-all-then-append pattern as setNumberOfRetransmissions, applied to
			// connection-ID elements.
			var elements = this.getElements();
			var length = elements.Length;
			DatamessageheaderElement datamessageheaderElement;
			for (var i = 0; i < length; i++)
			{
				datamessageheaderElement = elements[i];
				if (datamessageheaderElement.getType() == (sbyte) DatamessageheaderType.getConnectionId())
				{
                    this.__elements.remove((object)datamessageheaderElement);
				}
			}
            this.__elements.add((object)new DatamessageheaderConnectionIdElement(value));
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			92,
			130,
			117,
			111,
			14,
			231,
			69,
			115
		})]
		internal virtual void setTimeToLive(long value)
		{
			// Same replace-all-then-append pattern, applied to time-to-live elements.
			var elements = this.getElements();
			var length = elements.Length;
			DatamessageheaderElement datamessageheaderElement;
			for (var i = 0; i < length; i++)
			{
				datamessageheaderElement = elements[i];
				if (datamessageheaderElement.getType() == (sbyte) DatamessageheaderType.getTimeToLive())
				{
                    this.__elements.remove((object)datamessageheaderElement);
				}
			}
            this.__elements.add((object)new DatamessageheaderTimeToLiveElement(value));
		}
		
		[LineNumberTable(7)]
		static DataMessage()
		{
			_intUnset = -1;
		}
		internal static int _intUnset;
		
	}
}
