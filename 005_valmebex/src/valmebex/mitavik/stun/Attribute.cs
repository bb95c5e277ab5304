namespace valmebex.mitavik.stun
{
    /// <summary>
    /// A STUN/TURN message attribute (RFC 5389 section 15): a 16-bit type, a 16-bit value length
    /// and the value, padded with zeros to a multiple of 4 bytes. Subclasses supply the type, the
    /// value length and the value bytes; readFrom picks the subclass by type.
    /// </summary>
    public abstract class Attribute : java.lang.Object
    {
        public abstract int getTypeValue();

        protected internal abstract int getValueLength();

        protected internal abstract void writeValueTo(DataBuffer buffer, int offset);

        /// <summary>
        /// Runs the static initializer (subclasses call it from theirs).
        /// </summary>
        public static void ensureInitialized()
        {
        }

        public static int getMappedAddressType() { return 0x0001; }
        public static int getUsernameType() { return 0x0006; }
        public static int getMessageIntegrityType() { return 0x0008; }
        public static int getErrorCodeType() { return 0x0009; }
        public static int getUnknownAttributesType() { return 0x000A; }
        public static int getChannelNumberType() { return 0x000C; }
        public static int getLifetimeType() { return 0x000D; }
        public static int getXorPeerAddressType() { return 0x0012; }
        public static int getDataType() { return 0x0013; }
        public static int getRealmType() { return 0x0014; }
        public static int getNonceType() { return 0x0015; }
        public static int getXorRelayedAddressType() { return 0x0016; }
        public static int getRequestedAddressFamilyType() { return 0x0017; }
        public static int getEvenPortType() { return 0x0018; }
        public static int getRequestedTransportType() { return 0x0019; }
        public static int getDontFragmentType() { return 0x001A; }
        public static int getXorMappedAddressType() { return 0x0020; }
        public static int getReservationTokenType() { return 0x0022; }
        public static int getPriorityType() { return 0x0024; }
        public static int getUseCandidateType() { return 0x0025; }
        public static int getConnectionIdType() { return 0x002A; }
        public static int getSoftwareType() { return 0x8022; }
        public static int getAlternateServerType() { return 0x8023; }
        public static int getTransactionTransmitCounterType() { return 0x8025; }
        public static int getFingerprintType() { return 0x8028; }
        public static int getControlledType() { return 0x8029; }
        public static int getControllingType() { return 0x802A; }

        /// <summary>
        /// The bytes this attribute takes in a message: header, value and padding.
        /// </summary>
        public virtual int getLength()
        {
            return 4 + getPaddedLength(this.getValueLength());
        }

        private static int getPaddedLength(int valueLength)
        {
            return (valueLength + 3) & ~3;
        }

        public virtual void writeTo(DataBuffer buffer, int offset, IntegerHolder offsetPlus)
        {
            int valueLength = this.getValueLength();
            buffer.write16(this.getTypeValue(), offset);
            buffer.write16(valueLength, offset + 2);
            this.writeValueTo(buffer, offset + 4);
            for (int i = valueLength; i < getPaddedLength(valueLength); i++)
            {
                buffer.write8(0, offset + 4 + i);
            }
            offsetPlus.setValue(offset + this.getLength());
        }

        /// <summary>
        /// The length of the attribute at offset (header, value and padding), or -1 when the
        /// buffer does not hold a whole attribute there.
        /// </summary>
        public static int nextLength(DataBuffer buffer, int offset)
        {
            if (buffer == null || offset + 4 > buffer.getLength())
            {
                return -1;
            }
            int length = 4 + getPaddedLength(buffer.read16(offset + 2));
            if (offset + length > buffer.getLength())
            {
                return -1;
            }
            return length;
        }

        /// <summary>
        /// Reads the attribute at offset and moves offsetPlus past it. Types this library does not
        /// know give null (the bytes are still skipped).
        /// </summary>
        public static Attribute readFrom(DataBuffer buffer, int offset, IntegerHolder offsetPlus, DataBuffer transactionId, DataBuffer messageBuffer)
        {
            int totalLength = nextLength(buffer, offset);
            if (totalLength == -1)
            {
                offsetPlus.setValue(buffer == null ? offset : buffer.getLength());
                return null;
            }
            int type = buffer.read16(offset);
            int length = buffer.read16(offset + 2);
            int valueOffset = offset + 4;
            offsetPlus.setValue(offset + totalLength);
            switch (type)
            {
                case 0x0001: return MappedAddressAttribute.readValueFrom(buffer, valueOffset);
                case 0x0006: return UsernameAttribute.readValueFrom(buffer, valueOffset, length);
                case 0x0008: return MessageIntegrityAttribute.readValueFrom(buffer, valueOffset, length, messageBuffer);
                case 0x0009: return ErrorCodeAttribute.readValueFrom(buffer, valueOffset, length);
                case 0x000A: return UnknownAttributesAttribute.readValueFrom(buffer, valueOffset, length);
                case 0x000C: return turn.ChannelNumberAttribute.readValueFrom(buffer, valueOffset);
                case 0x000D: return turn.LifetimeAttribute.readValueFrom(buffer, valueOffset);
                case 0x0012: return turn.XorPeerAddressAttribute.readValueFrom(buffer, valueOffset, transactionId);
                case 0x0013: return turn.DataAttribute.readValueFrom(buffer, valueOffset, length);
                case 0x0014: return RealmAttribute.readValueFrom(buffer, valueOffset, length);
                case 0x0015: return NonceAttribute.readValueFrom(buffer, valueOffset, length);
                case 0x0016: return turn.XorRelayedAddressAttribute.readValueFrom(buffer, valueOffset, transactionId);
                case 0x0017: return turn.RequestedAddressFamilyAttribute.readValueFrom(buffer, valueOffset);
                case 0x0018: return turn.EvenPortAttribute.readValueFrom(buffer, valueOffset);
                case 0x0019: return turn.RequestedTransportAttribute.readValueFrom(buffer, valueOffset);
                case 0x001A: return turn.DontFragmentAttribute.readValueFrom(buffer, valueOffset);
                case 0x0020: return XorMappedAddressAttribute.readValueFrom(buffer, valueOffset, transactionId);
                case 0x0022: return turn.ReservationTokenAttribute.readValueFrom(buffer, valueOffset);
                case 0x0024: return ice.PriorityAttribute.readValueFrom(buffer, valueOffset);
                case 0x0025: return ice.UseCandidateAttribute.readValueFrom(buffer, valueOffset);
                case 0x002A: return turn.ConnectionIdAttribute.readValueFrom(buffer, valueOffset);
                case 0x8022: return SoftwareAttribute.readValueFrom(buffer, valueOffset, length);
                case 0x8023: return AlternateServerAttribute.readValueFrom(buffer, valueOffset);
                case 0x8025: return TransactionTransmitCounterAttribute.readValueFrom(buffer, valueOffset);
                case 0x8028: return FingerprintAttribute.readValueFrom(buffer, valueOffset, messageBuffer);
                case 0x8029: return ice.ControlledAttribute.readValueFrom(buffer, valueOffset);
                case 0x802A: return ice.ControllingAttribute.readValueFrom(buffer, valueOffset);
                default: return null;
            }
        }

        public static AddressType readAddressType(DataBuffer buffer, int offset)
        {
            return AddressType.getByAssignedValue(buffer.read8(offset));
        }

        public static void writeAddressType(DataBuffer buffer, int offset, AddressType addressType)
        {
            buffer.write8(addressType == null ? 0 : addressType.getAssignedValue(), offset);
        }

        public static int readPort(DataBuffer buffer, int offset)
        {
            return buffer.read16(offset);
        }

        protected internal virtual void writePort(DataBuffer buffer, int offset, int port)
        {
            buffer.write16(port, offset);
        }

        private static int getAddressLength(AddressType addressType)
        {
            return Global.equals(addressType, AddressType.IPv6) ? 16 : 4;
        }

        public static string readIPAddress(DataBuffer buffer, int offset, AddressType addressType)
        {
            return new global::System.Net.IPAddress(buffer.subset(offset, getAddressLength(addressType)).toArray()).ToString();
        }

        protected internal virtual void writeIPAddress(DataBuffer buffer, int offset, AddressType addressType, string ipAddress)
        {
            byte[] bytes = getAddressBytes(ipAddress, addressType);
            buffer.write(DataBuffer.wrap(bytes), offset);
        }

        private static byte[] getAddressBytes(string ipAddress, AddressType addressType)
        {
            byte[] bytes = new byte[getAddressLength(addressType)];
            global::System.Net.IPAddress parsed;
            if (ipAddress != null && global::System.Net.IPAddress.TryParse(ipAddress, out parsed))
            {
                byte[] raw = parsed.GetAddressBytes();
                global::System.Array.Copy(raw, 0, bytes, 0, global::System.Math.Min(raw.Length, bytes.Length));
            }
            return bytes;
        }

        /// <summary>
        /// The XOR mask of RFC 5389 section 15.2: the magic cookie, followed for IPv6 by the
        /// transaction id.
        /// </summary>
        private static byte[] getXorMask(DataBuffer transactionId)
        {
            byte[] mask = new byte[16];
            global::System.Array.Copy(Message.getMagicCookieBytes(), 0, mask, 0, 4);
            if (transactionId != null)
            {
                global::System.Array.Copy(transactionId.toArray(), 0, mask, 4, global::System.Math.Min(12, transactionId.getLength()));
            }
            return mask;
        }

        public static int readXorPort(DataBuffer buffer, int offset, DataBuffer transactionId)
        {
            return buffer.read16(offset) ^ (int)(Message.getMagicCookieValue() >> 16);
        }

        protected internal virtual void writeXorPort(DataBuffer buffer, int offset, int port, DataBuffer transactionId)
        {
            buffer.write16((port ^ (int)(Message.getMagicCookieValue() >> 16)) & 0xFFFF, offset);
        }

        public static string readXorIPAddress(DataBuffer buffer, int offset, AddressType addressType, DataBuffer transactionId)
        {
            byte[] bytes = buffer.subset(offset, getAddressLength(addressType)).toArray();
            byte[] mask = getXorMask(transactionId);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(bytes[i] ^ mask[i]);
            }
            return new global::System.Net.IPAddress(bytes).ToString();
        }

        protected internal virtual void writeXorIPAddress(DataBuffer buffer, int offset, AddressType addressType, string ipAddress, DataBuffer transactionId)
        {
            byte[] bytes = getAddressBytes(ipAddress, addressType);
            byte[] mask = getXorMask(transactionId);
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(bytes[i] ^ mask[i]);
            }
            buffer.write(DataBuffer.wrap(bytes), offset);
        }
    }
}
