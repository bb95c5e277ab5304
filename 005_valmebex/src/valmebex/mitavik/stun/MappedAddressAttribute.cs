/*
 * Holds a STUN MAPPED-ADDRESS value, an IP address and a port, and moves it to and from a
 * DataBuffer. readValueFrom parses the value at a given offset into a new instance. writeValueTo
 * emits the same layout: a zero byte, the address type at offset + 1, the port at offset + 2 and
 * the address from offset + 4. getValueLength sizes that layout from the stored address, so the
 * address must be set before lengths or bytes are produced.
 */
#pragma warning disable 108
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace valmebex.mitavik.stun
{
	public class MappedAddressAttribute : Attribute
	{
		[HideFromJava]
		static MappedAddressAttribute() => Attribute.ensureInitialized();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void ensureInitialized()
		{
		}
		
		private string _ipAddress;

		private int _port;
		
		[LineNumberTable(23)]
		public virtual string getIPAddress()
		{
			return this._ipAddress;
		}
		
		[LineNumberTable(32)]
		public virtual int getPort()
		{
			return this._port;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			122,
			162,
			107,
			111,
			131,
			103,
			112,
			113
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MappedAddressAttribute readValueFrom(DataBuffer buffer, int offset)
		{
			// The byte at offset is skipped, and the address type is read from the next byte,
			// matching the position where writeValueTo puts it.
			AddressType addressType = Attribute.readAddressType(buffer, offset + 1);
			// An address type whose assigned value is 0 makes parsing stop and return null instead
			// of an attribute, so callers must handle a null result.
			if (Global.equals(addressType, AddressType.getByAssignedValue(0)))
			{
				return null;
			}
			MappedAddressAttribute attribute = new MappedAddressAttribute();
			attribute.setPort(Attribute.readPort(buffer, offset + 2));
			attribute.setIPAddress(Attribute.readIPAddress(buffer, offset + 4, addressType));
			return attribute;
		}

		[LineNumberTable(new byte[]
		{
			159,
			118,
			162,
			104
		})]
		public virtual void setIPAddress(string value)
		{
			this._ipAddress = value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			115,
			66,
			104
		})]
		public virtual void setPort(int value)
		{
			this._port = value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			125,
			162,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private MappedAddressAttribute()
		{
		}
		
		[LineNumberTable(41)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getTypeValue()
		{
			return Attribute.getMappedAddressType();
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			130,
			162,
			120,
			131
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		
		protected internal override int getValueLength()
		{
			// The length is 4 bytes of type and port plus the address. That gives 8 when the type
			// is IPv4, and 20 (4 + 16) for any other type.
			if (Global.equals(LocalNetwork.getAddressType(getIPAddress()), AddressType.IPv4))
			{
				return 8;
			}
			return 20;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			126,
			98,
			105,
			109,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MappedAddressAttribute(string ipAddress, int port)
		{
			// The address is passed through TransportAddress.sanitizeIPAddress before it is
			// stored, while setIPAddress itself stores whatever it is given.
			this.setIPAddress(TransportAddress.sanitizeIPAddress(ipAddress));
			this.setPort(port);
		}
		
		[LineNumberTable(120)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return StringExtensions.format("MAPPED-ADDRESS {0}:{1}", getIPAddress(), IntegerExtensions.toString(java.lang.Integer.valueOf(getPort())));
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			110,
			162,
			109,
			106,
			107,
			113,
			116
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void writeValueTo(DataBuffer buffer, int offset)
		{
			// The type is derived from the stored address on each call, in the same way
			// getValueLength derives it, so the bytes written agree with the declared length.
			AddressType addressType = LocalNetwork.getAddressType(getIPAddress());
			buffer.write8(0, offset);
			Attribute.writeAddressType(buffer, offset + 1, addressType);
			base.writePort(buffer, offset + 2, getPort());
			base.writeIPAddress(buffer, offset + 4, addressType, getIPAddress());
		}
	}
}
