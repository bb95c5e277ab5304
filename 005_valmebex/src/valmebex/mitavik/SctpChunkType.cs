/*
 * Table of SCTP chunk type codes as single bytes, compared against the first byte of each chunk
 * during parsing. Codes above 0x7F pass through BitAssistant.castByte before the byte cast.
 */
namespace valmebex.mitavik
{
	internal class SctpChunkType : java.lang.Object
	{
		public static byte getAbort()
		{
			return 0x06;
		}
		public static byte getCookieAck()
		{
			return 0x0B;
		}
		public static byte getCookieEcho()
		{
			return 0x0A;
		}
		public static byte getData()
		{
			return 0x00;
		}
		public static byte getError()
		{
			return 0x09;
		}
		public static byte getHeartbeat()
		{
			return 0x04;
		}
		public static byte getHeartbeatAck()
		{
			return 0x05;
		}
		public static byte getInitiation()
		{
			return 0x01;
		}
		public static byte getInitiationAck()
		{
			return 0x02;
		}
		/// <summary>
		/// The high bits of these codes feed the unrecognized-chunk rules in SctpChunk: 0x84 sets
		/// only the top bit, while 0xC0 sets both.
		/// </summary>
		public static byte getPad()
		{
			return (byte)valmebex.mitavik.BitAssistant.castByte(0x84);
		}
		public static byte getForwardCumulativeTSN()
		{
			return (byte)valmebex.mitavik.BitAssistant.castByte(0xC0);
		}
		/// <summary>
		/// AsConf, AsConfAck, Auth, Cwr, Ecne and ReConfig have no branch in SctpChunk.parseBytes,
		/// so chunks with these codes are parsed as generic chunks and logged as unrecognized.
		/// </summary>
		public static byte getAsConf()
		{
			return (byte)valmebex.mitavik.BitAssistant.castByte(0xC1);
		}
		public static byte getAsConfAck()
		{
			return (byte)valmebex.mitavik.BitAssistant.castByte(0x80);
		}
		public static byte getAuth()
		{
			return 0x0F;
		}
		public static byte getCwr()
		{
			return 0x0D;
		}
		public static byte getEcne()
		{
			return 0x0C;
		}
		public static byte getReConfig()
		{
			return (byte)valmebex.mitavik.BitAssistant.castByte(0x82);
		}
		public static byte getSack()
		{
			return 0x03;
		}
		public static byte getShutdown()
		{
			return 0x07;
		}
		public static byte getShutdownAck()
		{
			return 0x08;
		}
		public static byte getShutdownComplete()
		{
			return 0x0E;
		}
	}
}
