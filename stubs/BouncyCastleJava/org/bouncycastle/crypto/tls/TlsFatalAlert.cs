// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    [global::System.Serializable]
    public class TlsFatalAlert : java.io.IOException
    {
        private readonly short alertDescription;

        public TlsFatalAlert(short alertDescription) : base("fatal alert: " + alertDescription)
        {
            this.alertDescription = alertDescription;
        }

        public virtual short getAlertDescription() => alertDescription;
    }
}
