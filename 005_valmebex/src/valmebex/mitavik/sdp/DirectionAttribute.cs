using System;
using valmebex.mitavik;



namespace valmebex.mitavik.sdp
{
    /// <summary>
    ///  Describes the direction of a media stream within a session as described in http://tools.ietf.org/html/rfc4566#section-6.
    /// </summary>
	public abstract class DirectionAttribute
		:global::valmebex.mitavik.sdp.Attribute
	{
        /// <summary>
        ///  Returns a new instance <see cref="DirectionAttribute"/> from a <see cref="StreamDirection"/>.
        /// </summary>
        /// <param name="direction">The stream direction.</param>
        /// <returns>
        ///  A new instance <see cref="DirectionAttribute"/>.
        /// </returns>
        /// <exception cref="Exception">Unexpected Sdp.StreamDirection</exception>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static global::valmebex.mitavik.sdp.DirectionAttribute generateDirectionAttribute(valmebex.mitavik.StreamDirection direction){if(Global.equals(direction,valmebex.mitavik.StreamDirection.getInactive()) || Global.equals(direction,valmebex.mitavik.StreamDirection.getUnset())){if(Global.equals(direction,valmebex.mitavik.StreamDirection.getUnset()))Log.debug("Attempted to create Sdp Direction attribute with unset direction. Creating Inactive direction attribute instead.");return new valmebex.mitavik.sdp.InactiveAttribute();}if(Global.equals(direction,valmebex.mitavik.StreamDirection.getSendOnly()))return new valmebex.mitavik.sdp.SendOnlyAttribute();if(Global.equals(direction,valmebex.mitavik.StreamDirection.getReceiveOnly()))return new valmebex.mitavik.sdp.ReceiveOnlyAttribute();if(!Global.equals(direction,valmebex.mitavik.StreamDirection.getSendReceive())){global::System.Exception exception=new java.lang.Exception("Unexpected Sdp.StreamDirection");throw new java.lang.RuntimeException(exception);}return new valmebex.mitavik.sdp.SendReceiveAttribute();}
		/// <summary>
		/// Each subclass fixes one direction. generateDirectionAttribute checks Inactive and Unset
		/// first and turns both into InactiveAttribute, logging a debug message for Unset.
		/// SendOnly, ReceiveOnly and SendReceive map to their own classes. Any other value throws a
		/// RuntimeException.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected internal DirectionAttribute(){}

        /// <summary>
        ///  Gets the <see cref="StreamDirection"/> of a <see cref="DirectionAttribute"/>.
        /// </summary>
        /// <returns>The stream direction.</returns>
		public abstract valmebex.mitavik.StreamDirection getStreamDirection();
	}

}
