/*
 * Represents the SCTP port attribute, whose whole value is one integer port. fromAttributeValue
 * parses the text as an int and fills a new instance through the private constructor and setPort.
 * getAttributeValue writes the port back as text, and the public constructor builds an instance
 * directly from a number.
 */
using System;
using valmebex.mitavik.sdp;
using java.lang;

namespace valmebex.mitavik.sdp.sctp {
	
	
	public class PortAttribute:global::valmebex.mitavik.sdp.Attribute {
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 130, 98, 105})]
		private PortAttribute() {
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 126, 66, 104})]
		private void setPort(int value) {
			// The setter is private, so the port is set only through the constructors and
			// fromAttributeValue.
			_port = value;
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 45)]
		public virtual int getPort() {
			return _port;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 137, 130, 104, 103, 104})]
		public static global::valmebex.mitavik.sdp.sctp.PortAttribute fromAttributeValue(string value) {
			// The whole value must be a single integer, so "5000" gives port 5000. No range check
			// is made, so zero or values above 65535 are kept as given.
			int port = global::valmebex.mitavik.ParseAssistant.parseIntegerValue(value);
			global::valmebex.mitavik.sdp.sctp.PortAttribute portAttribute = new global::valmebex.mitavik.sdp.sctp.PortAttribute();
			portAttribute.setPort(port);
			return portAttribute;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 134, 130, 103, 120})]
		protected internal override string getAttributeValue() {
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append(IntegerExtensions.toString(global::java.lang.Integer.valueOf(getPort())));
			return stringBuilder.toString();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 128, 162, 105, 106})]
		public PortAttribute(int port) {
			setPort(port);
		}
		
		private int _port;
	}
}
