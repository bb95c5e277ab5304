/*
 * Represents an SCTP error cause with code 5 that carries one address as a TLV parameter. It
 * converts between the object and a byte layout of a two-byte code, a two-byte length and the
 * parameter bytes, which start at offset 4.
 */
namespace valmebex.mitavik
{
	using System;

	internal class SctpUnresolvableAddress : SctpErrorCause
	{
		private SctpTlvParameter _address;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static SctpUnresolvableAddress parseBytes(byte[] bytes, IntegerHolder offsetPlus)
		{
			try
			{
				int offset = 4;
				SctpTlvParameter address = SctpTlvParameter.parseBytes(bytes, offset, offsetPlus);
				SctpUnresolvableAddress cause = new SctpUnresolvableAddress(address);
				// offsetPlus first holds the parameter's size. Adding the 4-byte header gives the
				// total consumed, for example 12 for an 8-byte address parameter.
				offsetPlus.setValue(offset + offsetPlus.getValue());
				Log.debug("SCTP Error: unresolvable address.");
				return cause;
			}
			catch (Exception)
			{
				offsetPlus.setValue(0);
				return null;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] getBytes(SctpUnresolvableAddress cause)
		{
			ByteCollection collection = new ByteCollection();
			collection.addRange(Binary.toBytes16(cause.getCauseCode(), false));
			byte[] addressBytes = cause.getAddress().getBytes();
			// The length counts the four header bytes plus the parameter bytes, so an 8-byte
			// parameter produces 12.
			collection.addRange(Binary.toBytes16(ArrayExtensions.getLength(addressBytes) + 4, false));
			collection.addRange(addressBytes);
			return collection.toArray();
		}

		public virtual SctpTlvParameter getAddress()
		{
			return _address;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SctpUnresolvableAddress(SctpTlvParameter address)
		{
			setCauseCode(5);
			setAddress(address);
		}

		public virtual void setAddress(SctpTlvParameter value)
		{
			this._address = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override byte[] getBytes()
		{
			return getBytes(this);
		}
	}
}
