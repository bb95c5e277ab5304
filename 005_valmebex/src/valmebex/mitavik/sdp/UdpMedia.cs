/*
 * Media entry whose transport protocol is always the string udp; the other constructor arguments
 * go straight to Media.
 */
namespace valmebex
{
    namespace mitavik
    {
        namespace sdp
        {
            public class UdpMedia : Media
            {
                public static string getUdpTransportProtocol()
                {
                    return "udp";
                }

                public UdpMedia(string mediaType, int transportPort, string formatDescription)
                    : base(mediaType, transportPort, getUdpTransportProtocol(), formatDescription)
                {
                }
            }
        }
    }
}
