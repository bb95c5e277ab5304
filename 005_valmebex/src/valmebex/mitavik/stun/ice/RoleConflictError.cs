/*
 * Represents an ICE role conflict reported by a STUN server as an Error with
 * ErrorCode.StunIceRoleConflict. It keeps the controlled and controlling attributes that came with
 * the conflict, each set once by the constructor through private setters, and either may be null.
 * getDescription combines the error code text, the trimmed message or a default 487 message, and
 * the value of each attribute that is present.
 */
#pragma warning disable 108
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

using valmebex.mitavik.stun;
namespace valmebex.mitavik.stun.ice
{
	public class RoleConflictError : Error
	{
		private ControlledAttribute _iceControlled;

		private ControllingAttribute _iceControlling;
		
		[LineNumberTable(new byte[]
		{
			159,
			125,
			162,
			111,
			104,
			106
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RoleConflictError(string message, ControlledAttribute iceControlled, ControllingAttribute iceControlling) : base(ErrorCode.StunIceRoleConflict, message)
		{
			this.setIceControlled(iceControlled);
			this.setIceControlling(iceControlling);
		}
		
		[LineNumberTable(48)]
		public virtual ControllingAttribute getIceControlling()
		{
			return this._iceControlling;
		}
		
		[LineNumberTable(39)]
		public virtual ControlledAttribute getIceControlled()
		{
			return this._iceControlled;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			123,
			98,
			104
		})]
		private void setIceControlled(ControlledAttribute value)
		{
			this._iceControlled = value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			122,
			98,
			104
		})]
		private void setIceControlling(ControllingAttribute value)
		{
			this._iceControlling = value;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			138,
			162,
			109,
			105,
			140,
			120,
			105,
			159,
			8,
			105,
			159,
			8
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getDescription()
		{
			string description = base.getErrorCode().toString();
			// A missing message is replaced and stored, so getMessage returns the default
			// afterwards as well.
			if (base.getMessage() == null)
			{
				base.setMessage("Server responded with 487 Role Conflict.");
			}
			description = StringExtensions.concat(description, " ", java.lang.String.instancehelper_trim(base.getMessage()));
			// Each attribute is appended only when it is not null, controlling first and then
			// controlled. With both null, the description is just the code and the message.
			if (getIceControlling() != null)
			{
				description = StringExtensions.concat(description, StringExtensions.format(" Ice Controlling attribute: {0}", LongExtensions.toString(java.lang.Long.valueOf(getIceControlling().getValue()))));
			}
			if (getIceControlled() != null)
			{
				description = StringExtensions.concat(description, StringExtensions.format(" Ice Controlled attribute: {0}", LongExtensions.toString(java.lang.Long.valueOf(getIceControlled().getValue()))));
			}
			return description;
		}
		
		/// <summary>
		/// Passes a null message, so getDescription supplies the default text the first time it
		/// runs.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			128,
			162,
			108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RoleConflictError(ControlledAttribute iceControlled, ControllingAttribute iceControlling) : this(null, iceControlled, iceControlling)
		{
		}
	}
}
