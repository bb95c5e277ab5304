/*
 * Transport address that also carries an optional public IP address string. Host address and port
 * go to TransportAddress, the two-argument constructor leaves the public address null, and the
 * private setter means it cannot change after construction.
 */
namespace valmebex
{
    namespace mitavik
    {
        public class ServerAddress : TransportAddress
        {
            private string _publicIPAddress;

            public ServerAddress(string ipAddress, int port, string publicIPAddress)
                : base(ipAddress, port)
            {
                setPublicIPAddress(publicIPAddress);
            }

            private void setPublicIPAddress(string value)
            {
                _publicIPAddress = value;
            }

            public virtual string getPublicIPAddress()
            {
                return _publicIPAddress;
            }

            public ServerAddress(string ipAddress, int port) : this(ipAddress, port, null)
            {
            }
        }
    }
}
