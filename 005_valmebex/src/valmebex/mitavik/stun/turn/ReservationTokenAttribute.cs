/*
 * Wraps the TURN RESERVATION-TOKEN attribute, an opaque value of exactly 8 bytes. The public
 * constructor enforces that size. readValueFrom takes an 8-byte subset of the received buffer at
 * the offset. writeValueTo copies the stored buffer out, and getValueLength reports the constant 8
 * to match.
 */
using System;
using valmebex.mitavik;

namespace valmebex.mitavik.stun.turn
{
    public class ReservationTokenAttribute : valmebex.mitavik.stun.Attribute
    {

		private valmebex.mitavik.DataBuffer _token;

		public static valmebex.mitavik.stun.turn.ReservationTokenAttribute readValueFrom(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			// No length is passed in, so the value is always the next 8 bytes, whatever length the
			// header declared.
			return new valmebex.mitavik.stun.turn.ReservationTokenAttribute(buffer.subset(offset, 8));
		}

		
		public ReservationTokenAttribute(valmebex.mitavik.DataBuffer token)
		{
			if (token.getLength() != 8)
			{
				java.lang.Exception exception = new java.lang.Exception("token must be 8 bytes.");
				throw new java.lang.RuntimeException(exception);
			}
			setToken(token);
			return;
		}

		/// <summary>
		/// Unlike the constructor, this setter accepts any length. getValueLength still reports 8,
		/// so a buffer set here must be 8 bytes for the written length to match.
		/// </summary>
		public virtual void setToken(valmebex.mitavik.DataBuffer value)
		{
			_token = value;
		}

		public virtual valmebex.mitavik.DataBuffer getToken()
		{
			return _token;
		}

		
		public override int getTypeValue()
		{
			return valmebex.mitavik.stun.Attribute.getReservationTokenType();
		}

		
		protected internal override int getValueLength()
		{
			return 8;
		}

		
		public override string toString()
		{
			return StringExtensions.format("RESERVATION-TOKEN {0}", getToken().toHexString());
		}

		
		protected internal override void writeValueTo(valmebex.mitavik.DataBuffer buffer, int offset)
		{
			buffer.write(getToken(), offset);
			return;
		}

	}
}
