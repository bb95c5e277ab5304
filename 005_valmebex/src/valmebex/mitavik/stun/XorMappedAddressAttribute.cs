/*
 * Holds a STUN XOR-MAPPED-ADDRESS attribute: an IP address and port, encoded on the wire through
 * the Attribute XOR helpers, which take the message's transaction id. readValueFrom parses the
 * value from a buffer, and writeValueTo serializes it back. Both use the same layout: one zero
 * byte, an address-type byte at offset+1, the port at offset+2 and the address from offset+4. The
 * transaction id is kept on the instance so that writing can apply the same encoding that reading
 * used.
 */
using System;
using valmebex.mitavik;
using java.lang;

namespace valmebex.mitavik.stun
{
    public class XorMappedAddressAttribute : valmebex.mitavik.stun.Attribute
    {
        private string _ipAddress;

        private int _port;

        private DataBuffer _transactionId;

        public virtual string getIPAddress()
        {
            return _ipAddress;
        }

        public virtual int getPort()
        {
            return _port;
        }

        public XorMappedAddressAttribute(string ipAddress, int port, DataBuffer transactionId)
        {
            // The address is normalized before it is stored. getIPAddress therefore returns the
            // sanitized form, and the address type used for the value length and for writing is
            // derived from it.
            setIPAddress(TransportAddress.sanitizeIPAddress(ipAddress));
            setPort(port);
            setTransactionId(transactionId);
        }

        public static XorMappedAddressAttribute readValueFrom(DataBuffer buffer, int offset, DataBuffer transactionId)
        {
            AddressType addressType = valmebex.mitavik.stun.Attribute.readAddressType(buffer, (offset + 1));
            // An address type whose assigned value is 0 is treated as unparseable, and null is
            // returned instead of an attribute, so callers must handle a null result.
            if (Global.equals(addressType, AddressType.getByAssignedValue(0)))
            {
                return null;
            }
            // The parameterless constructor is private, so this reader is the only way to build an
            // instance without sanitizing the address.
            XorMappedAddressAttribute xmaa = new XorMappedAddressAttribute();
            xmaa.setTransactionId(transactionId);
            xmaa.setPort(valmebex.mitavik.stun.Attribute.readXorPort(buffer, (offset + 2), transactionId));
            xmaa.setIPAddress(valmebex.mitavik.stun.Attribute.readXorIPAddress(buffer, (offset + 4), addressType, transactionId));
            return xmaa;
        }

        private XorMappedAddressAttribute()
        {
        }

        private void setTransactionId(DataBuffer value)
        {
            _transactionId = value;
        }

        public virtual void setPort(int value)
        {
            _port = value;
        }

        public virtual void setIPAddress(string value)
        {
            _ipAddress = value;
        }

        public virtual DataBuffer getTransactionId()
        {
            return _transactionId;
        }

        public override int getTypeValue()
        {
            return valmebex.mitavik.stun.Attribute.getXorMappedAddressType();
        }

        /// <summary>
        /// Length is 4 header bytes plus the address: 4 + 4 = 8 for IPv4, 4 + 16 = 20 otherwise. It
        /// must agree with what writeValueTo emits.
        /// </summary>
        protected internal override int getValueLength()
        {
            AddressType addressType = LocalNetwork.getAddressType(getIPAddress());
            if (Global.equals(addressType, AddressType.IPv4))
            {
                return 8;
            }
            return 20;
        }

        public override string toString()
        {
            return valmebex.StringExtensions.format("XOR-MAPPED-ADDRESS {0}:{1}", (object)getIPAddress(), (object)valmebex.mitavik.IntegerExtensions.toString(
                 Integer.valueOf(getPort())));
        }

        protected internal override void writeValueTo(DataBuffer buffer, int offset)
        {
            AddressType addressType = LocalNetwork.getAddressType(getIPAddress());
            // The byte at offset is always written as zero, and the reader skips it and starts at
            // offset+1.
            buffer.write8(0, offset);
            valmebex.mitavik.stun.Attribute.writeAddressType(buffer, (offset + 1), addressType);
            writeXorPort(buffer, (offset + 2), getPort(), getTransactionId());
            writeXorIPAddress(buffer, (offset + 4), addressType, getIPAddress(), getTransactionId());
        }
    }
}
