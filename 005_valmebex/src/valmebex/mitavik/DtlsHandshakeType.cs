/*
 * Holds the numeric codes of the DTLS handshake message types and maps a code to its message name
 * for log output. Each getter returns a fixed value from the TLS/DTLS handshake-type registry.
 * getDisplayName compares its input against those same getters, so the two stay consistent as long
 * as any new type is added to both.
 */
using System;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace valmebex.mitavik
{
    internal class DtlsHandshakeType : java.lang.Object
    {
        [LineNumberTable((ushort)21)]
        public static int getClientHello()
        {
            return 1;
        }

        /// <summary>
        /// Because HelloRequest is 0, a zero code maps to "HelloRequest" rather than "Unknown".
        /// </summary>
        [LineNumberTable((ushort)70)]
        public static int getHelloRequest()
        {
            return 0;
        }

        [LineNumberTable((ushort)78)]
        public static int getServerHello()
        {
            return 2;
        }

        /// <summary>
        /// HelloVerifyRequest, code 3, exists only in DTLS, where the server uses it to make the
        /// client repeat its ClientHello.
        /// </summary>
        [LineNumberTable((ushort)74)]
        public static int getHelloVerifyRequest()
        {
            return 3;
        }

        [LineNumberTable((ushort)9)]
        public static int getCertificate()
        {
            return 11;
        }

        [LineNumberTable((ushort)86)]
        public static int getServerKeyExchange()
        {
            return 12;
        }

        [LineNumberTable((ushort)13)]
        public static int getCertificateRequest()
        {
            return 13;
        }

        [LineNumberTable((ushort)82)]
        public static int getServerHelloDone()
        {
            return 14;
        }

        [LineNumberTable((ushort)17)]
        public static int getCertificateVerify()
        {
            return 15;
        }

        [LineNumberTable((ushort)25)]
        public static int getClientKeyExchange()
        {
            return 16;
        }

        /// <summary>
        /// Finished is 20, the same number as the ChangeCipherSpec content type in DtlsContentType;
        /// the two belong to separate number spaces and must not be mixed.
        /// </summary>
        [LineNumberTable((ushort)66)]
        public static int getFinished()
        {
            return 20;
        }

        [LineNumberTable(new byte[] { 159, 141, 98, 105 })]
        public DtlsHandshakeType()
        {
        }

        [LineNumberTable(new byte[] { 159, 135, 98, 105, 135, 105, 135, 105, 135, 105, 135, 105, 135, 105, 135, 105, 135, 105, 135, 105, 135, 105, 135, 105, 135 })]
        public static string getDisplayName(int handshakeType)
        {
            // Checks each known type in order: for example, 12 returns "ServerKeyExchange", while
            // 4, or any value without a getter here, falls through to "Unknown".
            if (handshakeType == DtlsHandshakeType.getHelloRequest())
                return "HelloRequest";
            if (handshakeType == DtlsHandshakeType.getClientHello())
                return "ClientHello";
            if (handshakeType == DtlsHandshakeType.getServerHello())
                return "ServerHello";
            if (handshakeType == DtlsHandshakeType.getHelloVerifyRequest())
                return "HelloVerifyRequest";
            if (handshakeType == DtlsHandshakeType.getCertificate())
                return "Certificate";
            if (handshakeType == DtlsHandshakeType.getServerKeyExchange())
                return "ServerKeyExchange";
            if (handshakeType == DtlsHandshakeType.getCertificateRequest())
                return "CertificateRequest";
            if (handshakeType == DtlsHandshakeType.getServerHelloDone())
                return "ServerHelloDone";
            if (handshakeType == DtlsHandshakeType.getCertificateVerify())
                return "CertificateVerify";
            if (handshakeType == DtlsHandshakeType.getClientKeyExchange())
                return "ClientKeyExchange";
            return handshakeType == DtlsHandshakeType.getFinished() ? "Finished" : "Unknown";
        }
    }
}
