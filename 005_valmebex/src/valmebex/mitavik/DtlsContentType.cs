/*
 * Names the four DTLS record content types by their numeric codes and turns a code back into a
 * readable label for logs. The getters return the record content-type values from the TLS/DTLS
 * specifications, so changing them would break matching against real records.
 */
using System;
using System.Runtime.CompilerServices;
using java.lang;
using IKVM.Attributes;

namespace valmebex.mitavik
{
    internal class DtlsContentType : java.lang.Object
    {
        [LineNumberTable((ushort)37)]
        public static int getHandshake()
        {
            return 22;
        }

        [LineNumberTable((ushort)17)]
        public static int getChangeCipherSpec()
        {
            return 20;
        }

        [LineNumberTable((ushort)9)]
        public static int getAlert()
        {
            return 21;
        }

        [LineNumberTable((ushort)13)]
        public static int getApplicationData()
        {
            return 23;
        }

        [LineNumberTable(new byte[] { 159, 141, 98, 105 })]
        public DtlsContentType()
        {
        }

        [LineNumberTable(new byte[] { 159, 137, 98, 105, 135, 105, 135, 105, 135, 105, 135 })]
        public static string getDisplayName(int contentType)
        {
            // Compares against each getter in turn: for example, 21 yields "Alert", while 24 or
            // any other unlisted code yields "Unknown".
            if (contentType == DtlsContentType.getChangeCipherSpec())
                return "ChangeCipherSpec";
            if (contentType == DtlsContentType.getAlert())
                return "Alert";
            if (contentType == DtlsContentType.getHandshake())
                return "Handshake";
            return contentType == DtlsContentType.getApplicationData() ? "ApplicationData" : "Unknown";
        }
    }
}
