using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace Evsazo.Agent.BL.Network.IoT
{
    /// <summary>
    /// Builds the device's client certificate (with its private key) from the PEM texts the
    /// server hands out; net48 has no X509Certificate2.CreateFromPem.
    /// </summary>
    public static class IoTCertificateHelper
    {
        public static X509Certificate2 CreateCertificateFromPem(string certificatePem, string privateKeyPem)
        {
            if (string.IsNullOrWhiteSpace(certificatePem))
                throw new ArgumentException("Certificate PEM is empty", nameof(certificatePem));
            if (string.IsNullOrWhiteSpace(privateKeyPem))
                throw new ArgumentException("Private key PEM is empty", nameof(privateKeyPem));

            Org.BouncyCastle.X509.X509Certificate certificate;
            using (var reader = new StringReader(certificatePem))
            {
                certificate = new PemReader(reader).ReadObject() as Org.BouncyCastle.X509.X509Certificate;
            }
            if (certificate == null)
                throw new CryptographicException("No certificate found in the certificate PEM");

            AsymmetricKeyParameter privateKey;
            using (var reader = new StringReader(privateKeyPem))
            {
                // "RSA PRIVATE KEY" / "EC PRIVATE KEY" give a key pair, "PRIVATE KEY" (PKCS#8) the key itself.
                object keyObject = new PemReader(reader).ReadObject();
                privateKey = keyObject is AsymmetricCipherKeyPair pair ? pair.Private : keyObject as AsymmetricKeyParameter;
            }
            if (privateKey == null || !privateKey.IsPrivate)
                throw new CryptographicException("No private key found in the private key PEM");

            // Joined through a PKCS#12 blob, which X509Certificate2 loads with its key on every runtime.
            var store = new Pkcs12StoreBuilder().Build();
            var certEntry = new X509CertificateEntry(certificate);
            store.SetCertificateEntry("device", certEntry);
            store.SetKeyEntry("device", new AsymmetricKeyEntry(privateKey), new[] { certEntry });

            string password = Guid.NewGuid().ToString("N");
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, password.ToCharArray(), new SecureRandom());
                return new X509Certificate2(pfx.ToArray(), password, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.MachineKeySet);
            }
        }
    }
}
