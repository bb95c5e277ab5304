/*
 * Models the TURN XOR-RELAYED-ADDRESS attribute, an IP address and port stored in plain form but
 * carried on the wire XOR-encoded with the transaction ID. The public constructor sanitizes the
 * address. readValueFrom decodes a received value and returns null for family value 0. The
 * transaction ID is kept on each instance because the Attribute XOR helpers need it both when
 * reading and when writing. The IPv4 or IPv6 layout for length and encoding comes from the address
 * string.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun.turn
{
    public class XorRelayedAddressAttribute : valmebex.mitavik.stun.Attribute
    {

        private string _ipAddress;
        private int _port;
        private valmebex.mitavik.DataBuffer _transactionId;

		public virtual string getIPAddress()
		{
			return _ipAddress;
		}

		public virtual void setIPAddress(string value)
		{
			_ipAddress = value;
		}

		public virtual int getPort()
		{
			return _port;
		}

		
		public static valmebex.mitavik.stun.turn.XorRelayedAddressAttribute readValueFrom(valmebex.mitavik.DataBuffer buffer, int offset, valmebex.mitavik.DataBuffer transactionId)
		{
			// The family byte sits after one reserved byte. A family that maps to assigned value 0
			// yields null, not an attribute.
			valmebex.mitavik.AddressType addressType = valmebex.mitavik.stun.Attribute.readAddressType(buffer, offset + 1);
			if (valmebex.mitavik.Global.equals(addressType, valmebex.mitavik.AddressType.getByAssignedValue(0)))
			{
				return null;
			}
			valmebex.mitavik.stun.turn.XorRelayedAddressAttribute attribute = new valmebex.mitavik.stun.turn.XorRelayedAddressAttribute();
			// The same ID used to decode is stored, so writeValueTo re-encodes with it.
			attribute.setTransactionId(transactionId);
			// The port starts at offset+2 and the address at offset+4, after the reserved and
			// family bytes.
			attribute.setPort(valmebex.mitavik.stun.Attribute.readXorPort(buffer, offset + 2, transactionId));
			attribute.setIPAddress(valmebex.mitavik.stun.Attribute.readXorIPAddress(buffer, offset + 4, addressType, transactionId));
			return attribute;
		}

		
		
		private XorRelayedAddressAttribute()
		{
			return;
		}

		private void setTransactionId(valmebex.mitavik.DataBuffer value)
		{
			_transactionId = value;
		}

		public virtual void setPort(int value)
		{
			_port = value;
		}

		public virtual valmebex.mitavik.DataBuffer getTransactionId()
		{
			return _transactionId;
		}

		
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getXorRelayedAddressType();
		}

		
		/// <summary>
		/// Every address that LocalNetwork does not classify as IPv4 takes the 20-byte size.
		/// </summary>
		protected internal override int getValueLength()
		{
			// 1 reserved + 1 type + 2 port + 4 address = 8 bytes for type IPv4. Otherwise 4 + 16 =
			// 20.
			if (valmebex.mitavik.Global.equals(valmebex.mitavik.LocalNetwork.getAddressType(getIPAddress()), valmebex.mitavik.AddressType.IPv4))
			{
				return 8;
			}
			return 20;
		}

		
		public override string toString()
		{
			return StringExtensions.format("XOR-RELAYED-ADDRESS {0}:{1}", getIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(getPort())));
		}

		
		protected internal override void writeValueTo(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			// Recomputing the family here keeps the written layout consistent with getValueLength.
			valmebex.mitavik.AddressType addressType = valmebex.mitavik.LocalNetwork.getAddressType(getIPAddress());
			// The reserved first byte is written as zero.
			buffer.write8(0, offset);
			valmebex.mitavik.stun.Attribute.writeAddressType(buffer, offset + 1, addressType);
			//
			//	Write XOR port.
			//
			writeXorPort(buffer, offset + 2, getPort(), getTransactionId());
			//
			//	Write XOR address.
			//
			writeXorIPAddress(buffer, offset + 4, addressType, getIPAddress(), getTransactionId());
			return;
		}

		public XorRelayedAddressAttribute(string ipAddress, int port, valmebex.mitavik.DataBuffer transactionId)
		{
			// Sanitizing happens before storing, because getValueLength and writeValueTo classify
			// this stored string.
			setIPAddress(valmebex.mitavik.TransportAddress.sanitizeIPAddress(ipAddress));
			setPort(port);
			setTransactionId(transactionId);
			return;
		}

	}
}
