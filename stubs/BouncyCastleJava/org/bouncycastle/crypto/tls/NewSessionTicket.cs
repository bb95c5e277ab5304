// Stand-in for the Java BouncyCastle API (org.bouncycastle) as IKVM exposes it to .NET, handing on to BouncyCastle.Cryptography.
namespace org.bouncycastle.crypto.tls
{
    public class NewSessionTicket : java.lang.Object
    {
        internal readonly Org.BouncyCastle.Tls.NewSessionTicket bc;

        internal NewSessionTicket(Org.BouncyCastle.Tls.NewSessionTicket bc)
        {
            this.bc = bc;
        }

        public virtual long getTicketLifetimeHint() => bc.TicketLifetimeHint;

        public virtual byte[] getTicket() => bc.Ticket;
    }
}
