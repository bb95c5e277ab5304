using System;
using ikvm.runtime;
namespace valmebex.mitavik
{
	/// <summary>
	/// One datagram-transport record read from a buffer. Only parse fills the fields; the handshake
	/// fragment, length, sequence and payload fields are set only through their setters.
	/// </summary>
	internal class DtlsMessage : java.lang.Object
	{
		private int _contentType;
		private int _epoch;
		private int _handshakeFragmentLength;
		private int _handshakeFragmentOffset;
		private int _handshakeLength;
		private int _handshakeMessageSequence;
		private byte[] _handshakePayload;
		private int _handshakeType;
		private int _length;
		private DataBuffer _payload;
		private int _protocolVersionMajor;
		private int _protocolVersionMinor;
		private DataBuffer _raw;
		private long _sequenceNumber;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 109, 66, 99, 135, 104, 106, 104, 100, 101, 147, 106 })]
		public static DtlsMessage[] parseMultiple(DataBuffer data)
		{
			// Records are packed back to back, so each parse starts where the previous one ended.
			int position = 0;
			java.util.ArrayList messages = new java.util.ArrayList();
			while (true)
			{
				IntegerHolder positionPlus = new IntegerHolder(position);
				DtlsMessage message = parse(data, position, positionPlus);
				position = positionPlus.getValue();
				// A null result means fewer bytes remain than a whole record needs. Any trailing
				// partial record is dropped without a signal, and an empty buffer gives an empty
				// array.
				if ((object)message == null)
				{
					return (DtlsMessage[])(object[])messages.toArray((object[])new DtlsMessage[0]);
				}
				messages.@add((object)message);
			}
		}
		
		// <summary>
		// The type of content carried by this message (see <c1>DtlsContentType</c1>).
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(24)]
		public virtual int getContentType()
		{
			return _contentType;
		}
		
		// <summary>
		// The handshake type of the message (see <c1>DtlsHandshakeType</c1>).
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(52)]
		public virtual int getHandshakeType()
		{
			return _handshakeType;
		}
		
		// <summary>
		// The raw data for this message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(72)]
		public virtual DataBuffer getRaw()
		{
			return _raw;
		}
		
		// <summary>
		// Creates an instance of the <c1>DtlsMessage</c1> class.
		
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 137, 66, 105 })]
		public DtlsMessage() : base()
		{
		}
		
		// <summary>
		// Sets the raw data for this message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 94, 162, 104 })]
		public virtual void setRaw(DataBuffer value)
		{
			_raw = value;
		}
		
		// <summary>
		// Sets the content type of the message (see <c1>DtlsContentType</c1>).
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 106, 162, 104 })]
		public virtual void setContentType(int value)
		{
			_contentType = value;
		}
		
		// <summary>
		// Sets the major DTLS protocol version supported by this message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 96, 162, 104 })]
		public virtual void setProtocolVersionMajor(int value)
		{
			_protocolVersionMajor = value;
		}
		
		// <summary>
		// Sets the minor DTLS protocol version supported by this message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 95, 162, 104 })]
		public virtual void setProtocolVersionMinor(int value)
		{
			_protocolVersionMinor = value;
		}
		
		// <summary>
		// Sets the DTLS epoch of the message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 105, 162, 104 })]
		public virtual void setEpoch(int value)
		{
			_epoch = value;
		}
		
		// <summary>
		// Sets the DTLS sequence number of the message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 93, 162, 104 })]
		public virtual void setSequenceNumber(long value)
		{
			_sequenceNumber = value;
		}
		
		// <summary>
		// Sets the length of the message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 98, 162, 104 })]
		public virtual void setLength(int value)
		{
			_length = value;
		}
		
		// <summary>
		// The length of the message (excluding the 13-byte DTLS header).
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(56)]
		public virtual int getLength()
		{
			return _length;
		}
		
		// <summary>
		// Sets the payload of the message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 97, 162, 104 })]
		public virtual void setPayload(DataBuffer value)
		{
			_payload = value;
		}
		
		// <summary>
		// The payload of the message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(60)]
		public virtual DataBuffer getPayload()
		{
			return _payload;
		}
		
		// <summary>
		// Sets the handshake type of the message (see <c1>DtlsHandshakeType</c1>).
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 99, 162, 104 })]
		public virtual void setHandshakeType(int value)
		{
			_handshakeType = value;
		}
		
		// <summary>
		// Parses a message from a <c1>DataBuffer</c1> from a specific position.
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 122, 66, 109, 104, 131, 111, 108, 104, 131, 103, 111, 104, 106, 105, 104, 105, 108, 106, 105, 105, 108, 106, 105, 105, 108, 106, 105, 105, 108, 106, 105, 105, 108, 106, 105, 116, 107, 110, 105, 100, 106, 110, 106, 105, 99, 136, 104 })]
		public static DtlsMessage parse(DataBuffer data, int offset, IntegerHolder offsetPlus)
		{
			// Every record starts with a 13-byte header: type 1, major 1, minor 1, epoch 2,
			// sequence 6, length 2.
			if (data.getLength() < offset + 13)
			{
				// On failure offsetPlus keeps the start offset, so a caller looping on it does not
				// advance past unread bytes.
				offsetPlus.setValue(offset);
				return null;
			}
			// Reads the length field at header byte 11 without advancing the offset. For example,
			// a length of 32 gives a complete record of 45 bytes.
			int messageCompleteLength = 13 + data.read16(offset + 11);
			// The declared payload must be fully present before any field is read.
			if (data.getLength() < offset + messageCompleteLength)
			{
				offsetPlus.setValue(offset);
				return null;
			}
			DtlsMessage message = new DtlsMessage();
			// Raw covers the header and payload together and is taken before the offset starts
			// moving.
			message.setRaw(data.subset(offset, messageCompleteLength));
			int contentType = data.read8(offset, offsetPlus);
			offset = offsetPlus.getValue();
			message.setContentType(contentType);
			int protocolVersionMajor = data.read8(offset, offsetPlus);
			offset = offsetPlus.getValue();
			message.setProtocolVersionMajor(protocolVersionMajor);
			int protocolVersionMinor = data.read8(offset, offsetPlus);
			offset = offsetPlus.getValue();
			message.setProtocolVersionMinor(protocolVersionMinor);
			int epoch = data.read16(offset, offsetPlus);
			offset = offsetPlus.getValue();
			message.setEpoch(epoch);
			// The 48-bit sequence number can exceed an int, hence the long.
			long sequenceNumber = data.read48(offset, offsetPlus);
			offset = offsetPlus.getValue();
			message.setSequenceNumber(sequenceNumber);
			int length = data.read16(offset, offsetPlus);
			offset = offsetPlus.getValue();
			message.setLength(length);
			// The payload starts right after the 13-byte header and is exactly the declared
			// length.
			message.setPayload(data.subset(offset, message.getLength()));
			// This moves the offset to the first byte of the next record, which offsetPlus reports
			// on success.
			offset += message.getLength();
			if (message.getContentType() == global::valmebex.mitavik.DtlsContentType.getHandshake())
			{
				DataBuffer payload = message.getPayload();
				int payloadOffset = 0;
				IntegerHolder payloadOffsetPlus = new IntegerHolder(payloadOffset);
				// For handshake records, the handshake type is the first payload byte.
				int handshakeType = payload.read8(payloadOffset, payloadOffsetPlus);
				payloadOffset = payloadOffsetPlus.getValue();
				message.setHandshakeType(handshakeType);
			}
			else
			{
				// Non-handshake records get -1 so the field is never mistaken for a real handshake
				// type.
				message.setHandshakeType(-1);
			}
			offsetPlus.setValue(offset);
			return message;
		}
		
		// <summary>
		// The DTLS epoch of the message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(28)]
		public virtual int getEpoch()
		{
			return _epoch;
		}
		
		// <summary>
		// The DTLS sequence number of the message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(76)]
		public virtual long getSequenceNumber()
		{
			return _sequenceNumber;
		}
		
		// <summary>
		// The length of the handshake fragment in this message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(32)]
		public virtual int getHandshakeFragmentLength()
		{
			return _handshakeFragmentLength;
		}
		
		// <summary>
		// The offset of the handshake fragment in this message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(36)]
		public virtual int getHandshakeFragmentOffset()
		{
			return _handshakeFragmentOffset;
		}
		
		// <summary>
		// The length of the handshake part of the message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(40)]
		public virtual int getHandshakeLength()
		{
			return _handshakeLength;
		}
		
		// <summary>
		// The sequence number of the handshake message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(44)]
		public virtual int getHandshakeMessageSequence()
		{
			return _handshakeMessageSequence;
		}
		
		// <summary>
		// The handshake payload of the message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(48)]
		public virtual byte[] getHandshakePayload()
		{
			return _handshakePayload;
		}
		
		// <summary>
		// The major DTLS protocol version supported by this message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(64)]
		public virtual int getProtocolVersionMajor()
		{
			return _protocolVersionMajor;
		}
		
		// <summary>
		// The minor DTLS protocol version supported by this message.
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(68)]
		public virtual int getProtocolVersionMinor()
		{
			return _protocolVersionMinor;
		}
		
		// <summary>
		// Sets the length of the handshake fragment in this message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 104, 162, 104 })]
		public virtual void setHandshakeFragmentLength(int value)
		{
			_handshakeFragmentLength = value;
		}
		
		// <summary>
		// Sets the offset of the handshake fragment in this message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 103, 162, 104 })]
		public virtual void setHandshakeFragmentOffset(int value)
		{
			_handshakeFragmentOffset = value;
		}
		
		// <summary>
		// Sets the length of the handshake part of the message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 102, 162, 104 })]
		public virtual void setHandshakeLength(int value)
		{
			_handshakeLength = value;
		}
		
		// <summary>
		// Sets the sequence number of the handshake message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 101, 162, 104 })]
		public virtual void setHandshakeMessageSequence(int value)
		{
			_handshakeMessageSequence = value;
		}
		
		// <summary>
		// Sets the handshake payload of the message.
		
		// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 100, 162, 104 })]
		public virtual void setHandshakePayload(byte[] value)
		{
			_handshakePayload = value;
		}
		
		// <summary>
		// Outputs the message as a string.
		// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 92, 162, 103, 115, 110, 157, 127, 77 })]
		public override string toString()
		{
			java.lang.StringBuilder strBuilder = new java.lang.StringBuilder();
			StringBuilderExtensions.append(strBuilder, global::valmebex.mitavik.DtlsContentType.getDisplayName(getContentType()));
			// The handshake type is appended only for handshake records, because others hold -1.
			if (getContentType() == global::valmebex.mitavik.DtlsContentType.getHandshake())
			{
				StringBuilderExtensions.append(strBuilder, StringExtensions.concat(" - ", global::valmebex.mitavik.DtlsHandshakeType.getDisplayName(getHandshakeType())));
			}
			StringBuilderExtensions.append(strBuilder, StringExtensions.concat(new string[] { " (epoch: ", global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(getEpoch())), "; sequence number: ", global::valmebex.mitavik.LongExtensions.toString(java.lang.Long.valueOf(getSequenceNumber())), "; length: ", global::valmebex.mitavik.IntegerExtensions.toString(java.lang.Integer.valueOf(getLength())), ")" }));
			return strBuilder.toString();
		}
	}
}
