/*
 * Represents the SCTP maximum message size attribute, whose whole value is one long integer.
 * fromAttributeValue parses the entire text as a long and passes it to the public constructor,
 * which sets the SctpMaxMessageSize type before the size. getAttributeValue writes the stored long
 * back as text.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp.sctp {
	
	
	public class MaxMessageSizeAttribute:global::valmebex.mitavik.sdp.Attribute {
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 128, 162, 105, 108, 106})]
		public MaxMessageSizeAttribute(long maxMessageSize) {
			// The type is set first, so the instance is tagged SctpMaxMessageSize for any size
			// given, including zero or a negative one.
			setAttributeType(global::valmebex.mitavik.sdp.AttributeType.SctpMaxMessageSize);
			setMaxMessageSize(maxMessageSize);
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 44)]
		public virtual long getMaxMessageSize() {
			return _maxMessageSize;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 137, 98, 104, 103, 104})]
		public static global::valmebex.mitavik.sdp.sctp.MaxMessageSizeAttribute fromAttributeValue(string value) {
			// The whole value is parsed as one number, so "262144" gives a size of 262144. Text
			// with extra fields is passed to parseLongValue as it is.
			return new global::valmebex.mitavik.sdp.sctp.MaxMessageSizeAttribute(global::valmebex.mitavik.ParseAssistant.parseLongValue(value));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 134, 98, 103, 120})]
		protected internal override string getAttributeValue() {
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append(LongExtensions.toString(global::java.lang.Long.valueOf(getMaxMessageSize())));
			return stringBuilder.toString();
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 126, 98, 104})]
		private void setMaxMessageSize(long value) {
			_maxMessageSize = value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 66, 105, 110})]
		private MaxMessageSizeAttribute() {
			setAttributeType(global::valmebex.mitavik.sdp.AttributeType.SctpMaxMessageSize);
		}
		
		private long _maxMessageSize;
	}
}
