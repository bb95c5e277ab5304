/*
 * Represents the SCTP map attribute, whose value is a port, a protocol name and a stream count
 * separated by spaces. fromAttributeValue splits the text and fills a new instance through the
 * private constructor and setters, supplying a default stream count when the third field is
 * absent. getAttributeValue always writes all three fields. Both constructors set the SctpMap type
 * before any field.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp.sctp {
	
	
	public class MapAttribute:global::valmebex.mitavik.sdp.Attribute {
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 121, 162, 105, 108, 104, 104, 106})]
		public MapAttribute(int port, string protocol, int streams) {
			setAttributeType(global::valmebex.mitavik.sdp.AttributeType.SctpMap);
			setPort(port);
			setSctpProtocol(protocol);
			setStreams(streams);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 119, 162, 105, 110})]
		private MapAttribute() {
			setAttributeType(global::valmebex.mitavik.sdp.AttributeType.SctpMap);
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 57)]
		public virtual int getPort() {
			return _port;
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 66)]
		public virtual string getSctpProtocol() {
			return _sctpProtocol;
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 75)]
		public virtual int getStreams() {
			return _streams;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 117, 66, 104})]
		private void setPort(int value) {
			_port = value;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 116, 66, 104})]
		private void setSctpProtocol(string value) {
			_sctpProtocol = value;
		}
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 115, 66, 104})]
		private void setStreams(int value) {
			_streams = value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 136, 98, 115, 106, 101, 119, 104, 105, 105, 105})]
		public static global::valmebex.mitavik.sdp.sctp.MapAttribute fromAttributeValue(string value) {
			// A value with fewer than two fields makes the protocol index below throw.
			string[] array = StringExtensions.split(value, new char[1] {' '});
			int port = global::valmebex.mitavik.ParseAssistant.parseIntegerValue(array[0]);
			string sctpProtocol = array[1];
			// A missing third field means 16 streams. For example, "5000 webrtc-datachannel" gives
			// port 5000, protocol webrtc-datachannel and 16 streams, while "5000
			// webrtc-datachannel 1024" gives 1024. Fields after the third are ignored.
			int streams = array.Length <= 2 ? 16 : global::valmebex.mitavik.ParseAssistant.parseIntegerValue(array[2]);
			global::valmebex.mitavik.sdp.sctp.MapAttribute mapAttribute = new global::valmebex.mitavik.sdp.sctp.MapAttribute();
			mapAttribute.setPort(port);
			mapAttribute.setSctpProtocol(sctpProtocol);
			mapAttribute.setStreams(streams);
			return mapAttribute;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 132, 130, 103, 120, 109, 110, 109, 120})]
		protected internal override string getAttributeValue() {
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append(IntegerExtensions.toString(global::java.lang.Integer.valueOf(getPort())));
			stringBuilder.append(" ");
			stringBuilder.append(getSctpProtocol());
			stringBuilder.append(" ");
			stringBuilder.append(IntegerExtensions.toString(global::java.lang.Integer.valueOf(getStreams())));
			return stringBuilder.toString();
		}
		
		private int _port;
		
		private string _sctpProtocol;
		
		private int _streams;
	}
}
