/*
 * Error with code StunTryAlternate that can carry an AlternateServerAttribute. getDescription
 * joins the code's text, the trimmed message and either the server's text or a note that the
 * server is missing.
 */
using System;

namespace valmebex.mitavik.stun
{
    public class TryAlternateStunError : Error
    {
        private AlternateServerAttribute _alternateServer;

        public virtual AlternateServerAttribute getAlternateServer()
        {
            return _alternateServer;
        }

        /// <summary>
        /// The alternate server may be null, and getDescription reports that case instead of
        /// failing.
        /// </summary>
        internal TryAlternateStunError(String message, AlternateServerAttribute alternateServer)
            : base(ErrorCode.StunTryAlternate, message)
        {
            this.setAlternateServer(alternateServer);
        }

        private void setAlternateServer(AlternateServerAttribute value)
        {
            _alternateServer = value;
        }

        public override String getDescription()
        {
            String str = this.getErrorCode().toString();
            // setMessage stores the default, so getMessage returns it on later calls too and the
            // check passes only once.
            if (this.getMessage() == null)
            {
                this.setMessage("Server responded with 300 Try Alternate.");
            }
            str = str + " " + java.lang.String.instancehelper_trim(this.getMessage());
            // With a server, the result is "<code> Server responded with 300 Try Alternate.
            // <server>". Without one, the ending is "Alternate server attribute missing."
            if (this.getAlternateServer() != null)
            {
                return str + " " + this.getAlternateServer().toString();
            }
            return str + " Alternate server attribute missing.";
        }
    }
}
