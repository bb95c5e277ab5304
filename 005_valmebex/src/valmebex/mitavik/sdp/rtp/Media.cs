/*
 * Extends the base SDP media description with RTP-specific helpers and a constructor that takes
 * payload type numbers. The constructor joins the numbers into the space-separated format
 * description, and getPayloadTypes parses such a description back into numbers. generateRtpProfile
 * chooses one of six transport protocol strings from the encryption, DTLS and feedback flags.
 * supportsEncryption and supportsRtcpBasedFeedback classify a protocol string against those same
 * constants. getWellKnownPayloadClockRate and getWellKnownPayloadName look up the same fixed set
 * of static payload type numbers, and both signal an unknown number with -1 or null.
 */
using System;
using ikvm.lang;

namespace valmebex.mitavik.sdp.rtp
{
    public class Media : valmebex.mitavik.sdp.Media
    {
        /// <summary>
        /// True only for the four protocols containing "SAVP": "RTP/SAVP", "RTP/SAVPF",
        /// "UDP/TLS/RTP/SAVP" and "UDP/TLS/RTP/SAVPF". Every profile that generateRtpProfile
        /// returns when useEncryption is true passes this check.
        /// </summary>
        public static bool supportsEncryption(string protocol)
        {
            return valmebex.mitavik.Global.equals(protocol, valmebex.mitavik.sdp.rtp.Media.getUdpTlsRtpSavpTransportProtocol()) || valmebex.mitavik.Global.equals(protocol, valmebex.mitavik.sdp.rtp.Media.getUdpTlsRtpSavpfTransportProtocol()) || valmebex.mitavik.Global.equals(protocol, valmebex.mitavik.sdp.rtp.Media.getRtpSavpTransportProtocol()) || valmebex.mitavik.Global.equals(protocol, valmebex.mitavik.sdp.rtp.Media.getRtpSavpfTransportProtocol());
        }

        /// <summary>
        /// Chooses the transport protocol string from three flags after checking them. Encryption
        /// picks the "S" variants, DTLS adds the "UDP/TLS/" prefix, and feedback support adds the
        /// trailing "F". Only audio and video stream types are accepted.
        /// </summary>
        public static string generateRtpProfile(valmebex.mitavik.StreamType type, bool rtcpFeedbackSupported, bool useDtls, bool useEncryption)
        {
            // The flag check runs before the stream type check. For example, useDtls true with
            // useEncryption false throws even when the stream type is valid.
            if (useEncryption == false && useDtls == true)
            {
                java.lang.Exception ex = new java.lang.Exception("Cannot generate RTP Profile for the case when DTLS support is required but encryption is not used. Likely, useEncryption must be set.");
                java.lang.Throwable.instancehelper_fillInStackTrace(ex);
                throw new java.lang.RuntimeException(ex);
            }
            else if (valmebex.mitavik.Global.equals(type, valmebex.mitavik.StreamType.getAudio()) == false && valmebex.mitavik.Global.equals(type, valmebex.mitavik.StreamType.getVideo()) == false)
            {
                // Reached for any stream type that Global.equals does not match to audio or video.
                // The type's text goes into the message.
                java.lang.Exception ex = new java.lang.Exception(StringExtensions.format("Cannot generate RTP Profile streams of type other than Audio or Video. {0} type supplied.", type.toString()));
                java.lang.Throwable.instancehelper_fillInStackTrace(ex);
                throw new java.lang.RuntimeException(ex);
            }
            else
            {
                // Example: audio with feedback true, DTLS true and encryption true returns
                // "UDP/TLS/RTP/SAVPF". The same flags without DTLS return "RTP/SAVPF". With no
                // encryption and no feedback the result is "RTP/AVP".
                if (useEncryption)
                {
                    if (useDtls)
                    {
                        if (rtcpFeedbackSupported)
                        {
                            return valmebex.mitavik.sdp.rtp.Media.getUdpTlsRtpSavpfTransportProtocol();
                        }
                        else
                        {
                            return valmebex.mitavik.sdp.rtp.Media.getUdpTlsRtpSavpTransportProtocol();
                        }
                    }
                    else if (rtcpFeedbackSupported)
                    {
                        return valmebex.mitavik.sdp.rtp.Media.getRtpSavpfTransportProtocol();
                    }
                    else
                    {
                        return valmebex.mitavik.sdp.rtp.Media.getRtpSavpTransportProtocol();
                    }
                }
                else if (rtcpFeedbackSupported)
                {
                    return valmebex.mitavik.sdp.rtp.Media.getRtpAvpfTransportProtocol();
                }
                else
                {
                    return valmebex.mitavik.sdp.rtp.Media.getRtpAvpTransportProtocol();
                }
            }
        }

        /// <summary>
        /// True only for the three feedback profiles "RTP/SAVPF", "RTP/AVPF" and
        /// "UDP/TLS/RTP/SAVPF". These are exactly the values generateRtpProfile can return when
        /// rtcpFeedbackSupported is true.
        /// </summary>
        public static bool supportsRtcpBasedFeedback(string protocol)
        {
            return valmebex.mitavik.Global.equals(protocol, valmebex.mitavik.sdp.rtp.Media.getRtpSavpfTransportProtocol()) || valmebex.mitavik.Global.equals(protocol, valmebex.mitavik.sdp.rtp.Media.getRtpAvpfTransportProtocol()) || valmebex.mitavik.Global.equals(protocol, valmebex.mitavik.sdp.rtp.Media.getUdpTlsRtpSavpfTransportProtocol());
        }

        /// <summary>
        /// Turns a format description such as "111 0 8" into {111, 0, 8}, keeping the order. A null
        /// or empty description gives an empty array.
        /// </summary>
        public static int[] getPayloadTypes(string formatDesciption)
        {
            if (formatDesciption != null && StringExtensions.getLength(formatDesciption) > 0)
            {
                // The string is trimmed before splitting on single spaces, so leading and trailing
                // spaces do not become tokens.
                string[] tokens = StringExtensions.split(java.lang.String.instancehelper_trim(formatDesciption), new char[] {' '});
                int[] payloadTypes = new int[ArrayExtensions.getLength(tokens)];
                int i = 0;
                while (true) {
                    if (i >= ArrayExtensions.getLength(tokens)) {
                        break;
                    }
                    // Each token is parsed with ParseAssistant.parseIntegerValue, so a non-numeric
                    // token gets whatever result that helper produces.
                    payloadTypes[i] = ParseAssistant.parseIntegerValue(tokens[i]);
                    i = i + 1;
                }
                return payloadTypes;
            }
            return new int[0];
        }

        /// <summary>
        /// This getter and the five after it return the fixed protocol strings that
        /// generateRtpProfile, supportsEncryption and supportsRtcpBasedFeedback compare against.
        /// </summary>
        public static string getRtpAvpTransportProtocol()
        {
            return "RTP/AVP";
        }

        public static string getRtpSavpTransportProtocol()
        {
            return "RTP/SAVP";
        }

        public static string getRtpAvpfTransportProtocol()
        {
            return "RTP/AVPF";
        }

        public static string getRtpSavpfTransportProtocol()
        {
            return "RTP/SAVPF";
        }

        public static string getUdpTlsRtpSavpTransportProtocol()
        {
            return "UDP/TLS/RTP/SAVP";
        }

        public static string getUdpTlsRtpSavpfTransportProtocol()
        {
            return "UDP/TLS/RTP/SAVPF";
        }

        /// <summary>
        /// Passes the media type, port and protocol to the base class, then stores the payload
        /// numbers as the format description. A null array is rejected.
        /// </summary>
        public Media(string mediaType, int transportPort, string transportProtocol, int[] rtpPayloadTypeNumbers) : base(mediaType, transportPort, transportProtocol)
        {
            if (rtpPayloadTypeNumbers == null)
            {
                java.lang.Exception ex = new java.lang.Exception("rtpPayloadTypeNumbers cannot be null.");
                java.lang.Throwable.instancehelper_fillInStackTrace(ex);
                throw new java.lang.RuntimeException(ex);
            }
            else
            {
                // Converts each number to its decimal text so the tokens can be joined.
                string[] tokens = new string[ArrayExtensions.getLength(rtpPayloadTypeNumbers)];
                int i = 0;
                while (true) {
                    if (i >= ArrayExtensions.getLength(rtpPayloadTypeNumbers)) {
                        break;
                    }
                    tokens[i] = java.lang.Integer.toString(rtpPayloadTypeNumbers[i]);
                    i = i + 1;
                }
                // Joining with a single space gives the layout getPayloadTypes splits on, so {111,
                // 0} is stored as "111 0" and parses back to {111, 0}.
                this.setFormatDescription(StringExtensions.join(" ", tokens));
            }
        }

        /// <summary>
        /// Returns the fixed clock rate for a static payload type number, or -1 for any number not
        /// listed. For example, 0 and 8 give 8000, 6 gives 16000, 10 and 11 give 44100, and 14 and
        /// the video numbers 25 to 34 give 90000.
        /// </summary>
        public static int getWellKnownPayloadClockRate(int payloadType)
        {
            switch (payloadType)
            {
                case 0:
                case 3:
                case 4:
                case 5:
                    return 8000;
                case 6:
                    return 16000;
                case 7:
                case 8:
                case 9:
                    return 8000;
                case 10:
                case 11:
                    return 44100;
                case 12:
                case 13:
                    return 8000;
                case 14:
                    return 90000;
                case 15:
                    return 8000;
                case 16:
                    return 11025;
                case 17:
                    return 22050;
                case 18:
                    return 8000;
                case 25:
                case 26:
                case 28:
                case 31:
                case 32:
                case 33:
                case 34:
                    return 90000;
                // Covers every number without an entry, including 1, 2, 19 to 24, 27, 29, 30 and
                // all dynamic numbers such as 96 or 111.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns the encoding name for the same set of static payload numbers that
        /// getWellKnownPayloadClockRate covers, or null otherwise. Each number is tested in turn,
        /// and the first match returns its name.
        /// </summary>
        public static string getWellKnownPayloadName(int payloadType)
        {
            int value;
            value = payloadType;
            if (value != 0)
            {
                if (value != 3)
                {
                    if (value != 4)
                    {
                        // Numbers 5 and 6 share the name "DVI4" even though their clock rates
                        // differ (8000 and 16000). Numbers 16 and 17 also return "DVI4".
                        if (value != 5 && value != 6)
                        {
                            if (value != 7)
                            {
                                if (value != 8)
                                {
                                    if (value != 9)
                                    {
                                        // Numbers 10 and 11 both return "L16" and both have a
                                        // 44100 clock rate.
                                        if (value != 10 && value != 11)
                                        {
                                            if (value != 12)
                                            {
                                                if (value != 13)
                                                {
                                                    if (value != 14)
                                                    {
                                                        if (value != 15)
                                                        {
                                                            if (value != 16 && value != 17)
                                                            {
                                                                if (value != 18)
                                                                {
                                                                    if (value != 25)
                                                                    {
                                                                        if (value != 26)
                                                                        {
                                                                            if (value != 28)
                                                                            {
                                                                                if (value != 31)
                                                                                {
                                                                                    if (value != 32)
                                                                                    {
                                                                                        if (value != 33)
                                                                                        {
                                                                                            if (value != 34)
                                                                                            {
                                                                                                // Any number not tested above gives null, which
                                                                                                // matches the -1 the clock rate lookup returns for
                                                                                                // the same numbers.
                                                                                                return null;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                return "H263";
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            return "MP2T";
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        return "MPV";
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    return "H261";
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                return "nv";
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            return "JPEG";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        return "CelB";
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    return "G729";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                return "DVI4";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            return "G728";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        return "MPA";
                                                    }
                                                }
                                                else
                                                {
                                                    return "CN";
                                                }
                                            }
                                            else
                                            {
                                                return "QCELP";
                                            }
                                        }
                                        else
                                        {
                                            return "L16";
                                        }
                                    }
                                    else
                                    {
                                        return "G722";
                                    }
                                }
                                else
                                {
                                    return "PCMA";
                                }
                            }
                            else
                            {
                                return "LPC";
                            }
                        }
                        else
                        {
                            return "DVI4";
                        }
                    }
                    else
                    {
                        return "G723";
                    }
                }
                else
                {
                    return "GSM";
                }
            }
            else
            {
                return "PCMU";
            }
        }
    }
}
