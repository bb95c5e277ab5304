/*
 * Parses and rebuilds SDP "m=" media lines. The static parse method strips the prefix, splits the
 * rest into media type, port with an optional port count, transport protocol and format
 * description, then picks a UDP, RTP, SCTP or plain Media object by matching the protocol token
 * against each subclass's protocol getters. The port count is applied after construction. toString
 * reverses the process, writing the count only when it exceeds one and the format description only
 * when it is not null.
 */
using java.lang;
using valmebex.mitavik;
using valmebex.mitavik.sdp;
using valmebex.mitavik.sdp.rtp;
using valmebex.mitavik.sdp.sctp;

namespace valmebex.mitavik.sdp
{
    public class Media
        : java.lang.Object
    {
        public Media()
        {
        }
        
        public virtual void setTransportPort(int value)
        {
            _transportPort = value;
        }
        
        /// <summary>
        /// Expects at least three space-separated fields after the prefix. For example "m=audio
        /// 5004/2 proto a b" yields type "audio", port 5004, protocol "proto", format description
        /// "a b" and a port count of 2.
        /// </summary>
        public static Media parse(string s)
        {
            // Drops the first two characters, the "m=" prefix, without checking what they are.
            s = s.Substring(2);
            string[] fields = StringExtensions.split(s, new char[]
			{
				' '
			});
            string mediaType = fields[0];
            // The port field may carry "/count"; portParts[0] is always the port itself.
            string[] portParts = StringExtensions.split(fields[1], new char[]
			{
				'/'
			});
            int transportPort = ParseAssistant.parseIntegerValue(portParts[0]);
            string transportProtocol = fields[2];
            // Every field from index 3 onward is rejoined with single spaces, so multi-token
            // formats such as payload lists survive as one string.
            string formatDescription = StringExtensions.join(" ", StringAssistant.subArray(fields, 3));
            Media media;
            if (Global.equals(transportProtocol, UdpMedia.getUdpTransportProtocol()))
            {
                media = new UdpMedia(mediaType, transportPort, formatDescription);
            }
            else
            {
                // Each listed RTP profile builds an RTP media object, whose formats are payload
                // type numbers rather than free text.
                if (Global.equals(transportProtocol, valmebex.mitavik.sdp.rtp.Media.getRtpAvpTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.rtp.Media.getRtpSavpTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.rtp.Media.getRtpAvpfTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.rtp.Media.getRtpSavpfTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.rtp.Media.getUdpTlsRtpSavpTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.rtp.Media.getUdpTlsRtpSavpfTransportProtocol()))
                {
                    // Starts empty so a line with no formats gives a zero-length payload list.
                    int[] rtpPayloadTypeNumbers = new int[0];
                    if (!StringExtensions.isNullOrEmpty(formatDescription))
                    {
                        string[] payloadTypes = StringExtensions.split(formatDescription, new char[]
						{
							' '
						});
                        rtpPayloadTypeNumbers = new int[payloadTypes.Length];
                        for (int i = 0; i < rtpPayloadTypeNumbers.Length; i++)
                        {
                            rtpPayloadTypeNumbers[i] = ParseAssistant.parseIntegerValue(payloadTypes[i]);
                        }
                    }
                    media = new valmebex.mitavik.sdp.rtp.Media(mediaType, transportPort, transportProtocol, rtpPayloadTypeNumbers);
                }
                else
                {
                    if (Global.equals(transportProtocol, valmebex.mitavik.sdp.sctp.Media.getDtlsSctpTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.sctp.Media.getSctpDtlsTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.sctp.Media.getSctpTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.sctp.Media.getTcpDtlsSctpTransportProtocol()) || Global.equals(transportProtocol, valmebex.mitavik.sdp.sctp.Media.getUdpDtlsSctpTransportProtocol()))
                    {
                        media = new valmebex.mitavik.sdp.sctp.Media(mediaType, transportPort, transportProtocol, formatDescription);
                    }
                    else
                    {
                        media = new Media(mediaType, transportPort, transportProtocol, formatDescription);
                    }
                }
            }
            // Applied after construction because every constructor path reaches the main
            // constructor, which resets the count to the default of 1. A "5004/2" port field ends
            // up with a count of 2.
            if (portParts.Length == 2)
            {
                media.setNumberOfPorts(ParseAssistant.parseShortValue(portParts[1]));
            }
            return media;
        }
        
        public virtual int getTransportPort()
        {
            return _transportPort;
        }
        
        public virtual void setMediaType(string value)
        {
            _mediaType = value;
        }
        
        public virtual void setTransportProtocol(string value)
        {
            _transportProtocol = value;
        }
        
        /// <summary>
        /// Rejects a null media type or protocol by wrapping the message in a RuntimeException. A
        /// null format description is allowed and is omitted by toString.
        /// </summary>
        public Media(string mediaType, int transportPort, string transportProtocol, string formatDescription)
        {
            if (mediaType == null)
            {
                java.lang.Exception ex = new java.lang.Exception("mediaType cannot be null.");
                throw new RuntimeException(ex);
            }
            if (transportProtocol == null)
            {
                java.lang.Exception mapped = new java.lang.Exception("transportProtocol cannot be null.");
                throw new RuntimeException(mapped);
            }
            setMediaType(mediaType);
            setTransportPort(transportPort);
            setNumberOfPorts(Media._defaultNumberOfPorts);
            setTransportProtocol(transportProtocol);
            setFormatDescription(formatDescription);
        }
        
        public virtual string getTransportProtocol()
        {
            return _transportProtocol;
        }
        
        public virtual void setNumberOfPorts(short value)
        {
            _numberOfPorts = value;
        }
        
        public virtual void setFormatDescription(string value)
        {
            _formatDescription = value;
        }
        
        public virtual string getMediaType()
        {
            return _mediaType;
        }
        
        public virtual short getNumberOfPorts()
        {
            return _numberOfPorts;
        }
        
        /// <summary>
        /// Builds the line in SDP field order. A count of 1 is left out, so "m=audio 5004 proto"
        /// round-trips through parse without gaining "/1".
        /// </summary>
        public override string toString()
        {
            java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
            stringBuilder.append("m=");
            stringBuilder.append(getMediaType());
            stringBuilder.append(" ");
            stringBuilder.append(getTransportPort().ToString());
            if (getNumberOfPorts() > 1)
            {
                stringBuilder.append("/");
                stringBuilder.append(getNumberOfPorts().ToString());
            }
            stringBuilder.append(" ");
            stringBuilder.append(getTransportProtocol());
            if (getFormatDescription() != null)
            {
                stringBuilder.append(" ");
                stringBuilder.append(getFormatDescription());
            }
            return stringBuilder.toString();
        }
        
        /// <summary>
        /// Delegates with a null format description, so toString ends the line at the protocol.
        /// </summary>
        public Media(string mediaType, int transportPort, string transportProtocol) : this(mediaType, transportPort, transportProtocol, null)
        {
        }
        
        public virtual string getFormatDescription()
        {
            return _formatDescription;
        }

        /// <summary>
        /// Sets the port count given to every new instance until parse or a caller overrides it.
        /// </summary>
        static Media()
        {
            Media._defaultNumberOfPorts = 1;
        }
        
        private static short _defaultNumberOfPorts;
        
        private string _formatDescription;
        
        private string _mediaType;
        
        private short _numberOfPorts;
        
        private int _transportPort;
        
        private string _transportProtocol;
    }
}
