/*
 * Carries a transport protocol number in a stun Attribute with a four-byte value: the protocol
 * sits in the first byte, followed by three zero bytes. The static constructor sets the shared
 * constants to the IP protocol numbers 6 for TCP and 17 for UDP, which getTcpProtocol and
 * getUdpProtocol expose for callers to pass to the constructor.
 */
using System;

using IKVM.Attributes;

namespace valmebex.mitavik.stun.turn
{
	public class RequestedTransportAttribute : valmebex.mitavik.stun.Attribute
	{
		private static int __tcpProtocol;

		private static int __udpProtocol;

		private int _protocol;

		[LineNumberTable(47)]
		public static int getUdpProtocol()
		{
			return __udpProtocol;
		}

		[LineNumberTable(new byte[] { 159, 122, 162, 105, 106 })]
		public RequestedTransportAttribute(int protocol)
		{
			setProtocol(protocol);
		}

		[LineNumberTable(69)]
		public static RequestedTransportAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			// Builds the result through the public constructor and reads only the first byte of
			// the value; the three bytes after it are not checked.
			return new RequestedTransportAttribute(buffer.read8(offset));
		}

		[LineNumberTable(new byte[] { 159, 119, 98, 104 })]
		public virtual void setProtocol(int value)
		{
			_protocol = value;
		}

		[LineNumberTable(20)]
		public virtual int getProtocol()
		{
			return _protocol;
		}

		[LineNumberTable(29)]
		public static int getTcpProtocol()
		{
			return __tcpProtocol;
		}

		[LineNumberTable(38)]
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getRequestedTransportType();
		}

		[LineNumberTable(57)]
		protected internal override int getValueLength()
		{
			// One protocol byte plus three zero bytes, matching what writeValueTo writes.
			return 4;
		}

		[LineNumberTable(105)]
		public override string toString()
		{
			return StringExtensions.format("REQUESTED-TRANSPORT {0}", (object)IntegerExtensions.toString(java.lang.Integer.valueOf(getProtocol())));
		}

		[LineNumberTable(new byte[] { 159, 113, 66, 104, 112, 105, 106 })]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			var integerHolder1 = new IntegerHolder(offset);
			// The holder supplies the offset after the protocol byte, where write24 puts the three
			// zero bytes that complete the four-byte value.
			buffer.write8(getProtocol(), offset, integerHolder1);
			offset = integerHolder1.getValue();
			buffer.write24(0, offset);
		}

		[LineNumberTable(new byte[] { 159, 124, 103, 103, 104 })]
		static RequestedTransportAttribute()
		{
			__tcpProtocol = 6;
			__udpProtocol = 17;
		}
	}
}
