/*
 * Extends the base media description for SCTP, requiring an association usage string that is
 * stored as the format description. Static getters supply the transport protocol names and the
 * webrtc-datachannel usage. supportsEncryption classifies a protocol name by comparing it with
 * those constants.
 */
using System;
using java.lang;
using valmebex.mitavik.sdp;

namespace valmebex.mitavik.sdp.sctp {
	
	
	public class Media:global::valmebex.mitavik.sdp.Media {
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] {159, 124, 98, 108, 101, 150, 107})]
		public Media(string mediaType, int transportPort, string transportProtocol, string associationUsage) : base(mediaType, transportPort, transportProtocol) {
			// The base constructor has already run with the media type, port and protocol before
			// this null check.
			if (associationUsage == null) {
				java.lang.Exception ex = new java.lang.Exception("associationUsage cannot be null.");
				throw new java.lang.RuntimeException(ex);
			}
			// The association usage is passed to the inherited setter, so it is read back through
			// the base class's format description.
			setFormatDescription(associationUsage);
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 15)]
		public static string getDtlsSctpTransportProtocol() {
			return "DTLS/SCTP";
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 24)]
		public static string getSctpDtlsTransportProtocol() {
			return "SCTP/DTLS";
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 33)]
		public static string getSctpTransportProtocol() {
			return "SCTP";
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 42)]
		public static string getTcpDtlsSctpTransportProtocol() {
			return "TCP/DTLS/SCTP";
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 51)]
		public static string getUdpDtlsSctpTransportProtocol() {
			return "UDP/DTLS/SCTP";
		}
		
		[global::IKVM.Attributes.LineNumberTable((ushort) 60)]
		public static string getWebRtcDatachannelAssociationUsage() {
			return "webrtc-datachannel";
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable((ushort) 88)]
		public static bool supportsEncryption(string protocol) {
			// True only for UDP/DTLS/SCTP, DTLS/SCTP and TCP/DTLS/SCTP. Plain SCTP, SCTP/DTLS and
			// any other string give false.
			return Global.equals(protocol, getUdpDtlsSctpTransportProtocol())
				|| Global.equals(protocol, getDtlsSctpTransportProtocol())
				|| Global.equals(protocol, getTcpDtlsSctpTransportProtocol());
		}
	}
}
