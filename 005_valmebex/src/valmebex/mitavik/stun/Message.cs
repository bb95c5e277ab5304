/*
 * Reads and writes STUN/TURN messages: a 20-byte header followed by a list of attributes that
 * holds at most one attribute per type value. Parsing runs from readFrom through the header checks
 * to createMessage, which picks a concrete subclass from the method number and message class, and
 * then reads each attribute and stores it through setAttribute. Writing runs from writeTo: it
 * builds the header from getMessageType, getMethod and getPayloadLength, writes the ordinary
 * attributes in list order, and writes message integrity and then fingerprint last. Each of those
 * two is first given a view of the bytes already written. The typed getters and setters are thin
 * wrappers over getAttribute and setAttribute, keyed by Attribute type values.
 */
using System;
using valmebex.mitavik.stun.ice;
using valmebex.mitavik.stun.turn;

using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;

namespace valmebex.mitavik.stun
{
	/// <summary>
	/// Base for every concrete message. Subclasses supply the method number, and this class owns
	/// the header fields and the attribute list. The constructor requires a 12-byte transaction id.
	/// </summary>
	public abstract class Message : java.lang.Object
	{
		/// <summary>
		/// Attributes in insertion order. setAttribute keeps at most one entry per type value, and
		/// writeTo emits the entries in this order, apart from integrity and fingerprint.
		/// </summary>
		[Signature("Ljava/util/ArrayList<Lfm/mitavik/stun/Attribute;>;")]
		private ArrayList _attributeList;

		/// <summary>
		/// Shared cookie bytes, filled once by the static constructor and handed out by
		/// getMagicCookieBytes. The parser and writer compare and write getMagicCookieValue
		/// instead.
		/// </summary>
		private static byte[] _magicCookieBytes;

		/// <summary>
		/// Message class (request, indication, success or error response). writeTo uses it to
		/// choose the two type bits it emits.
		/// </summary>
		private MessageType _messageType;

		/// <summary>
		/// Always 12 bytes when set through the constructor, and written verbatim after the cookie.
		/// readFrom overwrites it with the parsed id.
		/// </summary>
		private DataBuffer _transactionId;

		/// <summary>
		/// Method number written into the second header byte. readFrom keeps only the low four bits
		/// and writeTo may OR in 16, so only values 0 to 15 survive a write/read round trip
		/// unchanged.
		/// </summary>
		public abstract int getMethod();

		/// <summary>
		/// Stores or replaces the transaction-transmit-counter attribute; any earlier one of the
		/// same type is dropped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 171, 162, 106
			})]
		public virtual void setTransactionTransmitCounter(TransactionTransmitCounterAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}
		
		/// <summary>
		/// Replaces any existing username attribute. Like the other setters, it moves the new
		/// attribute to the end of the write order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 163, 98, 106
			})]
		public virtual void setUsername(UsernameAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 201, 98, 106
			})]
		public virtual void setIceControlling(ControllingAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 166, 162, 106
			})]
		public virtual void setUseCandidate(UseCandidateAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 204, 162, 106
			})]
		public virtual void setIceControlled(ControlledAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 187, 162, 106
			})]
		public virtual void setPriority(PriorityAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 193, 162, 106
			})]
		public virtual void setMessageIntegrity(MessageIntegrityAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 206, 98, 106
			})]
		public virtual void setFingerprint(FingerprintAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		/// <summary>
		/// Returns the stored id buffer itself, the same object writeTo copies into the header.
		/// </summary>
		[LineNumberTable(494)]
		public virtual DataBuffer getTransactionId()
		{
			return _transactionId;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 189, 98, 106
			})]
		public virtual void setNonce(NonceAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 179, 98, 106
			})]
		public virtual void setRequestedTransport(RequestedTransportAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 209, 162, 106
			})]
		public virtual void setEvenPort(EvenPortAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 184, 98, 106
			})]
		public virtual void setRealm(RealmAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 182, 162, 106
			})]
		public virtual void setRequestedAddressFamily(RequestedAddressFamilyAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 158, 98, 106
			})]
		public virtual void setXorPeerAddress(XorPeerAddressAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 216, 98, 106
			})]
		public virtual void setData(DataAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		/// <summary>
		/// Fixed 20-byte header plus the summed attribute lengths; for example, attributes of 8 and
		/// 12 bytes give 40. writeTo with an offset holder relies on this to report where the
		/// message ends.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(329)]
		public virtual int getLength()
		{
			return 20 + getPayloadLength();
		}

		/// <summary>
		/// Writes the message starting at the front of the buffer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 153, 98, 107
			})]
		public virtual void writeTo(DataBuffer buffer)
		{
			writeTo(buffer, 0);
			return;
		}
		
		/// <summary>
		/// Returns null when no attribute of that type is present. The cast assumes the attribute
		/// stored under that type value is of the matching class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(539)]
		public virtual XorMappedAddressAttribute getXorMappedAddress()
		{
			return (XorMappedAddressAttribute)(XorMappedAddressAttribute)getAttribute(Attribute.getXorMappedAddressType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(365)]
		public virtual MappedAddressAttribute getMappedAddress()
		{
			return (MappedAddressAttribute)(MappedAddressAttribute)getAttribute(Attribute.getMappedAddressType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(530)]
		public virtual UsernameAttribute getUsername()
		{
			return (UsernameAttribute)(UsernameAttribute)getAttribute(Attribute.getUsernameType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(557)]
		public virtual XorRelayedAddressAttribute getXorRelayedAddress()
		{
			return (XorRelayedAddressAttribute)(XorRelayedAddressAttribute)getAttribute(Attribute.getXorRelayedAddressType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(338)]
		public virtual LifetimeAttribute getLifetime()
		{
			return (LifetimeAttribute)(LifetimeAttribute)getAttribute(Attribute.getLifetimeType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(431)]
		public virtual RealmAttribute getRealm()
		{
			return (RealmAttribute)(RealmAttribute)getAttribute(Attribute.getRealmType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(399)]
		public virtual NonceAttribute getNonce()
		{
			return (NonceAttribute)(NonceAttribute)getAttribute(Attribute.getNonceType());
		}

		/// <summary>
		/// Parses from the front of the buffer and discards the consumed length; returns null on
		/// any rejection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(589)]
		public static Message readFrom(DataBuffer buffer)
		{
			return readFrom(buffer, 0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(256)]
		public virtual DataAttribute getData()
		{
			return (DataAttribute)(DataAttribute)getAttribute(Attribute.getDataType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(548)]
		public virtual XorPeerAddressAttribute getXorPeerAddress()
		{
			return (XorPeerAddressAttribute)(XorPeerAddressAttribute)getAttribute(Attribute.getXorPeerAddressType());
		}

		/// <summary>
		/// Set once by the constructor; no public setter exists, so the class cannot change after
		/// creation.
		/// </summary>
		[LineNumberTable(383)]
		public virtual MessageType getMessageType()
		{
			return _messageType;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(283)]
		public virtual ErrorCodeAttribute getErrorCode()
		{
			return (ErrorCodeAttribute)(ErrorCodeAttribute)getAttribute(Attribute.getErrorCodeType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 199, 162, 106
			})]
		public virtual void setLifetime(LifetimeAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		/// <summary>
		/// Parses one message starting at offset and reports its claimed total length through
		/// length. On early rejection length is 0; after the header is read it holds 20 plus the
		/// payload length, even when parsing later fails. Returns null for a null or short buffer,
		/// a bad first byte, a truncated body, a wrong cookie, or a method/class pair createMessage
		/// does not know.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 244, 130, 120, 104, 131, 99, 104, 106, 105, 
				101, 109, 105, 108, 106, 104, 104, 105, 138, 107, 
				138, 106, 200, 105, 108, 106, 101, 108, 111, 131, 
				105, 108, 106, 106, 131, 108, 103, 110, 138, 102, 
				117, 132, 105, 118, 106, 101, 101, 138
			})]
		public static Message readFrom(DataBuffer buffer, int offset, IntegerHolder length)
		{
			// Needs a full 20-byte header after offset, and the first byte may only be 0 or 1,
			// because writeTo never sets any other bit there.
			if (buffer == null || 
				buffer.getLength() - offset < 20 || buffer.read8(offset) > 1)
			{
				length.setValue(0);
				return null;
			}
			int start = offset;
			IntegerHolder integerHolder = new IntegerHolder(offset);
			// read8 with a holder returns the byte and advances the holder past it; offset is then
			// taken back from the holder. The same pattern is used for every field below.
			int firstByte = buffer.read8(offset, integerHolder);
			offset = integerHolder.getValue();
			// The low bit of the first byte marks a response.
			int responseBit = firstByte & 1;
			// Peeks the second byte without advancing; the next read fetches the same byte and
			// moves past it.
			int method = buffer.read8(offset) & 15;
			IntegerHolder integerHolder2 = new IntegerHolder(offset);
			int secondByte = buffer.read8(offset, integerHolder2);
			offset = integerHolder2.getValue();
			// Bit 16 of the second byte separates indication from request, and error from success
			// response. Example: bytes 1 and 19 give responseBit 1 and classBit16 16, so
			// ErrorResponse, with method 19 & 15 = 3.
			int classBit16 = secondByte & 16;
			MessageType messageType = MessageType.Request;
			if (responseBit == 1 && classBit16 == 0)
			{
				messageType = MessageType.SuccessResponse;
			}
			else if (responseBit == 1 && classBit16 == 16)
			{
				messageType = MessageType.ErrorResponse;
			}
			else if (responseBit == 0 && classBit16 == 16)
			{
				messageType = MessageType.Indication;
			}
			IntegerHolder integerHolder3 = new IntegerHolder(offset);
			int payloadLength = buffer.read16(offset, integerHolder3);
			offset = integerHolder3.getValue();
			// The length is set before the truncation check so callers learn how many bytes the
			// message claims. For example, a payload of 28 gives 48, and if fewer than 48 bytes
			// remain from start the method returns null.
			length.setValue(20 + payloadLength);
			if (start + length.getValue() > buffer.getLength())
			{
				return null;
			}
			IntegerHolder integerHolder4 = new IntegerHolder(offset);
			long cookie = buffer.read32(offset, integerHolder4);
			offset = integerHolder4.getValue();
			if (cookie != Message.getMagicCookieValue())
			{
				return null;
			}
			// The transaction id is a 12-byte subset taken right after the cookie, and the header
			// ends there (2 + 2 + 4 + 12 = 20).
			DataBuffer transactionId = buffer.subset(offset, 12);
			offset += 12;
			Message message = createMessage(method, 
				messageType, transactionId);
			if (message == null)
			{
				return null;
			}
			// Request and indication subclasses are built without the parsed id, so it is stored
			// explicitly here to make replies match.
			message.setTransactionId(transactionId);
			while (true)
			{
				// Stops when exactly the claimed length is consumed, or when Attribute.nextLength
				// reports that no further attribute can be read.
				int bytesRead = offset - start;
				if (bytesRead == length.getValue() || 
					Attribute.nextLength(buffer, offset) == -1)
				{
					break;
				}
				IntegerHolder integerHolder5 = new IntegerHolder(offset);
				// Attribute.readFrom gets the transaction id and a subset that starts at the
				// message start and is sized by the current offset, besides advancing the holder.
				Attribute attribute = Attribute.readFrom(buffer, offset, 
					integerHolder5, transactionId, buffer.subset(start, offset));
				offset = integerHolder5.getValue();
				Attribute attribute2 = attribute;
				// Attributes that fail to parse are skipped, but offset still moves to the
				// holder's value. Repeated types are stored through setAttribute, so the last
				// occurrence wins.
				if (attribute2 != null)
				{
					message.setAttribute(attribute2);
				}
			}
			return message;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(503)]
		public virtual TransactionTransmitCounterAttribute getTransactionTransmitCounter()
		{
			// Returns null when no transmit-counter attribute is present.
			return (TransactionTransmitCounterAttribute)
				(TransactionTransmitCounterAttribute)getAttribute(Attribute.getTransactionTransmitCounterType());
		}

		/// <summary>
		/// Replaces any existing error-code attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 211, 98, 106
			})]
		public virtual void setErrorCode(ErrorCodeAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(374)]
		public virtual MessageIntegrityAttribute getMessageIntegrity()
		{
			// Looked up again by writeTo, which holds this attribute back so it is written after
			// all ordinary attributes.
			return (MessageIntegrityAttribute)(MessageIntegrityAttribute)getAttribute(Attribute.getMessageIntegrityType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(310)]
		public virtual ControlledAttribute getIceControlled()
		{
			return (ControlledAttribute)(ControlledAttribute)getAttribute(Attribute.getControlledType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(422)]
		public virtual PriorityAttribute getPriority()
		{
			return (PriorityAttribute)(PriorityAttribute)getAttribute(Attribute.getPriorityType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(521)]
		public virtual UseCandidateAttribute getUseCandidate()
		{
			return (UseCandidateAttribute)(UseCandidateAttribute)getAttribute(Attribute.getUseCandidateType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 161, 162, 106
			})]
		public virtual void setXorMappedAddress(XorMappedAddressAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(319)]
		public virtual ControllingAttribute getIceControlling()
		{
			return (ControllingAttribute)(ControllingAttribute)getAttribute(Attribute.getControllingType());
		}

		/// <summary>
		/// Returns the shared static array set in the static constructor.
		/// </summary>
		[LineNumberTable(347)]
		public static byte[] getMagicCookieBytes()
		{
			return _magicCookieBytes;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(153)]
		public virtual AlternateServerAttribute getAlternateServer()
		{
			return (AlternateServerAttribute)(AlternateServerAttribute)getAttribute(Attribute.getAlternateServerType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(512)]
		public virtual UnknownAttributesAttribute getUnknownAttributes()
		{
			return (UnknownAttributesAttribute)
				(UnknownAttributesAttribute)getAttribute(Attribute.getUnknownAttributesType());
		}

		/// <summary>
		/// These method numbers are the same values createMessage branches on.
		/// </summary>
		[LineNumberTable(184)]
		public static int getBindingMethod()
		{
			return 1;
		}

		[LineNumberTable(144)]
		public static int getAllocateMethod()
		{
			return 3;
		}

		[LineNumberTable(440)]
		public static int getRefreshMethod()
		{
			return 4;
		}

		[LineNumberTable(476)]
		public static int getSendMethod()
		{
			return 6;
		}

		[LineNumberTable(265)]
		public static int getDataMethod()
		{
			return 7;
		}

		[LineNumberTable(247)]
		public static int getCreatePermissionMethod()
		{
			return 8;
		}

		[LineNumberTable(193)]
		public static int getChannelBindMethod()
		{
			return 9;
		}

		[LineNumberTable(238)]
		public static int getConnectMethod()
		{
			return 10;
		}

		[LineNumberTable(220)]
		public static int getConnectionBindMethod()
		{
			return 11;
		}

		[LineNumberTable(211)]
		public static int getConnectionAttemptMethod()
		{
			return 12;
		}

		/// <summary>
		/// Linear scan that returns the first attribute whose type value matches, or null. Because
		/// setAttribute removes duplicates, the first match is the only one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				159, 103, 98, 127, 2, 106, 131, 99
			})]
		private Attribute getAttribute(int typeValue)
		{
			Iterator iterator = getAttributeList().iterator();
			while (iterator.hasNext())
			{
				Attribute attribute = (Attribute)iterator.next();
				if (attribute.getTypeValue() == typeValue)
				{
					return attribute;
				}
			}
			return null;
		}

		[Signature("()Ljava/util/ArrayList<Lfm/mitavik/stun/Attribute;>;")]
		[LineNumberTable(166)]
		private ArrayList getAttributeList()
		{
			return _attributeList;
		}
		
		/// <summary>
		/// Sums getLength of every stored attribute, integrity and fingerprint included, so the
		/// header length written by writeTo counts them even though they are written last. An empty
		/// list gives 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				159, 40, 98, 99, 127, 2, 106, 99
			})]
		public virtual int getPayloadLength()
		{
			int payloadLength = 0;
			Iterator iterator = getAttributeList().iterator();
			while (iterator.hasNext())
			{
				Attribute attribute = (Attribute)iterator.next();
				payloadLength += attribute.getLength();
			}
			return payloadLength;
		}

		/// <summary>
		/// Used only by the constructor.
		/// </summary>
		[LineNumberTable(new byte[] 
			{
				158, 192, 162, 104
			})]
		private void setMessageType(MessageType value)
		{
			_messageType = value;
		}

		/// <summary>
		/// Used by the constructor and by readFrom to install the parsed id.
		/// </summary>
		[LineNumberTable(new byte[] 
			{
				158, 173, 98, 104
			})]
		private void setTransactionId(DataBuffer value)
		{
			_transactionId = value;
		}

		[Signature("(Ljava/util/ArrayList<Lfm/mitavik/stun/Attribute;>;)V")]
		[LineNumberTable(new byte[] 
			{
				158, 224, 162, 104
			})]
		private void setAttributeList(ArrayList value)
		{
			_attributeList = value;
		}

		/// <summary>
		/// Parses at offset through the three-argument overload and discards the consumed length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 248, 98, 99, 104, 106, 104
			})]
		public static Message readFrom(DataBuffer buffer, int offset)
		{
			int value = 0;
			IntegerHolder integerHolder = new IntegerHolder(value);
			Message result = Message.readFrom(buffer, offset, integerHolder);
			value = integerHolder.getValue();
			return result;
		}

		/// <summary>
		/// Compared against the 32-bit value that follows the payload length; readFrom rejects the
		/// message on any mismatch.
		/// </summary>
		[LineNumberTable(356)]
		public static long getMagicCookieValue()
		{
			return 554869826L;
		}

		/// <summary>
		/// Maps a method number and message class to a new empty subclass instance. Responses
		/// receive the transaction id, with true for success and false for error, while requests
		/// and indications do not. Unsupported pairs return null; for example, method 6 only
		/// accepts Indication, so method 6 with Request yields null and readFrom then returns null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				159, 136, 66, 105, 110, 137, 110, 137, 110, 139,
				113, 171, 105, 110, 137, 110, 139, 113, 171, 105, 
				110, 137, 110, 139, 113, 171, 105, 113, 169, 105,
				113, 169, 105, 110, 137, 110, 139, 113, 171, 105,
				110, 137, 110, 139, 113, 171, 105, 110, 137, 110, 
				139, 113, 171, 105, 110, 137, 110, 139, 110, 171,
				118, 233, 75
			})]
		public static Message createMessage(int method, MessageType messageType,
			DataBuffer transactionId)
		{
			// Method 1 is the only method here that accepts all four message classes.
			if (method == 1)
			{
				if (messageType == MessageType.Request)
				{
					return new BindingRequest();
				}
				else if (messageType == MessageType.Indication)
				{
					return new BindingIndication();
				}
				else if (messageType == MessageType.SuccessResponse)
				{
					return new BindingResponse(transactionId, true);
				}
				else if (messageType == MessageType.ErrorResponse)
				{
					return new BindingResponse(transactionId, false);
				}
			}
			else if (method == 3)
			{
				if (messageType == MessageType.Request)
				{
					return new AllocateRequest();
				}
				else if (messageType == MessageType.SuccessResponse)
				{
					return new AllocateResponse(transactionId, true);
				}
				else if (messageType == MessageType.ErrorResponse)
				{
					return new AllocateResponse(transactionId, false);
				}
			}
			else if (method == 4)
			{
				if (messageType == MessageType.Request)
				{
					return new RefreshRequest();
				}
				else if (messageType == MessageType.SuccessResponse)
				{
					return new RefreshResponse(transactionId, true);
				}
				else if (messageType == MessageType.ErrorResponse)
				{
					return new RefreshResponse(transactionId, false);
				}
			}
			else if (method == 6)
			{
				if (messageType == MessageType.Indication)
				{
					return new SendIndication();
				}
			}
			else if (method == 7)
			{
				if (messageType == MessageType.Indication)
				{
					return new DataIndication();
				}
			}
			else if (method == 8)
			{
				if (messageType == MessageType.Request)
				{
					return new CreatePermissionRequest();
				}
				else if (messageType == MessageType.SuccessResponse)
				{
					return new CreatePermissionResponse(transactionId, true);
				}
				else if (messageType == MessageType.ErrorResponse)
				{
					return new CreatePermissionResponse(transactionId, false);
				}
			}
			else if (method == 9)
			{
				if (messageType == MessageType.Request)
				{
					return new ChannelBindRequest();
				}
				else if (messageType == MessageType.SuccessResponse)
				{
					return new ChannelBindResponse(transactionId, true);
				}
				else if (messageType == MessageType.ErrorResponse)
				{
					return new ChannelBindResponse(transactionId, false);
				}
			}
			else if (method == 10)
			{
				if (messageType == MessageType.Request)
				{
					return new ConnectRequest();
				}
				else if (messageType == MessageType.SuccessResponse)
				{
					return new ConnectResponse(transactionId, true);
				}
				else if (messageType == MessageType.ErrorResponse)
				{
					return new ConnectResponse(transactionId, false);
				}
			}
			else if (method == 11)
			{
				if (messageType == MessageType.Request)
				{
					return new ConnectionBindRequest();
				}
				else if (messageType == MessageType.SuccessResponse)
				{
					return new ConnectionBindResponse(transactionId, true);
				}
				else if (messageType == MessageType.ErrorResponse)
				{
					return new ConnectionBindResponse(transactionId, false);
				}
			}
			else if (method == 12)
			{
				if (messageType == MessageType.Indication)
				{
					return new ConnectionAttemptIndication();
				}
			}
			return null;
		}

		/// <summary>
		/// Removes every stored attribute with the same type value, then appends the new one. An
		/// existing type therefore moves to the end: with [A(type x), B(type y)], setting A' of
		/// type x gives [B, A'], which changes the write order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 226, 66, 113, 120, 111, 109, 229, 60, 231, 
				71, 110
			})]
		private void setAttribute(Attribute attribute)
		{
			int index = 0;
			while (index < ArrayListExtensions.getCount(getAttributeList()))
			{
				Attribute existing = (Attribute)ArrayListExtensions.getItem(getAttributeList()).@get(index);
				if (existing.getTypeValue() == attribute.getTypeValue())
				{
					// After a removal the next item shifts into this index; decrementing before
					// the increment makes the loop examine it rather than skip it.
					ArrayListExtensions.removeAt(getAttributeList(), index);
					index--;
				}
				index++;
			}
			getAttributeList().@add(attribute);
		}

		/// <summary>
		/// Serialises the header and attributes starting at offset. The buffer must have room for
		/// getLength bytes; writeTo with the holder argument reports that end position.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 150, 66, 99, 127, 6, 104, 107, 105, 99, 
				104, 108, 137, 127, 6, 105, 114, 106, 99, 105,
				117, 138, 105, 114, 106, 105, 113, 106, 105, 112, 
				106, 105, 105, 127, 6, 119, 105, 108, 138, 99, 
				101, 112, 105, 108, 138, 101, 112, 105, 108, 138
			})]
		public virtual void writeTo(DataBuffer buffer, int offset)
		{
			int start = offset;
			// First byte is 0 for requests and indications and 1 for responses, matching the
			// response bit readFrom tests.
			if (getMessageType() == MessageType.Request ||getMessageType() == 
				MessageType.Indication)
			{
				IntegerHolder integerHolder = new IntegerHolder(offset);
				buffer.write8(0, offset, integerHolder);
				offset = integerHolder.getValue();
			}
			else
			{
				IntegerHolder integerHolder2 = new IntegerHolder(offset);
				buffer.write8(1, offset, integerHolder2);
				offset = integerHolder2.getValue();
			}
			// Request and success response write the plain method; indication and error response
			// OR in 16. Example: method 3 as an error response writes 19.
			if (getMessageType() == MessageType.Request || getMessageType() ==
				MessageType.SuccessResponse)
			{
				IntegerHolder integerHolder3 = new IntegerHolder(offset);
				buffer.write8(getMethod(), offset, integerHolder3);
				offset = integerHolder3.getValue();
			}
			else
			{
				IntegerHolder integerHolder4 = new IntegerHolder(offset);
				buffer.write8(getMethod() | 16, offset, integerHolder4);
				offset = integerHolder4.getValue();
			}
			IntegerHolder integerHolder5 = new IntegerHolder(offset);
			// The payload length comes from getPayloadLength, which already includes the integrity
			// and fingerprint attributes written at the end.
			buffer.write16(getPayloadLength(), offset, integerHolder5);
			offset = integerHolder5.getValue();
			IntegerHolder integerHolder6 = new IntegerHolder(offset);
			buffer.write32(Message.getMagicCookieValue(), offset, integerHolder6);
			offset = integerHolder6.getValue();
			IntegerHolder integerHolder7 = new IntegerHolder(offset);
			buffer.write(getTransactionId(), offset, integerHolder7);
			offset = integerHolder7.getValue();
			// Integrity and fingerprint are held back from the loop so they come last, in that
			// order.
			MessageIntegrityAttribute messageIntegrity = getMessageIntegrity();
			FingerprintAttribute fingerprint = getFingerprint();
			Iterator iterator = getAttributeList().iterator();
			while (iterator.hasNext())
			{
				Attribute attribute = (Attribute)iterator.next();
				// Global.equals compares each attribute with the held-back pair, so only ordinary
				// attributes are written in this pass.
				if (!Global.equals(attribute, messageIntegrity) && !Global.equals(attribute, fingerprint))
				{
					IntegerHolder integerHolder8 = new IntegerHolder(offset);
					attribute.writeTo(buffer, offset, integerHolder8);
					offset = integerHolder8.getValue();
				}
			}
			if (messageIntegrity != null)
			{
				// Receives a subset starting at the message start and sized by the current offset,
				// taken after every ordinary attribute has been written.
				messageIntegrity.setMessageBuffer(buffer.subset(start, offset));
				IntegerHolder integerHolder9 = new IntegerHolder(offset);
				messageIntegrity.writeTo(buffer, offset, integerHolder9);
				offset = integerHolder9.getValue();
			}
			if (fingerprint != null)
			{
				// Set after integrity is written, so the fingerprint's subset also covers the
				// integrity attribute when one is present.
				fingerprint.setMessageBuffer(buffer.subset(start, offset));
				IntegerHolder integerHolder10 = new IntegerHolder(offset);
				fingerprint.writeTo(buffer, offset, integerHolder10);
				offset = integerHolder10.getValue();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(301)]
		public virtual FingerprintAttribute getFingerprint()
		{
			// Returns null when absent; writeTo treats a null result as no fingerprint to append.
			return (FingerprintAttribute)(FingerprintAttribute)getAttribute(Attribute.getFingerprintType());
		}

		[LineNumberTable(new byte[] 
			{
				158, 198, 162, 103
			})]
		private static void setMagicCookieBytes(byte[] value)
		{
			_magicCookieBytes = value;
		}

		/// <summary>
		/// Takes the first 12 of the bytes produced by a freshly generated GUID, which satisfies
		/// the constructor's 12-byte rule.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(135)]
		protected internal static DataBuffer generateTransactionId()
		{
			return DataBuffer.wrap(Guid.newGuid().toByteArray(), 0, 12);
		}

		/// <summary>
		/// Returns a new array built from the list with toArray, so resizing it does not change the
		/// message.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(175)]
		public virtual Attribute[] getAttributes()
		{
			return (Attribute[])(Attribute[])getAttributeList().toArray(new Attribute[]{});
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(202)]
		public virtual ChannelNumberAttribute getChannelNumber()
		{
			return (ChannelNumberAttribute)(ChannelNumberAttribute)getAttribute(Attribute.getChannelNumberType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(229)]
		public virtual ConnectionIdAttribute getConnectionId()
		{
			return (ConnectionIdAttribute)(ConnectionIdAttribute)getAttribute(Attribute.getConnectionIdType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(274)]
		public virtual DontFragmentAttribute getDontFragment()
		{
			return (DontFragmentAttribute)(DontFragmentAttribute)getAttribute(Attribute.getDontFragmentType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(292)]
		public virtual EvenPortAttribute getEvenPort()
		{
			return (EvenPortAttribute)(EvenPortAttribute)getAttribute(Attribute.getEvenPortType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(449)]
		public virtual RequestedAddressFamilyAttribute getRequestedAddressFamily()
		{
			return (RequestedAddressFamilyAttribute)
				(RequestedAddressFamilyAttribute)getAttribute(Attribute.getRequestedAddressFamilyType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(458)]
		public virtual RequestedTransportAttribute getRequestedTransport()
		{
			return (RequestedTransportAttribute)(RequestedTransportAttribute)getAttribute(Attribute.getRequestedTransportType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(467)]
		public virtual ReservationTokenAttribute getReservationToken()
		{
			return (ReservationTokenAttribute)(ReservationTokenAttribute)getAttribute(Attribute.getReservationTokenType());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(485)]
		public virtual SoftwareAttribute getSoftware()
		{
			return (SoftwareAttribute)(SoftwareAttribute)getAttribute(Attribute.getSoftwareType());
		}

		/// <summary>
		/// Rejects any id whose length is not 12 by throwing a RuntimeException that wraps the
		/// message, and starts with an empty attribute list. A null id fails on the length call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 255, 66, 105, 107, 150, 104, 104, 110
			})]
		protected internal Message(MessageType messageType, DataBuffer transactionId)
		{
			if (transactionId.getLength() != 12)
			{
				java.lang.Exception exception = new java.lang.Exception(
					"transactionId must be exactly 12 bytes.");
				throw new java.lang.RuntimeException(exception);
			}
			setMessageType(messageType);
			setTransactionId(transactionId);
			setAttributeList(new ArrayList());
			return;
		}
		
		/// <summary>
		/// Replaces any existing alternate-server attribute.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 227, 66, 106
			})]
		public virtual void setAlternateServer(AlternateServerAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 221, 98, 106
			})]
		public virtual void setChannelNumber(ChannelNumberAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 219, 162, 106
			})]
		public virtual void setConnectionId(ConnectionIdAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 214, 162, 106
			})]
		public virtual void setDontFragment(DontFragmentAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 195, 98, 106
			})]
		public virtual void setMappedAddress(MappedAddressAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 177, 162, 106
			})]
		public virtual void setReservationToken(ReservationTokenAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 174, 98, 106
			})]
		public virtual void setSoftware(SoftwareAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 168, 98, 106
			})]
		public virtual void setUnknownAttributes(UnknownAttributesAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 156, 162, 106
			})]
		public virtual void setXorRelayedAddress(XorRelayedAddressAttribute attribute)
		{
			setAttribute(attribute);
			return;
		}

		/// <summary>
		/// Reports offset plus getLength through offsetPlus before writing. The reported end is
		/// correct only if each attribute writes exactly its getLength bytes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
			{
				158, 135, 66, 111, 107
			})]
		public virtual void writeTo(DataBuffer buffer, int offset, IntegerHolder offsetPlus)
		{
			offsetPlus.setValue(offset + getLength());
			writeTo(buffer, offset);
			return;
		}

		/// <summary>
		/// Runs once before first use and fills the shared cookie byte array.
		/// </summary>
		[LineNumberTable(new byte[] 
			{
				159, 2, 98, 127, 3
			})]
		static Message()
		{
			Message.setMagicCookieBytes(new byte[]{ 33, 18, 164, 66 });
			return;
		}

	}
}
